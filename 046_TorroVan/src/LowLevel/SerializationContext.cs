/*
 * Holds the writer for one serialization pass, XML or JSON by constructor, and collects binary
 * attachments under sequential integer ids.
 */
using System.Collections;
using Newtonsoft.Json;
using System.Xml;
using TorroVan.Types;

namespace TorroVan.LowLevel
{
    public class SerializationContext
    {
        public JsonTextWriter JsonTextWriter;
        public XmlTextWriter XmlTextWriter;
        private Hashtable hashTable;

        public SerializationContext(XmlTextWriter xmlTextWriter)
        {
            XmlTextWriter = xmlTextWriter;
            hashTable = new Hashtable();
        }

        public SerializationContext(JsonTextWriter jsonTextWriter)
        {
            JsonTextWriter = jsonTextWriter;
            hashTable = new Hashtable();
        }

        public int AddAttachment(BinaryData binaryData)
        {
            // Ids are the count plus one, giving 1, 2, 3 in call order. GetAttachments returns the
            // live table, so removing an entry from it would make the next id repeat an existing
            // one, and Add would then throw ArgumentException.
            int hashindex = hashTable.Count + 1;
            hashTable.Add(hashindex, binaryData);
            return hashindex;
        }

        public Hashtable GetAttachments()
        {
            return hashTable;
        }
    }
}
