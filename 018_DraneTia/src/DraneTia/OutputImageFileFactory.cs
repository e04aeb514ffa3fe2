/*
 * Registers the basic image output plugin. The constructor records itself as the static Instance,
 * and CreateInstance, CreateSettings and CreateUserInterface build the plugin, its settings and a
 * format-specific editing panel.
 */
using System.Windows.Controls;
using System;
using IPSxCore;

namespace DraneTia
{
    public class OutputImageFileFactory : IPSxCore.PluginFactory
    {
        internal static PluginFactory Instance { get; private set; }


        public OutputImageFileFactory()
            : base()
        {
            // OutputImageFileSettings passes Instance to its base constructor, so this factory has
            // to be constructed before CreateSettings runs.
            Instance = this;
            base.Description = new PluginDescription("Output", "OutputImageFile", "Output image file", "Output pages in popular Images file formats", 1, 0);
        }

        public override Plugin CreateInstance(IService service)
        {
            return new OutputImageFile();
        }
        public override Settings CreateSettings()
        {
            return new OutputImageFileSettings();
        }

        public override Control CreateUserInterface(Settings settings, object parameter = null)
        {
            // The parameter is matched, ignoring case, against two names per panel. A non-string
            // or unmatched parameter gives null, and settings of any other type reach the panel as
            // null.
            if (string.Equals(parameter as string, "OutputImageTifControl", StringComparison.InvariantCultureIgnoreCase) || string.Equals(parameter as string, "IPSxOutputImageTifControl", StringComparison.InvariantCultureIgnoreCase))
                return new OutputImageTifControl(settings as OutputImageFileSettings);
            if (string.Equals(parameter as string, "OutputImageJpgControl", StringComparison.InvariantCultureIgnoreCase) || string.Equals(parameter as string, "IPSxOutputImageJpgControl", StringComparison.InvariantCultureIgnoreCase))
                return new OutputImageJpgControl(settings as OutputImageFileSettings);
            if (string.Equals(parameter as string, "OutputImagePngControl", StringComparison.InvariantCultureIgnoreCase) || string.Equals(parameter as string, "IPSxOutputImagePngControl", StringComparison.InvariantCultureIgnoreCase))
                return new OutputImagePngControl(settings as OutputImageFileSettings);
            return null;
        }
    }
}
