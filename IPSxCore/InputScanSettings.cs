using System.Globalization;
using System.Xml;

namespace IPSxCore
{
    /// <summary>The settings of a scanner input (the scanner bridge's plug-ins): which scanner, duplex, blank-page size limits.</summary>
    public class InputScanSettings : Settings
    {
        public InputScanSettings(PluginFactory factory) : base(factory)
        {
        }

        /// <summary>The scanner's name in the scanner bridge.</summary>
        public string ScannerCode { get; set; }

        public bool Duplex { get; set; }

        /// <summary>A page image smaller than this (bytes) is blank; 0: no limit.</summary>
        public long MinSize { get; set; }

        /// <summary>A page image larger than this (bytes) is refused; 0: no limit.</summary>
        public long MaxSize { get; set; }

        public override bool SetOption(string name, string value)
        {
            switch (name.ToLowerInvariant())
            {
                case "sourcename":
                case "scannercode":
                    ScannerCode = value;
                    return true;
                case "duplex":
                    Duplex = bool.TryParse(value, out var duplex) && duplex;
                    return true;
                case "minsize":
                    MinSize = long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var min) ? min : 0;
                    return true;
                case "maxsize":
                    MaxSize = long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var max) ? max : 0;
                    return true;
            }
            return base.SetOption(name, value);
        }

        public override void Write(XmlWriter xml)
        {
            if (ScannerCode != null)
                xml.WriteAttributeString("scannerCode", ScannerCode);
            xml.WriteAttributeString("duplex", Duplex.ToString());
            xml.WriteAttributeString("minSize", MinSize.ToString(CultureInfo.InvariantCulture));
            xml.WriteAttributeString("maxSize", MaxSize.ToString(CultureInfo.InvariantCulture));
        }
    }

    /// <summary>The settings of the 32-bit scanner bridge's input (the same options).</summary>
    public class InputScan32Settings : InputScanSettings
    {
        public InputScan32Settings(PluginFactory factory) : base(factory)
        {
        }
    }
}
