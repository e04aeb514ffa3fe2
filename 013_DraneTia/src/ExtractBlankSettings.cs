using System.Globalization;
using System.Windows.Controls;
using System.Xml;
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

        /// <summary>The most dark pixels (percent of the image) a blank image holds.</summary>
        public double MaxInk { get; set; } = 0.5;

        public override bool SetOption(string name, string value)
        {
            if (name.ToLowerInvariant() == "maxink" && double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var maxInk))
            {
                MaxInk = maxInk;
                return true;
            }
            return base.SetOption(name, value);
        }

        public override void Copy(Settings other)
        {
            base.Copy(other);
            if (other is ExtractBlankSettings blank)
                MaxInk = blank.MaxInk;
        }

        public override void Write(XmlWriter xml)
        {
            xml.WriteAttributeString("maxInk", MaxInk.ToString(CultureInfo.InvariantCulture));
        }
    }
}
