/*
 * Stands in for a real SAP back end and contacts no server. Connect always succeeds. Upload writes
 * the files and fields it would send as an indented XML fragment to the config's debug output and
 * reports success.
 */
namespace DrareNo.SAP
{
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Xml;
    using Base;


    internal class EmulationSap : ISap
    {
        public bool Connect(ConfigBase config, string server, string username, string password)
        {
            return true;
        }
        public bool Upload(ConfigBase config, Dictionary<string, string> files, Dictionary<string, string> fields)
        {
            var sb = new StringBuilder();
            var settings = new XmlWriterSettings()
            {
                OmitXmlDeclaration = true,
                Indent = true,
                IndentChars = "\t"
            };

            var w = XmlWriter.Create(sb, settings);
            w.WriteStartElement("output");
            w.WriteStartElement("files");
            foreach (KeyValuePair<string, string> kvp in files)
            {
                w.WriteStartElement("file");
                w.WriteAttributeString("path", kvp.Key);
                w.WriteAttributeString("name", kvp.Value);
                w.WriteEndElement();
            }
            w.WriteEndElement();
            w.WriteStartElement("fields");
            foreach (KeyValuePair<string, string> kvp in fields)
            {
                w.WriteStartElement("field");
                w.WriteAttributeString("name", kvp.Key);
                w.WriteAttributeString("value", kvp.Value);
                w.WriteEndElement();
            }
            w.WriteEndElement();
            w.WriteEndElement();

            // The writer must be flushed and closed before sb is read, or the buffered end of the
            // XML would be missing.
            w.Flush();
            w.Close();

            config.Debug(sb.ToString());
            return true;
        }
    }

}
