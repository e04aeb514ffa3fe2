using System.Windows.Controls;

namespace IPSxCore
{
    /// <summary>
    /// What a factory says of its plug-in: category ("Input", "Output", "Connector",
    /// "ImageProcessing", "DataSource"...), the name PluginManager.GetFactory finds it by, a
    /// display name, a description and a version.
    /// </summary>
    public class PluginDescription
    {
        public PluginDescription(string category, string name, string displayName, string description, int major, int minor)
        {
            Category = category;
            Name = name;
            DisplayName = displayName;
            Description = description;
            Version = new System.Version(major, minor);
        }

        public PluginDescription(string category, string name, string description, int major, int minor = 0)
            : this(category, name, name, description, major, minor)
        {
        }

        public string Category { get; }
        public string Name { get; }
        public string DisplayName { get; }
        public string Description { get; }
        public System.Version Version { get; }

        /// <summary>The name the program shows for the plug-in, when its factory gives one.</summary>
        public string NiceName { get; set; }

        public override string ToString() => Name;
    }

    /// <summary>
    /// Base of every plug-in factory. A plug-in assembly holds one factory class per plug-in;
    /// PluginManager creates one instance of each and finds it by Description.Name.
    /// </summary>
    public abstract class PluginFactory
    {
        public PluginDescription Description { get; protected set; }

        public string Name => Description?.Name;

        public string Category => Description?.Category;

        public string DisplayName => Description?.DisplayName;

        /// <summary>The file the factory was loaded from (null for one added by code).</summary>
        public string File { get; internal set; }

        public abstract Plugin CreateInstance(IService service);

        public abstract Settings CreateSettings();

        /// <summary>The WPF editor of the settings (the designer's side; not reached by console or service).</summary>
        public abstract Control CreateUserInterface(Settings settings, object parameter = null);

        /// <summary>
        /// A plug-in instance begun on the settings (new default settings when null): the run
        /// context, typed by the plug-in (the console's -exec calls its Execute(path)).
        /// </summary>
        public dynamic GetInstance(Settings settings)
        {
            var plugin = PluginManager.GetPlugin(this);
            return plugin?.Begin(settings ?? CreateSettings());
        }

        public override string ToString() => Name;
    }
}
