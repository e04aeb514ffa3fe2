/*
 * Keeps a count for each BatchStatus value in a dictionary keyed by status. Counts round-trip
 * through XML as one element whose attribute names are the status names and whose values are the
 * counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace CyvaTixApi
{
    public class BatchCounter : Dictionary<BatchStatus, int>
    {
        public BatchCounter()
        {
            foreach (var v in (BatchStatus[])Enum.GetValues(typeof(BatchStatus)))
                this[v] = 0;
        }

        public BatchCounter(BatchCounter other)
        {
            this.Copy(other);
        }

        public void Append(BatchCounter other)
        {
            foreach (var v in (BatchStatus[])Enum.GetValues(typeof(BatchStatus)))
                this[v] += other[v];
        }

        public void Reset()
        {
            // Keys is copied first because assigning through the indexer while enumerating the
            // live key collection throws.
            foreach (var key in this.Keys.ToArray())
                this[key] = 0;
        }

        public void Copy(BatchCounter other)
        {
            foreach (var v in (BatchStatus[])Enum.GetValues(typeof(BatchStatus)))
                this[v] = other[v];
        }

        public void Read(XmlReader xml)
        {
            if (!xml.HasAttributes) return;
            while (xml.MoveToNextAttribute())
            {
                // An attribute whose name is not a status, or whose value is not an integer, is
                // skipped and leaves that count unchanged.
                if (Enum.TryParse(xml.Name, out BatchStatus status) && int.TryParse(xml.Value, out int value))
                    this[status] = value;
            }
        }

        public void Write(XmlWriter xml, string name)
        {
            xml.WriteStartElement(name);
            foreach (var key in this.Keys.ToArray())
                xml.WriteAttributeString(key.ToString(), this[key].ToString());
            xml.WriteEndElement();
        }
    }
}
