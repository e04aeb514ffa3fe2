/*
 * Holds a name/value pair kept in the attributes of one XML element. The internal constructor
 * reads it from the reader's current element, and the public constructor leaves both values null.
 */
using System.Xml;

namespace IPSxManager
{
    public class Property
    {
        public string Name { get; set; }

        public string Value { get; set; }

        internal Property(XmlReader xml)
        {
            if (xml != null)
            {
                Read(xml);
            }
        }

        public Property() : this(null) { }

        /// <summary>
        /// A blank or whitespace-only attribute leaves the matching property unchanged, so it stays
        /// null.
        /// </summary>
        private void Read(XmlReader xml)
        {
            var name = xml.GetAttribute("name");
            var value = xml.GetAttribute("value");

            if (!string.IsNullOrWhiteSpace(name))
            {
                Name = name;
            }

            if (!string.IsNullOrWhiteSpace(value))
            {
                Value = value;
            }
        }

        internal void Write(XmlWriter xml)
        {
            xml.WriteAttributeString("name", Name);
            xml.WriteAttributeString("value", Value);
        }
    }
}
