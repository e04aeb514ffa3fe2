namespace CyvaTixApi
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using IPSxCore;

    // What the capture window does with a flow: build it step by step (printing), read and write its
    // steps as a settings file (&lt;Flow&gt;&lt;Plugin factory=".." .../&gt;...&lt;/Flow&gt;), find and replace steps.
    public partial class DataFlow
    {
        /// <summary>An empty flow the caller fills (AddPlugin); its name and log level label the run.</summary>
        public DataFlow(string name, bool isExportation, LogLevel logLevel) : this((IPSxCore.Settings)null)
        {
            DefinitionPath = name;
            IsExportation = isExportation;
        }

        /// <summary>A flow defined by a file (its steps read by LoadSettings).</summary>
        public DataFlow(string file) : this((IPSxCore.Settings)null)
        {
            DefinitionPath = file;
        }

        /// <summary>The file (or name) the flow is defined by.</summary>
        public string DefinitionPath { get; set; }

        public void AddPlugin(IPSxCore.Settings settings) => Steps.Add(settings);

        public void Replace(IPSxCore.Settings old, IPSxCore.Settings settings) => Steps[Steps.IndexOf(old)] = settings;

        public IPSxCore.Settings Find(Type type) => Steps.FirstOrDefault(type.IsInstanceOfType);

        public IPSxCore.Settings Find(Guid guid) => Steps.FirstOrDefault(s => s.Guid == guid);

        /// <summary>Writes the steps (only the enabled ones when asked), encrypted when asked.</summary>
        public void SaveSettings(string file, bool encrypt = false, bool saveOnlyEnabled = false)
        {
            var text = new StringWriter();
            using (var xml = XmlWriter.Create(text, new XmlWriterSettings { Indent = true }))
            {
                xml.WriteStartElement("Flow");
                foreach (var step in Steps.Where(s => !saveOnlyEnabled || !s.IsDisabled))
                    step.WriteSettings(xml);
                xml.WriteEndElement();
            }
            File.WriteAllText(file, encrypt ? Crypto.Encrypt(text.ToString()) : text.ToString());
        }

        /// <summary>Reads the steps a settings file holds (written plain or encrypted); false when there is none.</summary>
        public bool LoadSettings(string file)
        {
            if (!File.Exists(file))
                return false;
            var text = File.ReadAllText(file);
            if (!text.TrimStart().StartsWith("<"))
                text = Crypto.Decrypt(text);
            var steps = new SettingsCollection("Flow", null);
            using (var xml = XmlReader.Create(new StringReader(text)))
            {
                xml.MoveToContent();
                steps.Read(xml);
            }
            Steps.Clear();
            foreach (var step in steps.ToList())
                Steps.Add(step);
            return true;
        }
    }
}
