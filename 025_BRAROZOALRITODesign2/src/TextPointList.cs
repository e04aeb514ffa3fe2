/*
 * It is a strongly-typed list which uses the xFuzzyString type objects.
 */


using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using BRAROZO.ALRITO.Serializer;


namespace BRAROZO.ALRITO.Design2
{
    /// <summary>
    /// Each element is serialised as one repeated "TextPoint" subnode, in list order, so ReadValues
    /// rebuilds the same sequence that WriteValues wrote.
    /// </summary>
    public class TextPointList : List<xFuzzyString>, ISerialisable
    {
        #region safeTrace(String, String)


        /// <summary>
        /// Safes the trace.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="message">The message.</param>
        private void safeTrace(String source, String message)
        {
            Trace.WriteLine("----- BRAROZO.ALRITO.Design2::TextPointList: " + source + ": " + message + Environment.NewLine);
        }


        #endregion safeTrace(String, String)





        #region Methods


        #region Copy


        /// <summary>
        /// Copies this instance.
        /// </summary>
        /// <returns></returns>
        public TextPointList Copy()
        {
            TextPointList list;
            list = new TextPointList();


            try
            {
                // This is a shallow copy: the new list holds the same xFuzzyString instances, so a
                // change to an element's Text or BoundingBox shows through both lists. Only adding
                // or removing entries is independent.
                foreach (xFuzzyString ap in this.ToList())
                {
                    list.Add(ap);
                }

                return list;
            }
            catch (Exception e)
            {
                safeTrace("Copy()", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }


        #endregion Copy


        #region ISerialization Members


        public void ReadValues(Node node)
        {
            try
            {
                Node subNode;
                Int32 count;
                xFuzzyString xFuzzyS;


                // Clearing first makes a read replace the current contents instead of appending to
                // them.
                Clear();


                // The number of "TextPoint" subnodes drives the loop, and subnodes are fetched by
                // index from 0 to count-1, so element order matches write order. A node without
                // any such subnode leaves the list empty.
                count = node.GetSubnodeCount("TextPoint");
                for (int i = 0; i < count; i++)
                {
                    node.TryGetSubnode("TextPoint", i, out subNode);
                    xFuzzyS = new xFuzzyString();
                    xFuzzyS.ReadValues(subNode);
                    this.Add(xFuzzyS);
                }
            }
            catch (Exception e)
            {
                safeTrace("ReadValues(Node)", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }

        public void WriteValues(Node node)
        {
            try
            {
                Node subNode;

                
                foreach (xFuzzyString element in this)
                {
                    // Each element writes its own values into a fresh subnode, so an empty list
                    // adds no subnodes.
                    subNode = node.AddSubnode("TextPoint");
                    element.WriteValues(subNode);
                }
            }
            catch (Exception e)
            {
                safeTrace("WriteValues(Node)", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }


        #endregion ISerialization Members


        #endregion Methods
    }
}
