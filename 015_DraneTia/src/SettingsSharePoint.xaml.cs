/*
 * Wizard page for SharePoint connector settings: the settings object passed in is stored, made the
 * DataContext and targeted by the save-as and location-settings commands, and its library name is
 * preset.
 */
using System.Windows;
using System.Windows.Controls;
using RenvaVel;

namespace DraneTia
{
    public partial class SettingsSharePoint : WizardPageControl
    {
        public ConnectorDrareNoSettings Settings { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsSharePoint"/> class.
        /// </summary>
        public SettingsSharePoint(ConnectorDrareNoSettings settings)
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
                // A null settings object skips this; otherwise Name and Target end up with the
                // same library string, with Name assigned first.
                Settings.Target = Settings.Name = "drareno.sharepoint.dll";
            }
        }

        private void SaveAs_Click(object sender, RoutedEventArgs e)
        {
            // Uses Settings as it stands when the command fires, since the property has a public
            // setter.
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
