using System.Xml;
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
            Description = new PluginDescription("ImageProcessing", "ImageProcessing", Babl.GetString("ImageProcessing"), "", 1, 0);
        }

        public override Plugin CreateInstance(IService service)
        {
            return new ImageProcessing.OperationStackPlugin(this);
        }

        public override Settings CreateSettings()
        {
            return new OperationStackSettings(this);
        }

        public override Control CreateUserInterface(Settings settings, object parameter = null)
        {
            return new OperationStackControl { Settings = settings as OperationStackSettings };
        }
    }

    public class OperationStackSettings : Settings
    {
        public OperationStackSettings(PluginFactory factory) : base(factory)
        {
        }

        /// <summary>The steps, in the order they run.</summary>
        public OperationStack Stack { get; } = new OperationStack();

        /// <summary>The window added the page definition's step itself (its preview is not run again).</summary>
        public bool SettingsAlreadyAdded { get; set; }

        /// <summary>The processed image is kept as the page's image (off while a preview runs).</summary>
        public bool StoreImage { get; set; } = true;

        /// <summary>The steps, each as its &lt;Plugin&gt; element.</summary>
        public override void Read(XmlReader xml)
        {
            Stack.Read(xml);
        }

        public override void Write(XmlWriter xml)
        {
            Stack.Write(xml);
        }

        /// <summary>Adds a rotation step by degrees (90, 180, 270).</summary>
        public void AddRotation(int degrees)
        {
            Stack.Add("Rotate", true)?.Settings.SetOption("Angle", degrees.ToString());
        }

        /// <summary>Adds a line-removal step for vertical and/or horizontal lines (the callers' order).</summary>
        public void AddLineRemoval(bool vertical, bool horizontal)
        {
            var settings = Stack.Add("LineRemoval", true)?.Settings;
            settings?.SetOption("Horizontal", horizontal.ToString());
            settings?.SetOption("Vertical", vertical.ToString());
        }
    }
}
