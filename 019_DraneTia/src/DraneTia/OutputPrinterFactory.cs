/*
 * Supplies a printer output plugin: constructing the factory records it in the static Instance and
 * sets its description, and each create method returns a new printer, new settings, or a setup
 * control bound to the given settings.
 */
using System.Windows.Controls;

namespace DraneTia
{
    using IPSxCore;

    public class OutputPrinterFactory : PluginFactory
    {
        public OutputPrinterFactory()
        {
            // Every construction overwrites Instance, so it holds the most recently created
            // factory.
            Instance = this;
            Description = new PluginDescription("Output", "OutputPrinter", "Output image to printer", "Print the document", 1, 0);
        }

        internal static PluginFactory Instance { get; private set; }

        public override Plugin CreateInstance(IService service)
        {
            return new OutputPrinter();
        }

        public override Settings CreateSettings()
        {
            return new OutputPrinterSettings();
        }

        public override Control CreateUserInterface(Settings settings, object parameter = null)
        {
            // If settings is not an OutputPrinterSettings, the as cast passes null to the control.
            return new global::OutputPrinter.OutputPrinterSetupControl(settings as OutputPrinterSettings);
        }
    }
}
