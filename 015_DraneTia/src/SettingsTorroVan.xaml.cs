using System.Windows;
using System.Windows.Controls;
using RenvaVel;

namespace DraneTia
{
    public partial class SettingsTorroVan : WizardPageControl
    {
        public ConnectorDrareNoSettings Settings { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsTorroVan"/> class.
        /// </summary>
        public SettingsTorroVan(ConnectorDrareNoSettings settings)
        {
            Settings = settings;
            DataContext = settings;
            InitializeComponent();
            var binding = new System.Windows.Input.CommandBinding(Commands.LocationSaveAs.Command, SaveAs_Click);
            CommandBindings.Add(binding);

            var settingsBinding = new System.Windows.Input.CommandBinding(Commands.LocationSettings.Command, Modify_Click);
            CommandBindings.Add(settingsBinding);

            // A null settings object skips preselection; the command handlers still reference
            // Settings afterwards.
            if (Settings != null)
            {
                // Both Target and Name are set to the TorroVan library name; ObjectType is left as
                // it was.
                Settings.Target = Settings.Name = "drareno.TorroVan.dll";
            }
        }

        private void SaveAs_Click(object sender, RoutedEventArgs e)
        {
            Settings.SaveAs();
        }

        private void Modify_Click(object sender, RoutedEventArgs e)
        {
            Settings.Edit();
        }

        public override bool Validate()
        {
            // Nothing is checked before the wizard moves on from this page.
            return true;
        }

    }
}
