using System;
using System.Text;
using System.Xml;

namespace IPSxCore.Extensions
{
    /// <summary>XML helpers: the writer settings of the product's files and null-tolerant reading and writing.</summary>
    public static class Xml
    {
        /// <summary>Indented UTF-8 (the settings every XML file of the product is written with).</summary>
        public static XmlWriterSettings Settings => new XmlWriterSettings
        {
            Indent = true,
            Encoding = new UTF8Encoding(false),
        };

        /// <summary>The attribute of the current element whose name matches with the comparison, or null.</summary>
        public static string GetAttribute(this XmlReader reader, string name, StringComparison comparison)
        {
            if (!reader.HasAttributes)
                return null;
            string value = null;
            for (int i = 0; i < reader.AttributeCount; i++)
            {
                reader.MoveToAttribute(i);
                if (string.Equals(reader.Name, name, comparison))
                {
                    value = reader.Value;
                    break;
                }
            }
            reader.MoveToElement();
            return value;
        }

        /// <summary>Writes &lt;name&gt;value&lt;/name&gt;; nothing when the value is null.</summary>
        public static void WriteElement(this XmlWriter writer, string name, string value)
        {
            if (value != null)
                writer.WriteElementString(name, value);
        }

        /// <summary>Writes the attribute; nothing when the value is null.</summary>
        public static void WriteAttribute(this XmlWriter writer, string name, string value)
        {
            if (value != null)
                writer.WriteAttributeString(name, value);
        }
    }
}
