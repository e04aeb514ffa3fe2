/*
 * Wizard page for MFiles connector settings: it binds to the settings object it is given, routes
 * its two location commands to SaveAs and Edit, and sets the library name.
 */
using System.Windows;
using System.Windows.Controls;
using RenvaVel;

namespace DraneTia
{
    public partial class SettingsMFiles : WizardPageControl
    {
        public ConnectorDrareNoSettings Settings { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsMFiles"/> class.
        /// </summary>
        public SettingsMFiles(ConnectorDrareNoSettings settings)
        {
            Settings = settings;
            // Set before InitializeComponent so markup bindings target the settings object at
            // once.
            DataContext = settings;
            InitializeComponent();
            var binding = new System.Windows.Input.CommandBinding(Commands.LocationSaveAs.Command, SaveAs_Click);
            CommandBindings.Add(binding);

            var settingsBinding = new System.Windows.Input.CommandBinding(Commands.LocationSettings.Command, Modify_Click);
            CommandBindings.Add(settingsBinding);

            if (Settings != null)
            {
                // Only Name and Target are set here; ObjectType keeps whatever value the caller
                // supplied.
                Settings.Target = Settings.Name = "drareno.MFiles.dll";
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
        /// Returns true unconditionally; nothing on the page is validated.
        /// </summary>
        public override bool Validate()
        {
            return true;
        }

    }
}
