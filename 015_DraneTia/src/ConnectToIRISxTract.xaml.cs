/*
 * Last wizard page for a folder-based connection. A browse control shares this page's Settings
 * object, and the page can only finish, never move forward. Save connects and turns the last
 * sync-level error that is not a warning into the page error. Validate fixes the object type to
 * Document.
 */
using System.Windows;
using RenvaVel;
using DrareNo;

namespace DraneTia
{
    /// <summary>
    /// Interaction logic for ConnectToIRISxTract.xaml
    /// </summary>
    public partial class ConnectToIRISxTract : WizardPageControl
    {
        public ConnectorDrareNoSettings Settings { get; set; }

        public override string GetDescription()
        {
            return WPFLocalizeExtension.Engine.Babl.GetString("WizardSelectFolderTitle");
        }

        public ConnectToIRISxTract(ConnectorDrareNoSettings settings)
        {
            Settings = settings;

            DataContext = this;
            InitializeComponent();
            // The browse control gets the same Settings instance, so its choices land in the
            // object this page connects with.
            ctlBrowse.Settings = settings;
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            ctlBrowse.SetFocus();
        }

        public override bool Save(System.Windows.Threading.Dispatcher dispatcher, out string error)
        {
            error = null;

            Settings.Connect();
            ErrorMessage lastError = Settings.Config.GetLastError();
            if (lastError.Code != ErrorCode.ectWarning && lastError.Level == ErrorLevel.elSyncAll)
            {
                error = Settings.GetErrorMessage(lastError);
            }

            return Settings.Connected;
        }

        public override bool Validate()
        {
            Settings.ObjectType = new ObjectType("Document", "Document");
            return true;
        }

        /// <summary>
        /// Returning false makes this the final page; CanFinish instead depends on whether the
        /// browse control is valid.
        /// </summary>
        public override bool CanNext()
        {
            return false;
        }

        public override bool CanFinish()
        {
            return IsValid();
        }

        public override bool IsValid()
        {
            // Checks for null because ctlBrowse is only assigned by InitializeComponent.
            return ctlBrowse != null && ctlBrowse.IsValid();
        }
    }
}
