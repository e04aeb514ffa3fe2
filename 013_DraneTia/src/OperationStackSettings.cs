using IPSxCore;
using System.Windows.Controls;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
    /// <summary>The image-processing stack a project's operations start with ("ImageProcessing").</summary>
    public class ImageProcessingFactory : PluginFactory
    {
        public ImageProcessingFactory()
        {
            Description = new PluginDescription("Operation", "ImageProcessing", Babl.GetString("ImageProcessing"), "", 1, 0);
        }

        public override Plugin CreateInstance(IService service)
        {
            return null;
        }

        public override Settings CreateSettings()
        {
            return new OperationStackSettings(this);
        }

        public override Control CreateUserInterface(Settings settings, object parameter = null)
        {
            return null;
        }
    }

    public class OperationStackSettings : Settings
    {
        public OperationStackSettings(PluginFactory factory) : base(factory)
        {
        }
    }
}
