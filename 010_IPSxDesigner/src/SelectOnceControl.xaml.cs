/*
 * Offers a fixed list of six output connectors and records the user's pick in the wizard summary.
 * The constructor registers the "selectonceconnector" summary entry, assigns each connector an
 * icon name by matching its display name, and then loads the XAML. Next clears that entry and
 * refills it with the selected connector's Id followed by its display name. The summary page reads
 * those values back under the same key.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;

using RenvaVel;

using IPSxCore;

using CyvaTixApi;

using WPFLocalizeExtension.Engine;

namespace IPSxDesigner
{
    /// <summary>
    ///     Interaction logic for SelectOnceControl.xaml
    /// </summary>
    public partial class SelectOnceControl : WizardPageControl
    {
        private readonly WizardControl _wizard;

        /// <summary>
        /// All six entries share the same first constructor argument, and each carries a lower-case
        /// Id that Next stores in the summary.
        /// </summary>
        public ObservableCollection<OutputDestination> Connectors { get; } = new ObservableCollection<OutputDestination>
        {
            new OutputDestination("ConnectorDrareNo", "CMIS") { Id = "cmis" },
            new OutputDestination("ConnectorDrareNo", "FTP") { Id = "ftp" },
            new OutputDestination("ConnectorDrareNo", "ODBC") { Id = "odbc" },
            new OutputDestination("ConnectorDrareNo", "SharePoint") { Id = "sharepoint" },
            new OutputDestination("ConnectorDrareNo", "Therefore") { Id = "therefore" },
            new OutputDestination("ConnectorDrareNo", "Toolbox") { Id = "toolbox" }
        };

        public SelectOnceControl(WizardControl wizard)
        {
            _wizard = wizard;

            // The summary entry is created up front with a localized caption, so later pages can
            // find it by this key before anything is selected.
            wizard.Summary.Add(new WizardControlSummaryItem("selectonceconnector", Babl.GetString("WizardSelectOnce")));

            // Matching ignores case and compares the whole name, so FTP and FTPS never collide.
            // For the six listed entries, the results are CMIS to IRIS, FTP to FTP, ODBC and
            // Toolbox to Cloud, and SharePoint and Therefore to their own names. The loop runs
            // only here, so connectors added to the collection later get no icon.
            foreach (OutputDestination outputConnector in Connectors)
            {
                if (outputConnector.DisplayName.Equals("Box", StringComparison.InvariantCultureIgnoreCase)) {
                    outputConnector.Settings.IconString = "Box";
                }
                else if (outputConnector.DisplayName.Equals("Dropbox", StringComparison.InvariantCultureIgnoreCase)) {
                    outputConnector.Settings.IconString = "Dropbox";
                }
                else if (outputConnector.DisplayName.Equals("Evernote", StringComparison.InvariantCultureIgnoreCase)) {
                    outputConnector.Settings.IconString = "Evernote";
                }
                else if (outputConnector.DisplayName.Equals("Google Drive", StringComparison.InvariantCultureIgnoreCase)) {
                    outputConnector.Settings.IconString = "Google";
                }
                else if (outputConnector.DisplayName.Equals("OneDrive", StringComparison.InvariantCultureIgnoreCase)) {
                    outputConnector.Settings.IconString = "OneDrive";
                }
                else if (outputConnector.DisplayName.Equals("FileNet", StringComparison.InvariantCultureIgnoreCase)) {
                    outputConnector.Settings.IconString = "FiletNet";
                }
                else if (outputConnector.DisplayName.Equals("CMIS", StringComparison.InvariantCultureIgnoreCase)) {
                    outputConnector.Settings.IconString = "IRIS";
                }
                else if (outputConnector.DisplayName.Equals("FTP", StringComparison.InvariantCultureIgnoreCase)) {
                    outputConnector.Settings.IconString = "FTP";
                }
                else if (outputConnector.DisplayName.Equals("FTPS", StringComparison.InvariantCultureIgnoreCase)) {
                    outputConnector.Settings.IconString = "SFTP";
                }
                else if (outputConnector.DisplayName.Equals("SFTP", StringComparison.InvariantCultureIgnoreCase)) {
                    outputConnector.Settings.IconString = "SFTP";
                }
                else if (outputConnector.DisplayName.Equals("TorroVan", StringComparison.InvariantCultureIgnoreCase)) {
                    outputConnector.Settings.IconString = "IRIS";
                }
                else if (outputConnector.DisplayName.Equals("LanvaLio", StringComparison.InvariantCultureIgnoreCase)) {
                    outputConnector.Settings.IconString = "IRIS";
                }
                else if (outputConnector.DisplayName.Equals("IRISXtract", StringComparison.InvariantCultureIgnoreCase)) {
                    outputConnector.Settings.IconString = "IRIS";
                }
                else if (outputConnector.DisplayName.Equals("SharePoint", StringComparison.InvariantCultureIgnoreCase)) {
                    outputConnector.Settings.IconString = "SharePoint";
                }
                else if (outputConnector.DisplayName.Equals("Therefore", StringComparison.InvariantCultureIgnoreCase)) {
                    outputConnector.Settings.IconString = "Therefore";
                }
                else if (outputConnector.DisplayName.Equals("Toolbox", StringComparison.InvariantCultureIgnoreCase)) {
                    outputConnector.Settings.IconString = "Cloud";
                }
                else if (outputConnector.DisplayName.Equals("ODBC", StringComparison.InvariantCultureIgnoreCase)) {
                    outputConnector.Settings.IconString = "Cloud";
                }
            }

            // DataContext is set before InitializeComponent so the Connectors binding resolves as
            // the page loads.
            DataContext = this;
            InitializeComponent();
        }

        /// <summary>
        /// A double-click on an item moves the wizard forward just as the Next button does.
        /// </summary>
        private void listViewItem_MouseDoubleClick(object sender, RoutedEventArgs e)
        {
            if (_wizard != null)
            {
                _wizard.OnNext();
            }
        }

        /// <summary>
        /// With no selection, nothing is recorded and Next still returns true.
        /// </summary>
        public override bool Next()
        {
            if (lstConnectors.SelectedItem != null)
            {
                // The old values are cleared first, so going back and choosing again leaves
                // exactly two values instead of adding more each time.
                if (_wizard.FindSummaryItem("selectonceconnector") != null) {
                    _wizard.FindSummaryItem("selectonceconnector").Values.Clear();
                }

                var selected = lstConnectors.SelectedItem as OutputDestination;
                // The Id goes in first and the display name second, because the summary page shows
                // Values[1].
                _wizard.AddSummaryItem("selectonceconnector", selected?.Id);
                _wizard.AddSummaryItem("selectonceconnector", selected?.DisplayName);
            }

            return true;
        }

        public override bool IsValid()
        {
            return lstConnectors.SelectedItem != null;
        }

        /// <summary>
        /// Returns false so the wizard cannot be finished from this page.
        /// </summary>
        public override bool CanFinish()
        {
            return false;
        }

        /// <summary>
        /// Validate succeeds only when a connector is selected, which is the same test as IsValid.
        /// </summary>
        public override bool Validate()
        {
            return lstConnectors.SelectedItem != null;
        }
    }
}
