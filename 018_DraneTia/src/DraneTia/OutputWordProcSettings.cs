/*
 * Stores these settings as an XML element named OutputWordProcSettings and rebuilds them from one,
 * matching the name case-insensitively and passing each attribute to SetAttribute. Copy writes
 * another instance into an in-memory XML string and reads it back, and Clone builds on Copy.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Xml;

namespace DraneTia
{
    public class OutputWordProcSettings : ICloneable, INotifyPropertyChanged
    {
        const string Name = "OutputWordProcSettings";

        /// <summary>
        /// Emits the element with no attributes or children.
        /// </summary>
        public void Write(XmlWriter xml)
        {
            xml.WriteStartElement(Name);

            xml.WriteEndElement();
        }

        public void SetAttribute(string name, string value)
        {

        }

        public void Read(XmlReader xml)
        {
            // Stays zero until a matching element is found, so the loop runs only while the reader
            // is below the root level.
            int PrevDepth = 0;
            do
            {
                if (xml.NodeType == XmlNodeType.Element &&
                   (string.Compare(xml.Name, Name, true) == 0))
                {
                    PrevDepth = xml.Depth;
                    // A matched element without attributes ends reading at once, leaving the
                    // reader on it.
                    if (!xml.HasAttributes)
                        break;

                    // The following Read call moves from the attributes to the next node.
                    xml.MoveToFirstAttribute();
                }

                if (xml.NodeType == XmlNodeType.Attribute)
                {
                    do
                    {
                        SetAttribute(xml.Name, xml.Value);
                    }
                    while (xml.MoveToNextAttribute());
                }

            }
            while (xml.Read() && xml.Depth > PrevDepth);
        }

        public void Copy(OutputWordProcSettings other)
        {
            StringBuilder sb = new StringBuilder(1024);
            using (XmlWriter x = XmlWriter.Create(sb))
            {
                x.WriteStartElement(Name);
                // The instance's element is nested inside an outer element of the same name, and
                // MoveToContent below stops on the outer one.
                other.Write(x);
                x.WriteEndElement();
                x.Close();
            }

            using (XmlReader x = XmlReader.Create(new System.IO.StringReader(sb.ToString())))
            {
                x.MoveToContent();
                Read(x);
                x.Close();
            }
        }

        public object Clone()
        {
            OutputWordProcSettings n = new OutputWordProcSettings();
            n.Copy(this);
            return n;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // The local copy keeps a handler removed on another thread after the check from
            // causing a null call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        protected void OnAllPropertyChanged()
        {
            // A null property name tells listeners that all properties may have changed.
            OnPropertyChanged(null);
        }
    }
}
