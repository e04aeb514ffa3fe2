/*
 * Holds the anchor points of a whole document as a list with one PageAnchorPoints entry per page,
 * and serializes it as a repeated subnode named "PageAnchorPointList". WriteValues adds one such
 * subnode per page in list order. ReadValues replaces the contents with one new page for each
 * subnode, read by index from 0. Copy builds a new list from each page's own Copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRAROZO.ALRITO.Serializer;
using BRAROZO.ALRITO.LineDetection;

namespace BRAROZO.ALRITO.Design2.Utilities
{
    public class DocumentAnchorPoints : List<PageAnchorPoints>, BRAROZO.ALRITO.Serializer.ISerialisable
    {
        #region debug
        private static void safeTrace(string source, string message)
        {
            System.Diagnostics.Trace.WriteLine("----- BRAROZO.ALRITO.Design2.Utilities::DocumentAnchorPoints: " + source + ": " + message + Environment.NewLine);
        }
        #endregion

        #region copy
        public DocumentAnchorPoints Copy()
        {
            DocumentAnchorPoints temp = new DocumentAnchorPoints();
            try
            {
                PageAnchorPoints tempPageAnchorList;
                // ToList iterates a separate list of the entries, and each page is duplicated
                // through PageAnchorPoints.Copy rather than shared with the original.
                foreach (PageAnchorPoints tempAnchorPointList in this.ToList())
                {
                    tempPageAnchorList = tempAnchorPointList.Copy();

                    temp.Add(tempPageAnchorList);
                }
                return temp;

            }
            catch (Exception e)
            {
                safeTrace("Copy()", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }
        #endregion

        #region ISerializable-Members

        public void ReadValues(Node node)
        {
            try
            {
                // Existing pages are dropped first, so reading replaces the document's pages
                // instead of appending; a node with zero such subnodes leaves an empty list.
                this.Clear();

                int subNodesCount = node.GetSubnodeCount("PageAnchorPointList");

                Node subNode;
                PageAnchorPoints currentPageAnchorList;

                for (int i = 0; i < subNodesCount; i++)
                {
                    node.TryGetSubnode("PageAnchorPointList", i, out subNode);

                    // A fresh page object per subnode keeps the pages read here independent of
                    // each other.
                    currentPageAnchorList = new PageAnchorPoints();
                    currentPageAnchorList.ReadValues(subNode);

                    this.Add(currentPageAnchorList);
                }
            }
            catch (Exception e)
            {
                safeTrace("ReadValues(Node)", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }

        /// <summary>
        /// An empty document writes no subnodes, which ReadValues reads back as an empty list.
        /// </summary>
        public void WriteValues(Node node)
        {
            try
            {
                Node subNode;
                foreach (PageAnchorPoints tempPageAnchorPointList in this)
                {
                    subNode = node.AddSubnode("PageAnchorPointList");

                    tempPageAnchorPointList.WriteValues(subNode);
                }

            }
            catch (Exception e)
            {
                safeTrace("WriteValues(Node)", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }

        #endregion
    }
}
