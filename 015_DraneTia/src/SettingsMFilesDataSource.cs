/*
 * Settings page for the data-source plugin that binds to DataSourceDrareNoSettings, opens
 * Settings.Edit for the settings command, sets Target to its library name and always validates.
 */
using System.Windows;
using System.Windows.Input;
using IPSxCore;
using RenvaVel;

namespace DraneTia
{
    public partial class SettingsMFilesDataSource : WizardPageControl
    {
        public DataSourceDrareNoSettings Settings { get; set; }

        public SettingsMFilesDataSource(DataSourceDrareNoSettings settings)
        {
            Settings = settings;
            DataContext = settings;
            InitializeComponent();
            CommandBindings.Add(new CommandBinding(Commands.LocationSettings.Command, Modify_Click));
            if (Settings != null) Settings.Target = "drareno.MFiles.dll";
        }

        private void Modify_Click(object sender, RoutedEventArgs e)
        {
            Settings.Edit();
        }

        public override bool Validate()
        {
            return true;
        }

        public override void EndEdit()
        {
            // When the edit ends, the core data context is refreshed; if Core.Context is null,
            // nothing happens.
            Core.Context?.UpdateDataContext();
        }
    }
}
