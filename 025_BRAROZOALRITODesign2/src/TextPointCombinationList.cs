/*
 * Holds an ordered list of text point lists and copies it or stores it in a serializer node tree.
 * Each entry is written as its own "TextPointList" subnode and read back in index order, so a
 * write followed by a read gives the same sequence. Every failure is traced and then rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRAROZO.ALRITO.Serializer;

namespace BRAROZO.ALRITO.Design2
{
    public class TextPointCombinationList : List<TextPointList>, ISerialisable
    {
        #region private methods

        /// <summary>
        /// Writes to the trace listeners with a fixed class prefix. The callers use it for logging
        /// and still rethrow.
        /// </summary>
        private void safeTrace(string source, string message)
        {
            System.Diagnostics.Trace.WriteLine("----- IRIS.ALRITO.Design2::TextPointCombinationList: " + source + ": " + message + Environment.NewLine);
        }

        #endregion

        #region public methods

        /// <summary>
        /// Builds a new list holding the same items in the same order. No new item is built and
        /// nothing is reserialised, so this is a copy of the list only.
        /// </summary>
        public TextPointCombinationList Copy()
        {
            var outputList = new TextPointCombinationList();
            try
            {
                // ToList takes a snapshot of the items first, and the loop then reads from that
                // snapshot.
                foreach (var item in this.ToList())
                {
                    outputList.Add(item);
                }
            }
            catch (Exception exp)
            {
                this.safeTrace("Copy()", "exception occurs" + Environment.NewLine + exp.ToString());
                // A bare throw rethrows the same exception with its original stack trace.
                throw;
            }
            return outputList;
        }

        #endregion

        #region ISerialisable implementation
        
        /// <summary>
        /// Replaces the contents with whatever the node holds. If the node has no "TextPointList"
        /// subnodes, the list ends up empty.
        /// </summary>
        public void ReadValues(Node node)
        {
            try
            {
                //clear default textpointlist list
                this.Clear();
                // TextPointList
                var tpcl_nodeCount = node.GetSubnodeCount("TextPointList");
                Node textPointList_Node;
                TextPointList tpl;
                // Subnodes are read by index, so the order they were stored in becomes the list
                // order.
                for (int tpcl_nodeIndex = 0; tpcl_nodeIndex < tpcl_nodeCount; tpcl_nodeIndex++)
                {
                    node.TryGetSubnode("TextPointList", tpcl_nodeIndex, out textPointList_Node);
                    tpl = new TextPointList();
                    tpl.ReadValues(textPointList_Node);
                    this.Add(tpl);
                }
            }
            catch (Exception exp)
            {
                this.safeTrace("ReadValues(Node)", "exception occurs" + Environment.NewLine + exp.ToString());
                throw;
            }
        }

        /// <summary>
        /// Adds one "TextPointList" subnode per item, in list order, using the name ReadValues
        /// looks for. An empty list adds nothing.
        /// </summary>
        public void WriteValues(Node node)
        {
            try
            {
                Node tpcl_Node;
                foreach (var item in this)
                {
                    // TextPointList
                    tpcl_Node = node.AddSubnode("TextPointList");
                    item.WriteValues(tpcl_Node);
                }
            }
            catch (Exception exp)
            {
                this.safeTrace("WriteValues(Node)", "exception occurs" + Environment.NewLine + exp.ToString());
                throw;
            }
        }

        #endregion
    }
}
