/*
 * Fills an about panel from SystemVariables. The constructor sets the application name, picks an
 * icon and shows or hides label sections. Version and IdrsVersion are read-only properties that
 * the XAML binds to.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Controls;
using System.Windows.Media;
using IPSxCore;

namespace RenvaVel
{
    /// <summary>
    /// Interaction logic for AboutControl.xaml
    /// </summary>
    public partial class AboutControl : UserControl
    {
        public AboutControl()
        {
            // Set before InitializeComponent so that bindings created while the XAML loads already
            // resolve against this control.
            DataContext = this;
            InitializeComponent();

            ctlAppName.Text=  SystemVariables.ApplicationName;
            // The custom icon is used for IRISmart and for two spellings of one application name
            // that differ only in case. TryFindResource gives null for a missing key, so a missing
            // resource leaves the icon empty instead of throwing.
            if (SystemVariables.IRISmart() || SystemVariables.ApplicationName== "IRISPowerscan for Xtract" || SystemVariables.ApplicationName == "IRISPowerscan for xTract") 
                ctlAppIcon.Source = TryFindResource("CustomIcon48") as ImageSource;
            else
                ctlAppIcon.Source = TryFindResource(SystemVariables.Icon) as ImageSource;

            if (SystemVariables.IRISmart())
                lblAboutBarcode.Visibility = System.Windows.Visibility.Collapsed;
            else
                lblAboutBarcode.Visibility = System.Windows.Visibility.Visible;
            if (SystemVariables.AssemblyName =="IPSxForXtract")
            {
                lblAboutFormat.Visibility = System.Windows.Visibility.Collapsed;
                lblAboutExport.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                lblAboutFormat.Visibility = System.Windows.Visibility.Visible;
                lblAboutExport.Visibility = System.Windows.Visibility.Visible;
            }
        }

        public string Version
        {
            get { return SystemVariables.ApplicationVersion.ToString(); }
        }

        /// <summary>
        /// Reads the product version of the DLL in the application's base directory and turns
        /// commas into dots, so "16,0,1" becomes "16.0.1". If the file is absent it returns
        /// "Unknown". The file is read again on every get of IdrsVersion.
        /// </summary>
        private string _idrsVersion()
        {
            var path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "idrsnetframework16.dll");
            if (File.Exists(path))
                return System.Diagnostics.FileVersionInfo.GetVersionInfo(path).ProductVersion.Replace(',', '.') ?? "";
            else
                return "Unknown";
        }

        public string IdrsVersion
        {
            get
            {
                return _idrsVersion();
            }

        }
    }
}
