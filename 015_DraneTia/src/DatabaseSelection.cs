/*
 * Wizard page for choosing the database of a ConnectorDrareNoSettings; its description says
 * library, vault or database depending on Settings.Target. Load fetches the list through
 * GetDatabasesFromAsync and defaults to the first entry. Save loads index fields for the other
 * targets. On SharePoint365, a change of database clears the stored folder.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using RenvaVel;
using DrareNo;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
    public partial class DatabaseSelection : WizardPageControl
    {
        public ConnectorDrareNoSettings Settings { get; set; }

        public override string GetDescription()
        {
            var target = Settings.Target.ToLower();

            // The checks run in order, so a target that matches AnySharePoint gets the library
            // text before the Mfiles test.
            if (TargetsEx.Is(Settings.Target, Targets.AnySharePoint))
                return Babl.GetString("SelectLibrary");

            if (TargetsEx.Is(Settings.Target, Targets.Mfiles))
                return Babl.GetString("SelectVault");

            return Babl.GetString("SelectDatabase");
        }

        public DatabaseSelection(ConnectorDrareNoSettings settings)
        {
            Settings = settings;
            DataContext = this;
            InitializeComponent();
        }

        public override bool Load(Dispatcher dispatcher, out string error)
        {
            error = null;

            var success = Settings.GetDatabasesFromAsync(dispatcher);

            // This default is applied whether or not the fetch succeeded, as long as some
            // databases are listed.
            if (Settings.Database == null && Settings.Databases.Count > 0)
                Settings.Database = Settings.Databases[0];

            return success;
        }

        public override bool Save(Dispatcher dispatcher, out string error)
        {
            error = null;

            // Only targets other than Mfiles and the SharePoint kinds load index fields, here with
            // an empty argument.
            if(!TargetsEx.IsIn(Settings.Target, Targets.Mfiles, Targets.AnySharePoint))
                Settings.GetIndexFields("");

            return true;
        }

        public override bool IsValid()
        {
            return Settings?.Database != null;
        }

        public override bool Validate()
        {
            return Settings?.Database != null;
        }
        private void CtlDatabases_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // on SP365 root node is different between each database
            if(TargetsEx.Is(Settings.Target, Targets.SharePoint365))
            {
                Database newDatabase = ctlDatabases.SelectedItem as Database;

                // Folder and FolderId are cleared only when the new item's Id differs from
                // Settings.Database; picking the same database again keeps them.
                if (newDatabase != null && !newDatabase.Id.Equals(Settings.Database.Id))
                {
                    Settings.Folder = string.Empty;
                    Settings.FolderId = string.Empty;
                }
            }
        }
    }
}
