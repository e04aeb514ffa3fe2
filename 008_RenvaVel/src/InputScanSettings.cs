using IPSxCore;

namespace RenvaVel
{
    /// <summary>
    /// The settings of the scanner input: here the pause between two scans (the countdown) that
    /// the countdown windows read; the scanner's own options stay with the scanner bridge.
    /// </summary>
    public class InputScanSettings : Settings
    {
        public InputScanSettings(PluginFactory factory) : base(factory)
        {
        }

        /// <summary>Whether scanning pauses, with a countdown, before the next batch.</summary>
        public bool PauseEnabled { get; set; }

        /// <summary>The countdown of the pause, in seconds.</summary>
        public int PauseDelay { get; set; } = 5;

        public override bool SetOption(string name, string value)
        {
            switch (name.ToLowerInvariant())
            {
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
    }
}
