/*
 * Wizard page that edits one connector settings object: it binds the page to it, routes the
 * save-as and location-settings commands to its SaveAs and Edit, and names it after the FTP
 * library.
 */
using System.Windows;
using System.Windows.Controls;
using RenvaVel;

namespace DraneTia
{
    public partial class SettingsFTP : WizardPageControl
    {
        public ConnectorDrareNoSettings Settings { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsFTP"/> class.
        /// </summary>
        public SettingsFTP(ConnectorDrareNoSettings settings)
        {
            Settings = settings;
            // Set before InitializeComponent so the markup's bindings resolve against the settings
            // from the start.
            DataContext = settings;
            InitializeComponent();
            var binding = new System.Windows.Input.CommandBinding(Commands.LocationSaveAs.Command, SaveAs_Click);
            CommandBindings.Add(binding);

            var settingsBinding = new System.Windows.Input.CommandBinding(Commands.LocationSettings.Command, Modify_Click);
            CommandBindings.Add(settingsBinding);

            if (Settings != null)
            {
                // Chained assignment: Name gets the string first, then Target gets the same value.
                Settings.Target = Settings.Name = "drareno.FTP.dll";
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

        /// <summary>
        /// Always true; no field is checked.
        /// </summary>
        public override bool Validate()
        {
            return true;
        }

    }
}
