/*
 * Shows a wizard page that fixes the connector's library to the client library and pre-fills
 * server and tenant fields from the client's registry settings. The constructor binds the page to
 * the settings object and wires the save-as and settings commands to its SaveAs and Edit methods.
 * It then reads the registry and shows each field only when a value was found. Validate never
 * blocks the wizard.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RenvaVel;
using Microsoft.Win32;

namespace DraneTia
{
    public partial class SettingsTherefore : RenvaVel.WizardPageControl
    {
        public ConnectorDrareNoSettings Settings { get; set; }

        public SettingsTherefore(ConnectorDrareNoSettings settings)
        {
            Settings = settings;
            // DataContext is set before InitializeComponent so the XAML bindings resolve against
            // the settings object when they are first created.
            DataContext = settings;
            InitializeComponent();
            CommandBindings.Add(new CommandBinding(Commands.LocationSaveAs.Command, SaveAs_Click));
            CommandBindings.Add(new CommandBinding(Commands.LocationSettings.Command, Modify_Click));
            if (Settings != null)
            {
                // Target and Name both receive the same library file name. A null settings object
                // skips this step.
                Settings.Target = Settings.Name = "drareno.therefore.dll";
            }
            string server = "";
            string tenant = "";
            try
            {
                // OpenSubKey returns null when the key is missing. The HKLM fallback
                // below is tried only when the HKCU call returns null.
                var key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Therefore\Client");
                if (key == null)
                    key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Therefore\Client");
                if (key != null)
                {
                    var xmlsetting = key.GetValue("XMLEnabled");
                    if (xmlsetting != null)
                    {
                        // Tenant and XMLServer are read only when XMLEnabled is a positive number
                        // and both values exist. The (int) cast throws for a non-integer value;
                        // the empty catch absorbs it, and whatever was read up to that point is
                        // kept.
                        if (key.GetValue("Tenant") != null && key.GetValue("XMLServer") != null && (int) xmlsetting > 0)
                        {
                            tenant = key.GetValue("Tenant") as string;
                            server = key.GetValue("XMLServer") as string;
                        }
                    }
                    // A positive DCOMEnabled with a DCOMServer value replaces the XML server but
                    // keeps the tenant. For example, XMLEnabled=1, XMLServer "x", Tenant "t",
                    // DCOMEnabled=1 and DCOMServer "d" end with server "d" and tenant "t".
                    xmlsetting = key.GetValue("DCOMEnabled");
                    if (xmlsetting != null)
                    {
                        if (key.GetValue("DCOMServer") != null && (int) xmlsetting > 0)
                        {
                            server = key.GetValue("DCOMServer") as string;
                        }
                    }
                    key.Close();
                }
            }
            catch
            {
                // Nothing to do here!
            }

            if (!string.IsNullOrEmpty(server))
            {
                txtServer.Text = server;
            }
            // The label and the text box are collapsed together, so an empty server hides both.
            lblServer.Visibility = string.IsNullOrEmpty(server) ? Visibility.Collapsed : Visibility.Visible;
            txtServer.Visibility = string.IsNullOrEmpty(server) ? Visibility.Collapsed : Visibility.Visible;
            if (!string.IsNullOrEmpty(tenant))
            {
                txtTenant.Text = tenant;
            }
            lblTenant.Visibility = string.IsNullOrEmpty(tenant) ? Visibility.Collapsed : Visibility.Visible;
            txtTenant.Visibility = string.IsNullOrEmpty(tenant) ? Visibility.Collapsed : Visibility.Visible;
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
