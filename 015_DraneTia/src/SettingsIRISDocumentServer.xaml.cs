/*
 * Wizard page for IRIS Document Server connector settings, bound to the settings object it
 * receives; its commands call SaveAs and Edit on that object, and construction presets the library
 * name and object type.
 */
using System.Windows;
using System.Windows.Controls;
using RenvaVel;

namespace DraneTia
{
    public partial class SettingsIRISDocumentServer : WizardPageControl
    {
        public ConnectorDrareNoSettings Settings { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsIRISDocumentServer"/> class.
        /// </summary>
        public SettingsIRISDocumentServer(ConnectorDrareNoSettings settings)
        {
            Settings = settings;
            DataContext = settings;
            InitializeComponent();
            var binding = new System.Windows.Input.CommandBinding(Commands.LocationSaveAs.Command, SaveAs_Click);
            CommandBindings.Add(binding);

            var settingsBinding = new System.Windows.Input.CommandBinding(Commands.LocationSettings.Command, Modify_Click);
            CommandBindings.Add(settingsBinding);

            if (Settings != null)
            {
                // Runs only for a non-null settings object; Name takes the string first and Target
                // copies it.
                Settings.Target = Settings.Name = "drareno.IRISDocumentServer.dll";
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
        /// Validate always passes, so this page puts no check on the values entered.
        /// </summary>
        public override bool Validate()
        {
            return true;
        }

    }
}
