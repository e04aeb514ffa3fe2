using System;
using System.Xml;
using IDRSNET;
using IPSxCore;

namespace DraneTia
{
    /// <summary>
    /// Base of the output plug-ins' settings: the OCR languages, the OCR export and index archive
    /// flags, the document size limit (MB, 0 = unlimited), the page condition and the worker threads.
    /// </summary>
    public class OutputSettings : Settings
    {
        /// <summary>The size limit slider's top, which stands for "unlimited".</summary>
        public const int MaxDocumentSizeDefault = 100;

        protected string iconString;

        public OutputSettings(PluginFactory factory)
            : base(factory)
        {
        }

        public override string IconString
        {
            get { return iconString ?? base.IconString; }
            set { iconString = value; base.IconString = value; }
        }

        public int PrimaryLanguage { get; set; }
        public int SecondaryLanguage { get; set; } = -1;
        public int ThirdLanguage { get; set; } = -1;
        public int FourthLanguage { get; set; } = -1;
        public bool ExportOcr { get; set; }
        public bool ArchiveIndexes { get; set; }
        public bool ImageOnly { get; set; }
        public int MaxDocumentSize { get; set; }
        public string Condition { get; set; }
        public int Threads { get; set; }
        /// <summary>The checksum written beside each output file (System.Security.Authentication.HashAlgorithmType).</summary>
        public int HashAlgorithm { get; set; }

        /// <summary>Called before the attributes are read, to reset what a missing attribute means.</summary>
        public virtual void BeginReading()
        {
        }

        public override void Read(XmlReader xml)
        {
            BeginReading();
            base.Read(xml);
        }

        public override bool SetOption(string name, string value)
        {
            switch (name.ToLowerInvariant())
            {
                case "threads":
                    if (!int.TryParse(value, out var threads))
                        return false;
                    Threads = threads;
                    return true;
                case "condition":
                    Condition = value;
                    return true;
            }
            return base.SetOption(name, value);
        }

        public virtual COutputParams GetOutputParameters() => null;

        public virtual CDocumentMetadata GetDocumentMetadata() => null;

        /// <summary>Hands the document's title to the bookmarks of the document being written.</summary>
        public virtual void WriteBookmarks(string title)
        {
        }
    }
}
