using System.Collections;
using System.Windows.Controls;
using System.Xml;
using IPSxCore;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
    /// <summary>The operation that reads the zones of each page ("ExtractData").</summary>
    public class ExtractDataFactory : PluginFactory
    {
        public ExtractDataFactory()
        {
            Description = new PluginDescription("Operation", "ExtractData", Babl.GetString("ExtractData"), "", 1, 0);
        }

        /// <summary>New settings of the loaded ExtractData plug-in (of this factory when it is not loaded).</summary>
        public static ExtractSettings MyCreateSettings() => (PluginManager.GetFactory("ExtractData") ?? new ExtractDataFactory()).CreateSettings() as ExtractSettings;

        public override Plugin CreateInstance(IService service)
        {
            return new ExtractData(this);
        }

        public override Settings CreateSettings()
        {
            return new ExtractSettings(this);
        }

        public override Control CreateUserInterface(Settings settings, object parameter = null)
        {
            return null;
        }
    }

    /// <summary>The zones an ExtractData operation reads (its children in the tree), kept as &lt;Zone&gt; elements.</summary>
    public class ExtractSettings : Settings
    {
        private readonly ZoneCollection zones;

        public ExtractSettings(PluginFactory factory) : base(factory)
        {
            zones = new ZoneCollection(this);
        }

        public override ZoneCollection Zones => zones;

        public override IList Children => zones;

        public override void Read(XmlReader xml)
        {
            zones.Clear();
            if (xml.IsEmptyElement)
                return;
            int depth = xml.Depth;
            xml.Read();
            while (!xml.EOF && xml.Depth > depth)
            {
                if (xml.NodeType == XmlNodeType.Element && xml.Name == "Zone")
                    new Zone(xml, zones);
                else
                    xml.Read();
            }
        }

        public override void Write(XmlWriter xml)
        {
            for (int i = 0; i < zones.Count; i++)
                zones[i].Write(xml, i, true);
        }

        public override void Copy(Settings other)
        {
            base.Copy(other);
            zones.Clear();
            if (other?.Zones != null)
                foreach (var zone in other.Zones)
                    zones.Add((Zone)zone.Clone());
        }
    }
}
