using System.Globalization;
using System.Xml;

namespace IPSxCore
{
    /// <summary>The settings of a scanner input (the scanner bridge's plug-ins): which scanner, duplex, blank-page size limits.</summary>
    public class InputScanSettings : Settings, IInputScanSettings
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

        /// <summary>How the sheets' sides come (the flow's Arrangement).</summary>
        public Arrangement Arrangement { get; set; }

        /// <summary>A duplex scanner's rears are not kept.</summary>
        public bool ForceSimplex { get; set; }

        /// <summary>Whether scanning pauses, with a countdown, before the next batch.</summary>
        public bool PauseEnabled { get; set; }

        /// <summary>The countdown of the pause, in seconds.</summary>
        public int PauseDelay { get; set; } = 5;

        /// <summary>Whether the sheets come from the feeder or the flatbed.</summary>
        public ScanningSide ScanningSide { get; set; } = ScanningSide.Feeder;

        /// <summary>The scanner chosen (none: no scanner named).</summary>
        public Scanner Scanner => string.IsNullOrEmpty(ScannerCode) ? null : new Scanner(ScannerCode);

        /// <summary>Hands the options to the scanner through the bridge (it opens the scanner named).</summary>
        public void SendOptionsToScanner() => (Factory as BridgeCFactory)?.Call("Open", ScannerCode ?? "");

        /// <summary>The window waits for the scanner's buttons (the device stand-in has none).</summary>
        public bool PollingScanButtons { get; private set; }

        public void StartPollingScanButtons() => PollingScanButtons = true;

        public void StopPollingScanButtons() => PollingScanButtons = false;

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
                case "feederenabled":
                    ScanningSide = bool.TryParse(value, out var feeder) && !feeder ? ScanningSide.Flatbed : ScanningSide.Feeder;
                    return true;
                case "pauseenabled":
                    if (!bool.TryParse(value, out var enabled)) return false;
                    PauseEnabled = enabled;
                    return true;
                case "pausedelay":
                    if (!int.TryParse(value, out var delay)) return false;
                    PauseDelay = delay;
                    return true;
            }
            return base.SetOption(name, value);
        }

        public override string GetOption(string name)
        {
            switch (name.ToLowerInvariant())
            {
                case "pauseenabled": return PauseEnabled.ToString();
                case "pausedelay": return PauseDelay.ToString();
            }
            return base.GetOption(name);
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

    /// <summary>Where a scanner takes the sheets from.</summary>
    public enum ScanningSide
    {
        Feeder,
        Flatbed,
    }

    public static class ScanningSideHelper
    {
        /// <summary>The sheets come one after the other from the feeder (no pause between them is needed).</summary>
        public static bool FeederEnabled(ScanningSide side) => side == ScanningSide.Feeder;
    }

    /// <summary>A scanner the bridge drives, by its name.</summary>
    public class Scanner
    {
        public Scanner(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    /// <summary>The settings of the 32-bit scanner bridge's input (the same options).</summary>
    public class InputScan32Settings : InputScanSettings
    {
        public InputScan32Settings(PluginFactory factory) : base(factory)
        {
        }
    }
}
