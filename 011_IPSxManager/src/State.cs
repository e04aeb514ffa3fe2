/*
 * The in-memory form of a saved "state" XML node: an optional selection status and a list of
 * Element entries. Read takes the selectionstatus attribute only when it is not blank. It then
 * scans the reader until it leaves the node's depth, creating an Element for each "element" tag,
 * matched ignoring case. Write emits "state", omits selectionstatus when empty, and has each
 * Element write itself, keeping their order.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Xml;

namespace IPSxManager
{
    //Holds the selection status and a list of elements
    public class State
    {
        public string SelectionStatus;
        public readonly List<Element> Elements = new List<Element>();

        internal State(XmlReader xml)
        {
            if (xml != null)
            {
                Read(xml);
            }
        }

        public State()
            : this(null)
        {
        }

        void Read(XmlReader xml)
        {
            string selStatus = xml.GetAttribute("selectionstatus");

            if (!string.IsNullOrWhiteSpace(selStatus))
            {
                SelectionStatus = selStatus;
            }

            // Nodes deeper than the starting node belong to this state, and the loop ends when the
            // reader returns to that depth.
            int depth = xml.Depth;
            do
            {
                if (xml.NodeType != XmlNodeType.Element
                    || !xml.Name.Equals("element", StringComparison.InvariantCultureIgnoreCase))
                {
                    continue;
                }
                // Element's constructor reads that element's own subtree with its own depth loop
                // before this loop moves on.
                Elements.Add(new Element(xml));
            }
            while (xml.Read() && xml.Depth > depth);
        }

        internal void Write(XmlWriter xml)
        {
            xml.WriteStartElement("state");

            if (!string.IsNullOrEmpty(SelectionStatus))
            {
                xml.WriteAttributeString("selectionstatus", SelectionStatus);
            }

            if (Elements != null)
            {
                foreach (var element in Elements)
                {
                    element.Write(xml);
                }
            }

            xml.WriteEndElement();
        }
    }
}
