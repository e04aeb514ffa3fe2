/*
 * Settings page for the LanvaLio connector that routes the save-as and settings commands to
 * Settings.SaveAs and Settings.Edit, sets both Target and Name to the library name, and never
 * blocks the wizard because Validate returns true.
 */
using System.Windows;
using System.Windows.Input;
using RenvaVel;
using static RenvaVel.Commands;

namespace DraneTia
{
    public partial class SettingsLanvaLio : WizardPageControl
    {
        public ConnectorDrareNoSettings Settings { get; set; }

        public SettingsLanvaLio(ConnectorDrareNoSettings settings)
        {
            Settings = settings;
            // The binding source here is the settings object, not the page.
            DataContext = settings;
            InitializeComponent();
            CommandBindings.Add(new CommandBinding(LocationSaveAs.Command, SaveAs_Click));
            CommandBindings.Add(new CommandBinding(LocationSettings.Command, Modify_Click));
            if (Settings != null) Settings.Target = Settings.Name = "drareno.LanvaLio.dll";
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
