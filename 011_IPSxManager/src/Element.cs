/*
 * Holds one XML "element" entry: a uid string and a list of Property entries, read from and
 * written back to XML. Read takes the uid attribute only when it is not blank. It then walks the
 * reader forward and hands every "property" tag to Property's constructor, until the reader comes
 * back to the starting depth. Write emits an "element" node with its uid and one "property" child
 * per entry, and each Property writes its own contents.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace IPSxManager
{
    //Holds list of dependency properites
    public class Element
    {
        public string UId;
        public readonly List<Property> Properties = new List<Property>();

        public Element(XmlReader xml)
        {
            if (xml != null)
            {
                Read(xml);
            }
        }

        internal Element()
            : this(null)
        {
        }

        internal void Read(XmlReader xml)
        {
            var uid = xml.GetAttribute("uid");
            if (!string.IsNullOrWhiteSpace(uid))
            {
                UId = uid;
            }

            // The depth of the starting node bounds the scan: the loop stops at the first node
            // that is not deeper, normally this node's own end tag, where the reader is left.
            int depth = xml.Depth;
            do
            {
                // Tag names are matched ignoring case, so "Property" and "PROPERTY" are also
                // collected.
                if (xml.NodeType != XmlNodeType.Element
                    || !xml.Name.Equals("property", StringComparison.InvariantCultureIgnoreCase))
                {
                    continue;
                }
                Properties.Add(new Property(xml));
            }
            while (xml.Read() && xml.Depth > depth);
        }

        internal void Write(XmlWriter xml)
        {
            xml.WriteStartElement("element");

            xml.WriteAttributeString("uid", UId);

            // Each property gets its own "property" wrapper here, so Property.Write only supplies
            // what goes inside it.
            if (Properties != null)
            {
                foreach (var property in Properties)
                {
                    xml.WriteStartElement("property");
                    property.Write(xml);
                    xml.WriteEndElement();
                }
            }

            xml.WriteEndElement();
        }
    }
}
