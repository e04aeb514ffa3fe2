using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Xml;
using IDRSNET;
using IPSxCore.iDRS;

namespace DraneTia
{
    /// <summary>
    /// A group of output options stored as one child element of the plug-in's element, its
    /// options as attributes (the manner of OutputWordProcSettings).
    /// </summary>
    public abstract class OutputElementSettings : ICloneable, INotifyPropertyChanged
    {
        protected abstract string Name { get; }

        public abstract void SetAttribute(string name, string value);

        protected abstract IEnumerable<KeyValuePair<string, string>> GetAttributes();

        public void Write(XmlWriter xml)
        {
            xml.WriteStartElement(Name);
            foreach (var attribute in GetAttributes())
                if (attribute.Value != null)
                    xml.WriteAttributeString(attribute.Key, attribute.Value);
            xml.WriteEndElement();
        }

        /// <summary>
        /// Reads attributes of the element named Name, matched case-insensitively, into
        /// SetAttribute. Stops at end of input or once depth falls back to that element's; the
        /// whitespace before it (an indented file) is passed.
        /// </summary>
        public void Read(XmlReader xml)
        {
            xml.MoveToContent();
            int prevDepth = xml.Depth;
            do
            {
                if (xml.NodeType == XmlNodeType.Element && string.Compare(xml.Name, Name, true) == 0)
                {
                    prevDepth = xml.Depth;
                    for (int i = 0; i < xml.AttributeCount; i++)
                    {
                        xml.MoveToAttribute(i);
                        SetAttribute(xml.Name, xml.Value);
                    }
                    xml.MoveToElement();
                    if (xml.IsEmptyElement)
                    {
                        xml.Read();
                        return;
                    }
                }
            }
            while (xml.Read() && xml.Depth > prevDepth);
        }

        public virtual object Clone() => MemberwiseClone();

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>Options common to the document formats: which ones apply is given by CommonSettingsUse.</summary>
    public class OutputCommonSettings : OutputElementSettings
    {
        private byte jpegQualityFactor = 122;

        public OutputCommonSettings(CommonSettingsUse use)
        {
            Use = use;
        }

        public CommonSettingsUse Use { get; }

        protected override string Name => "OutputCommonSettings";

        public byte JpegQualityFactor
        {
            get { return jpegQualityFactor; }
            set { jpegQualityFactor = value; OnPropertyChanged("JpegQualityFactor"); }
        }

        public bool PromptForSettings { get; set; }

        public bool AddImageAsPageBackground { get; private set; }

        public void SetAddImageFilter(bool isEnabled, bool value, bool forced)
        {
            if (isEnabled || forced)
                AddImageAsPageBackground = value;
        }

        public override void SetAttribute(string name, string value)
        {
            switch (name.ToLowerInvariant())
            {
                case "jpeg":
                case "jpegqualityfactor":
                    if (byte.TryParse(value, out var quality))
                        JpegQualityFactor = quality;
                    break;
                case "promptforsettings":
                    if (bool.TryParse(value, out var prompt))
                        PromptForSettings = prompt;
                    break;
                case "addimageaspagebackground":
                    if (bool.TryParse(value, out var addImage))
                        AddImageAsPageBackground = addImage;
                    break;
            }
        }

        protected override IEnumerable<KeyValuePair<string, string>> GetAttributes()
        {
            if ((Use & CommonSettingsUse.JpegQualityFactor) != 0)
                yield return new KeyValuePair<string, string>("jpegQualityFactor", JpegQualityFactor.ToString());
            if ((Use & CommonSettingsUse.AddImageAsPageBackground) != 0)
                yield return new KeyValuePair<string, string>("addImageAsPageBackground", AddImageAsPageBackground.ToString());
            yield return new KeyValuePair<string, string>("promptForSettings", PromptForSettings.ToString());
        }
    }

    /// <summary>The JPEG quality of the simplified (console) settings.</summary>
    public class OutputCommonSimplifiedSettings
    {
        public byte JpegQuality { get; set; }
    }

    /// <summary>Image options of a document output; none are stored yet besides the element.</summary>
    public class OutputImageSettings : OutputElementSettings
    {
        protected override string Name => "OutputImageSettings";

        public override void SetAttribute(string name, string value)
        {
        }

        protected override IEnumerable<KeyValuePair<string, string>> GetAttributes()
        {
            yield break;
        }
    }

    /// <summary>The iHQC compression level and quality.</summary>
    public class OutputIhqcSettings : OutputElementSettings
    {
        protected override string Name => "OutputIhqcSettings";

        public eCompressionLevel CompressionLevel { get; set; } = eCompressionLevel.Lossy;

        public CompressionQuality QualityFactor { get; set; } = CompressionQuality.Normal;

        public bool IhqcIsEnabled { get; set; }

        /// <summary>Without iHQC (a plain PDF/XPS), nothing is compressed beyond the defaults.</summary>
        public void UpdateOutputParameters()
        {
            if (!IhqcIsEnabled)
                CompressionLevel = eCompressionLevel.Uncompressed;
        }

        public override void SetAttribute(string name, string value)
        {
            switch (name.ToLowerInvariant())
            {
                case "compressionlevel":
                    if (Enum.TryParse(value, true, out eCompressionLevel level))
                        CompressionLevel = level;
                    break;
                case "qualityfactor":
                    if (Enum.TryParse(value, true, out CompressionQuality quality))
                        QualityFactor = quality;
                    break;
            }
        }

        protected override IEnumerable<KeyValuePair<string, string>> GetAttributes()
        {
            yield return new KeyValuePair<string, string>("compressionLevel", CompressionLevel.ToString());
            yield return new KeyValuePair<string, string>("qualityFactor", QualityFactor.ToString());
        }
    }

    /// <summary>The document properties as expressions, evaluated per document into OutputMetaDatasSettingsValue.</summary>
    public class OutputMetaDatasSettings : OutputElementSettings
    {
        protected override string Name => "OutputMetaDatasSettings";

        public string Title { get; set; }
        public string Subject { get; set; }
        public string Author { get; set; }
        public string Keywords { get; set; }
        public string Creator { get; set; }
        public string Producer { get; set; }

        public bool SetOption(string name, string value)
        {
            switch (name.ToLowerInvariant())
            {
                case "title": Title = value; return true;
                case "subject": Subject = value; return true;
                case "author": Author = value; return true;
                case "keywords": Keywords = value; return true;
                case "creator": Creator = value; return true;
                case "producer": Producer = value; return true;
            }
            return false;
        }

        public override void SetAttribute(string name, string value) => SetOption(name, value);

        protected override IEnumerable<KeyValuePair<string, string>> GetAttributes()
        {
            yield return new KeyValuePair<string, string>("title", Title);
            yield return new KeyValuePair<string, string>("subject", Subject);
            yield return new KeyValuePair<string, string>("author", Author);
            yield return new KeyValuePair<string, string>("keywords", Keywords);
            yield return new KeyValuePair<string, string>("creator", Creator);
            yield return new KeyValuePair<string, string>("producer", Producer);
        }
    }

    /// <summary>The document properties evaluated for the current document (handed to the console writer).</summary>
    public class OutputMetaDatasSettingsValue : OutputElementSettings
    {
        protected override string Name => "OutputMetaDatasSettingsValue";

        public string TitleValue { get; set; }
        public string SubjectValue { get; set; }
        public string AuthorValue { get; set; }
        public string KeywordsValue { get; set; }

        public override void SetAttribute(string name, string value)
        {
            switch (name.ToLowerInvariant())
            {
                case "title": TitleValue = value; break;
                case "subject": SubjectValue = value; break;
                case "author": AuthorValue = value; break;
                case "keywords": KeywordsValue = value; break;
            }
        }

        protected override IEnumerable<KeyValuePair<string, string>> GetAttributes()
        {
            yield return new KeyValuePair<string, string>("title", TitleValue);
            yield return new KeyValuePair<string, string>("subject", SubjectValue);
            yield return new KeyValuePair<string, string>("author", AuthorValue);
            yield return new KeyValuePair<string, string>("keywords", KeywordsValue);
        }
    }

    /// <summary>
    /// The settings of the index file plug-in (OutputIndexingXml) a document output embeds or
    /// writes beside the document: its format (XML, CSV) and folder.
    /// </summary>
    public class OutputIndexingXmlSettings : IPSxCore.Settings
    {
        public OutputIndexingXmlSettings()
            : base(IPSxCore.PluginManager.GetFactory("OutputIndexingXml"))
        {
        }

        public string Format { get; set; } = "XML";
        public string Output { get; set; }
        public bool AllowOneFilePerBatch { get; set; } = true;
        public bool OneFilePerBatch { get; set; }

        public override bool SetOption(string name, string value)
        {
            switch (name.ToLowerInvariant())
            {
                case "format": Format = value; return true;
                case "output": Output = value; return true;
                case "onefileperbatch":
                    if (!bool.TryParse(value, out var one))
                        return false;
                    OneFilePerBatch = one && AllowOneFilePerBatch;
                    return true;
            }
            return base.SetOption(name, value);
        }

        public override void Write(XmlWriter xml)
        {
            xml.WriteAttributeString("format", Format);
            if (Output != null)
                xml.WriteAttributeString("output", Output);
            xml.WriteAttributeString("oneFilePerBatch", OneFilePerBatch.ToString());
        }

        public override object Clone()
        {
            var copy = new OutputIndexingXmlSettings { Format = Format, Output = Output, AllowOneFilePerBatch = AllowOneFilePerBatch, OneFilePerBatch = OneFilePerBatch };
            copy.CopyBase(this);
            return copy;
        }
    }

    /// <summary>The kinds of PDF the output writes, by their stored code.</summary>
    public class PdfTypeEx
    {
        public static readonly IList<PdfTypeEx> All = new[]
        {
            new PdfTypeEx("imagetext", PageDisplay.Image),
            new PdfTypeEx("image_fast_text", PageDisplay.Image),
            new PdfTypeEx("image", PageDisplay.ImageOnly),
            new PdfTypeEx("textimage", PageDisplay.Text),
            new PdfTypeEx("text", PageDisplay.Text),
            new PdfTypeEx("ihqc", PageDisplay.Ihqc),
        };

        private PdfTypeEx(string code, PageDisplay type)
        {
            Code = code;
            Type = type;
        }

        public string Code { get; }

        public PageDisplay Type { get; }

        public override string ToString() => Code;
    }
}
