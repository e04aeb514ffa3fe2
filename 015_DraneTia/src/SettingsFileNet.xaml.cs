/*
 * Wizard page for FileNet connector settings; the constructor ties the page, its two location
 * commands and the library name to the settings object passed in.
 */
using System.Windows;
using System.Windows.Controls;
using RenvaVel;

namespace DraneTia
{
    public partial class SettingsFileNet : WizardPageControl
    {
        public ConnectorDrareNoSettings Settings { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsFileNet"/> class.
        /// </summary>
        public SettingsFileNet(ConnectorDrareNoSettings settings)
        {
            Settings = settings;
            DataContext = settings;
            InitializeComponent();
            // The command bindings belong to this page, so SaveAs_Click and Modify_Click run only
            // when the command is raised within its element tree.
            var binding = new System.Windows.Input.CommandBinding(Commands.LocationSaveAs.Command, SaveAs_Click);
            CommandBindings.Add(binding);

            var settingsBinding = new System.Windows.Input.CommandBinding(Commands.LocationSettings.Command, Modify_Click);
            CommandBindings.Add(settingsBinding);

            if (Settings != null)
            {
                // Skipped when settings is null; otherwise Name and Target both become the FileNet
                // library name.
                Settings.Target = Settings.Name = "drareno.FileNet.dll";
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
