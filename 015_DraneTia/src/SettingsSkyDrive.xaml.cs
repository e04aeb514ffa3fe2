/*
 * Wizard page for SkyDrive connector settings: the page binds to the settings object it receives,
 * passes the save-as and location-settings commands to its SaveAs and Edit, and presets the
 * library name and object type.
 */
using System.Windows;
using System.Windows.Controls;
using RenvaVel;

namespace DraneTia
{
    public partial class SettingsSkyDrive : WizardPageControl
    {
        public ConnectorDrareNoSettings Settings { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsSkyDrive"/> class.
        /// </summary>
        public SettingsSkyDrive(ConnectorDrareNoSettings settings)
        {
            Settings = settings;
            // The DataContext is set ahead of InitializeComponent so markup bindings target the
            // settings object at once.
            DataContext = settings;
            InitializeComponent();
            var binding = new System.Windows.Input.CommandBinding(Commands.LocationSaveAs.Command, SaveAs_Click);
            CommandBindings.Add(binding);

            var settingsBinding = new System.Windows.Input.CommandBinding(Commands.LocationSettings.Command, Modify_Click);
            CommandBindings.Add(settingsBinding);

            if (Settings != null)
            {
                Settings.Target = Settings.Name = "drareno.skydrive.dll";
                // Replaces ObjectType with a new instance on every construction of the page.
                Settings.ObjectType = new ObjectType("Document", "Document");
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
        /// Always true, so the page never reports invalid input.
        /// </summary>
        public override bool Validate()
        {
            return true;
        }

    }
}
