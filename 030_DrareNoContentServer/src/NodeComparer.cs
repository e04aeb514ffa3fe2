/*
 * Orders Node objects by name, id or type, chosen by the public SortBy field; each key compares
 * ordinally, so case matters and "B" (66) sorts before "a" (97).
 */
using System.Collections.Generic;

namespace DrareNo.ContentServer
{
    public class NodeComparer : IComparer<Node>
    {
        public string SortBy = "name";

        /// <summary>
        /// Explicit implementation, so Compare is reachable only through an IComparer&lt;Node&gt;
        /// reference.
        /// </summary>
        int IComparer<Node>.Compare(Node x, Node y)
        {
            // SortBy is matched case-insensitively on every call, so "ID" selects id.
            if (SortBy.ToLower() == "name")
            {
                return string.Compare(x.Name, y.Name, System.StringComparison.Ordinal);
            }
            
            if (SortBy.ToLower() == "id")
            {
                return string.Compare(x.Id, y.Id, System.StringComparison.Ordinal);
            }

            if (SortBy.ToLower() == "type")
            {
                return string.Compare(x.Type, y.Type, System.StringComparison.Ordinal);
            }

            // Any unrecognized SortBy value falls back to name order.
            return string.Compare(x.Name, y.Name, System.StringComparison.Ordinal);
        }
    }
}
