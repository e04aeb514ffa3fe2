using System.Collections.Generic;
using DrareNo;

namespace DrareNo.WorkSite
{
    /// <summary>
    /// Orders nodes by one field chosen through SortBy, always with ordinal comparison, so "Zeta"
    /// sorts before "alpha".
    /// </summary>
    public class NodeComparer: IComparer<Node>
    {
        public string SortBy = "name";

        int IComparer<Node>.Compare(Node x, Node y)
        {
            // SortBy is matched case-insensitively; any unknown value falls back to name order,
            // and a null SortBy throws here.
            switch (SortBy.ToLower())
            {
                case "name":
                    return string.Compare(x.Name, y.Name, System.StringComparison.Ordinal);

                case "id":
                    return string.Compare(x.Id, y.Id, System.StringComparison.Ordinal);

                case "type":
                    return string.Compare(x.Type, y.Type, System.StringComparison.Ordinal);

                default:
                    return string.Compare(x.Name, y.Name, System.StringComparison.Ordinal);
            }
        }
    }
}
