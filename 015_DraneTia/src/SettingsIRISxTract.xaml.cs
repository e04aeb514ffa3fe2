/*
 * Wizard page for IRIS xTract connector settings: the given settings object becomes the page's
 * DataContext, the save-as and location-settings commands call its SaveAs and Edit, and the
 * library name and object type are preset.
 */
using System.Windows;
using System.Windows.Controls;
using RenvaVel;

namespace DraneTia
{
    public partial class SettingsIRISxTract : WizardPageControl
    {
        public ConnectorDrareNoSettings Settings { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsIRISxTract"/> class.
        /// </summary>
        public SettingsIRISxTract(ConnectorDrareNoSettings settings)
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
                Settings.Target = Settings.Name = "drareno.IRISxTract.dll";
                // Any ObjectType already present on the settings is replaced each time the page is
                // built.
                Settings.ObjectType = new ObjectType("Document", "Document");
            }
        }

        private void SaveAs_Click(object sender, RoutedEventArgs e)
        {
            Settings.SaveAs();
        }

        private void Modify_Click(object sender, RoutedEventArgs e)
        {
            // Edit is invoked on the stored Settings reference, the same object the page is bound
            // to.
            Settings.Edit();
        }

        public override bool Validate()
        {
            return true;
        }

    }
}
