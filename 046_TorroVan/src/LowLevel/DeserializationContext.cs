/*
 * Holds the reader and error bag for one deserialization pass, XML or JSON depending on which
 * constructor ran, plus a table of binary attachments keyed by integer id.
 */
using System.Collections;
using Newtonsoft.Json;
using System.Xml;
using TorroVan.Types;

namespace TorroVan.LowLevel
{
    public class DeserializationContext
    {
        public JsonTextReader JsonTextReader;
        public XmlTextReader XmlTextReader;
        /// <summary>
        /// Keys are the ids passed to AddAttachment. Hashtable.Add throws ArgumentException on a
        /// repeated id, and the table yields null for an id never added.
        /// </summary>
        private Hashtable attachments;

        public ErrorBag ErrorBag;

        public DeserializationContext(XmlTextReader xmlTextReader, ErrorBag errorBag)
        {
            XmlTextReader = xmlTextReader;
            ErrorBag = errorBag;
            attachments = new Hashtable();
        }

        public DeserializationContext(JsonTextReader jsonTextReader, ErrorBag errorBag)
        {
            JsonTextReader = jsonTextReader;
            ErrorBag = errorBag;
            attachments = new Hashtable();
        }

        public void AddAttachment(int id, BinaryData binaryData)
        {
            attachments.Add(id, binaryData);
        }

        public BinaryData GetAttachment(int id)
        {
            return (BinaryData)attachments[id];
        }
    }
}
