/*
 * Registers the input-file plugin: the constructor publishes itself through the static Instance
 * and builds its description, and the overrides create the plugin, its settings object and a WPF
 * control chosen by the settings' Mail flag.
 */
using System.Windows.Controls;
using WPFLocalizeExtension.Engine;

using IPSxCore;

namespace DraneTia
{
    public class InputFileFactory : PluginFactory
    {
        public InputFileFactory()
        {
            // Each construction overwrites Instance, so it holds the most recently created
            // factory.
            Instance = this;

            Description = new PluginDescription(
                "Input",
                "InputFile",
                "Input file",
                Babl.GetString("ScanFromFolder"),
                1, 0
            );
        }
        internal static PluginFactory Instance { get; private set; }

        public override Plugin CreateInstance(IService service)
        {
            return new InputFile();
        }
        public override Settings CreateSettings()
        {
            return new InputFileSettings();
        }
        /// <summary>
        /// Expects an InputFileSettings; any other settings type casts to null and reading Mail
        /// then throws.
        /// </summary>
        public override Control CreateUserInterface(Settings settings, object parameter)
        {
            InputFileSettings inputSettings = settings as InputFileSettings;

            if (inputSettings.Mail)
            {
                return new InputMailControl(inputSettings);
            }

            return new InputFileControl(inputSettings);
        }
    }
}
