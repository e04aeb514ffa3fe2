using System.Windows.Controls;
using IPSxCore;

namespace DraneTia
{
    /// <summary>
    /// The constructor publishes itself as Instance. AdvancedOutputImageFileSettings passes Instance
    /// to its base, so this factory must exist before settings are created.
    /// </summary>
    public class AdvancedOutputImageFileFactory : IPSxCore.PluginFactory
    {
        internal static PluginFactory Instance { get; private set; }

        public AdvancedOutputImageFileFactory()
            : base()
        {
            Instance = this;
            base.Description = new PluginDescription("Output", "AdvancedOutputImageFile", "Advanced output image file", "Output the pages of each document in one multipage image file", 1, 0);
        }

        public override Plugin CreateInstance(IService service)
        {
            return new AdvancedOutputImageFile();
        }

        public override Settings CreateSettings()
        {
            return new AdvancedOutputImageFileSettings();
        }

        public override Control CreateUserInterface(Settings settings, object parameter = null)
        {
            return new AdvancedOutputImageFileControl(settings as AdvancedOutputImageFileSettings);
        }
    }

    /// <summary>The image file settings of the multipage output (one file per document).</summary>
    public class AdvancedOutputImageFileSettings : OutputImageFileSettings
    {
        internal AdvancedOutputImageFileSettings()
        {
            Factory = AdvancedOutputImageFileFactory.Instance;
        }

        public override object Clone()
        {
            var cloned = new AdvancedOutputImageFileSettings { Format = this.Format, JpegQuality = this.JpegQuality, TiffColorCompression = this.TiffColorCompression, TiffBlackAndWhiteCompression = this.TiffBlackAndWhiteCompression, HashAlgorithm = this.HashAlgorithm };
            cloned.CopyBase(this);
            return cloned;
        }
    }

    /// <summary>What to do when the target file exists; the *Always forms apply to the rest of the run.</summary>
    public enum CollisionHandling
    {
        None,
        Cancel,
        Stop,
        Skip,
        SaveAs,
        SaveAsAlways,
        Overwrite,
        OverwriteAlways,
        Append,
        AppendAlways,
        AutoRename,
        AutoRenameAlways,
    }
}
