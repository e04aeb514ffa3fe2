/*
 * Wizard page for SharePoint 365 settings that, unlike the other pages, sets no library name;
 * instead it may connect using a stored token and, once authorized, fills in display text for the
 * user returned by the config.
 */
using System.Windows;
using System.Windows.Controls;
using RenvaVel;

namespace DraneTia
{
    public partial class SettingsSharePoint365 : WizardPageControl
    {
        public ConnectorDrareNoSettings Settings { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsSharePoint365"/> class.
        /// </summary>
        public SettingsSharePoint365(ConnectorDrareNoSettings settings)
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
                // Connect runs only when a token is present, and before Authorized is read.
                if (Settings.HasToken)
                {
                    Settings.Connect();
                }
                if (Settings.Authorized)
                {
                    var user = Settings.Config.GetUser();
                    // A null user gives an empty string; otherwise the text is the name followed
                    // by the id in parentheses, e.g. name ann and id 7 give "ann (7)".
                    Settings.User = user != null ? $"{user.UserName} ({user.Id})" : string.Empty;
                }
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
