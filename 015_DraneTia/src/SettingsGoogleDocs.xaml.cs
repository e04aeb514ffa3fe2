/*
 * Wizard page for Google Docs connector settings: it binds to the given settings, forwards the
 * save-as and location-settings commands to SaveAs and Edit, and presets the library name and
 * object type.
 */
using System.Windows;
using System.Windows.Controls;
using RenvaVel;

namespace DraneTia
{
    public partial class SettingsGoogleDocs : WizardPageControl
    {
        public ConnectorDrareNoSettings Settings { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsGoogleDocs"/> class.
        /// </summary>
        public SettingsGoogleDocs(ConnectorDrareNoSettings settings)
        {
            Settings = settings;
            // DataContext comes before InitializeComponent, so bindings declared in the markup
            // resolve against this object.
            DataContext = settings;
            InitializeComponent();
            var binding = new System.Windows.Input.CommandBinding(Commands.LocationSaveAs.Command, SaveAs_Click);
            CommandBindings.Add(binding);

            var settingsBinding = new System.Windows.Input.CommandBinding(Commands.LocationSettings.Command, Modify_Click);
            CommandBindings.Add(settingsBinding);

            if (Settings != null)
            {
                Settings.Target = Settings.Name = "drareno.googledocs.dll";
                // Unlike the FTP, FileNet, MFiles and SharePoint pages, this one also overwrites
                // ObjectType, built from the string Document for both arguments, each time the
                // page is constructed.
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

        public override bool Validate()
        {
            return true;
        }

    }
}
