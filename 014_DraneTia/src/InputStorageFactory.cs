using System.Windows.Controls;
using WPFLocalizeExtension.Engine;

using IPSxCore;

namespace DraneTia
{
    /// <summary>
    /// Creates the storage input: it reads the documents of a stored batch again (export, rescan,
    /// printing). It has no editor.
    /// </summary>
    public class InputStorageFactory : PluginFactory
    {
        public InputStorageFactory()
        {
            Instance = this;
            Description = new PluginDescription("Input", "InputStorage", "Input storage", Babl.GetString("InputStorage"), 1, 0);
        }

        internal static PluginFactory Instance { get; private set; }

        public override Plugin CreateInstance(IService service)
        {
            return new InputStorage();
        }

        public override Settings CreateSettings()
        {
            return new InputStorageSettings();
        }

        public override Control CreateUserInterface(Settings settings, object parameter)
        {
            return null;
        }
    }
}
