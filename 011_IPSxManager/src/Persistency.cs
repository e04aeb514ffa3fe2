/*
 * Keeps a state made of elements keyed by UId, each holding named string properties, and persists
 * it as XML. Load parses a file into a new State and then indexes its elements by UId. Update,
 * Contains and GetValue all work through that index. Save writes the whole state back through one
 * XmlWriter with fixed settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

using IPSxCore;

namespace IPSxManager
{
    internal class Persistency
    {
        /// <summary>
        /// Output is UTF-16, indented, with each attribute on its own line.
        /// </summary>
        private static XmlWriterSettings xmlWriterSettings =
            new XmlWriterSettings()
            {
                Encoding = System.Text.Encoding.Unicode,
                Indent = true,
                NewLineOnAttributes = true
            };

        internal State state;

        internal Persistency()
        {
            this.state = new State();
        }

        internal void
        Load (String path)
        {
            XmlReader xmlReader = XmlReader.Create(path);
            xmlReader.MoveToContent();
            // If the State constructor throws, the exception is dropped and the previous state is
            // kept, so the lookup table below is built from that state.
            try
            {
                this.state = new State(xmlReader);
            }
            catch
            {
            }
            xmlReader.Close();
            this.InitializeLookupTables();
        }

        /// <summary>
        /// Maps UId to element. UIds must be unique, because Dictionary.Add throws on a repeated
        /// key.
        /// </summary>
        readonly Dictionary<String, Element> elementLookupTable = new Dictionary<string, Element>();

        internal void
        Save(String path)
        {
            XmlWriter writer = null;
            try
            {
                FileIO.PrepareWrite(path, CopyFlags.Unicode, 0);
                writer = XmlWriter.Create(path, Persistency.xmlWriterSettings);
                if (writer != null)
                {
                    state.Write(writer);
                }
            }
            finally
            {
                // Disposing in finally releases the file even when Write throws.
                if (writer != null)
                {
                    writer.Dispose();
                }
            }
        }

        internal void
        Update(String uid, string propertyName, string value)
        {
            // Works as an upsert. An unknown UId gets a new element holding this one property; for
            // a known UId the property is added or overwritten. Example: Update("a","W","3")
            // creates element a, Update("a","H","4") adds H, and Update("a","W","5") changes W to
            // 5.
            if (!this.elementLookupTable.ContainsKey(uid))
            {
                // Create a new element
                Element element = new Element();
                element.UId = uid;
                Property property = new Property();
                property.Name = propertyName;
                property.Value = value;
                element.Properties.Add(property);
                this.state.Elements.Add(element);
                this.elementLookupTable.Add(element.UId, element);
            }
            else // The element exists
            {
                Element element = this.elementLookupTable[uid];
                if (!this.Contains(element, propertyName))
                {
                    Property property = new Property();
                    property.Name = propertyName;
                    property.Value = value;
                    element.Properties.Add(property);
                }
                else
                {
                    Property property = this.GetProperty(element, propertyName);
                    property.Value = value;
                }
            }
        }

        internal Boolean
        Contains(String uid, String propertyName)
        {
            return (this.elementLookupTable.ContainsKey(uid) && this.Contains(this.elementLookupTable[uid], propertyName)) ;
        }

        internal String
        GetValue(String uid, String propertyName)
        {
            // The indexer throws KeyNotFoundException for an unknown UId; calling Contains first
            // avoids that.
            Element element = elementLookupTable[uid];
            string result = this.GetValue(element, propertyName);
            return result;
        }

        private void
        InitializeLookupTables()
        {
            foreach (Element element in this.state.Elements)
            {
                this.elementLookupTable.Add(element.UId, element);
            }
        }

        private Boolean
        Contains(Element element, String propertyName)
        {
            foreach (Property property in element.Properties)
            {
                // Names are compared case-sensitively with ordinal equality, and the first match
                // wins.
                if (property.Name == propertyName)
                {
                    return true;
                }
            }
            return false;
        }

        private String
        GetValue(Element element, String propertyName)
        {
            foreach (Property property in element.Properties)
            {
                if (property.Name == propertyName)
                {
                    return property.Value;
                }
            }
            // A missing property reads as an empty string, not null.
            return String.Empty;
        }

        private Property
        GetProperty(Element element, String propertyName)
        {
            foreach (Property property in element.Properties)
            {
                if (property.Name == propertyName)
                {
                    return property;
                }
            }
            // Update never reaches this null, because it calls GetProperty only after Contains has
            // found the name.
            return null;
        }
    }
}
