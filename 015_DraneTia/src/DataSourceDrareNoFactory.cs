/*
 * Plugin factory that builds the "DataSourceDrareNo" plugin, its DataSourceDrareNoSettings and the
 * wizard page named by a string parameter. The host gets a settings object from CreateSettings and
 * passes that same object to every page from CreateUserInterface, so all pages edit one shared
 * settings object.
 */
using System.Windows.Controls;
using IPSxCore;
using RenvaVel;
using System;

namespace DraneTia
{
    public class DataSourceDrareNoFactory : PluginFactory
    {
        /// <summary>
        /// Each instance constructor sets this, so it refers to the most recently constructed
        /// factory; the static constructor starts it at null.
        /// </summary>
        internal static PluginFactory Instance { get; private set; }

        public DataSourceDrareNoFactory()
        {
            Instance = this;
            Description = new PluginDescription("DataSource", "DataSourceDrareNo", "", 1);
        }

        static DataSourceDrareNoFactory()
        {
            Instance = null;
        }

        /// <summary>
        /// The service argument is not used; each call returns a new plugin.
        /// </summary>
        public override Plugin CreateInstance(IService service)
        {
            return new DataSourceDrareNo();
        }

        public override Settings CreateSettings()
        {
            return new DataSourceDrareNoSettings();
        }

        public override Control CreateUserInterface(Settings settings, object parameter = null)
        {
            // A settings object of another type becomes null here and is passed on as null. A
            // parameter that is not a string counts as empty.
            var dsSettings = settings as DataSourceDrareNoSettings;
            var p = parameter as string ?? String.Empty;
            if (String.IsNullOrEmpty(p))
                return new SettingsMFilesDataSource((settings as DataSourceDrareNoSettings));
            // Names must match whole, ignoring case: "folderselection" opens FolderSelection, and
            // "FolderSelection2" opens FolderSelection2, not FolderSelection.
            if (String.Equals(p, "DataSourceSelection", StringComparison.InvariantCultureIgnoreCase))
                return new DataSourceSelection(dsSettings);
            if (String.Equals(p, "ConnectToMFiles", StringComparison.InvariantCultureIgnoreCase))
                return new ConnectToMFiles(dsSettings);
            if (String.Equals(p, "DatabaseSelection", StringComparison.InvariantCultureIgnoreCase))
                return new DatabaseSelection(dsSettings);
            if (String.Equals(p, "FolderSelection", StringComparison.InvariantCultureIgnoreCase))
                return new FolderSelection(dsSettings);
            if (String.Equals(p, "FolderSelection2", StringComparison.InvariantCultureIgnoreCase))
                return new FolderSelection2(dsSettings);
            if (String.Equals(p, "ObjectTypeSelection", StringComparison.InvariantCultureIgnoreCase))
                return new ObjectTypeSelection(dsSettings, true);
            if (String.Equals(p, "ObjectClassSelection", StringComparison.InvariantCultureIgnoreCase))
                return new ObjectClassSelection(dsSettings);
            // Any name not listed above falls back to the connector control.
            return new ConnectorDrareNoControl(dsSettings);
        }
    }
}
