using System.Windows.Controls;
using IPSxCore;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
    /// <summary>The operation that tells blank pages (Page.IsBlank) ("ExtractBlank").</summary>
    public class ExtractBlankFactory : PluginFactory
    {
        public ExtractBlankFactory()
        {
            Description = new PluginDescription("Operation", "ExtractBlank", Babl.GetString("ExtractBlank"), "", 1, 0);
        }

        public override Plugin CreateInstance(IService service)
        {
            return new ExtractBlank(this);
        }

        public override Settings CreateSettings()
        {
            return new ExtractBlankSettings(this);
        }

        public override Control CreateUserInterface(Settings settings, object parameter = null)
        {
            return null;
        }
    }

    public class ExtractBlankSettings : Settings
    {
        public ExtractBlankSettings(PluginFactory factory) : base(factory)
        {
        }
    }
}
