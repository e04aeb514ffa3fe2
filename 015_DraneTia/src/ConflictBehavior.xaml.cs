/*
 * Wizard page where the user picks how conflicting items are handled, kept as the Overwrite value
 * of a shared ConnectorDrareNoSettings. Load runs Initialize on the control's UI thread, which
 * connects the settings when needed and checks the radio button matching the stored value.
 * OnUpdate and Next write the checked button back into the settings. The other overrides only gate
 * progress on settings being present and, for CanNext, on a non-cloud target.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using RenvaVel;

namespace DraneTia
{
    public partial class ConflictBehavior : WizardPageControl
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used; CanNext, Next, CanFinish and
        /// IsValid check for that and return false.
        /// </summary>
        private readonly ConnectorDrareNoSettings _settings;

        public override string GetDescription()
        {
            return "Select a conflict behavior";
        }

        public ConflictBehavior()
        {
            // Set before InitializeComponent so bindings in the markup resolve against this page
            // as they are created.
            DataContext = this;

            InitializeComponent();
        }

        public ConflictBehavior(ConnectorDrareNoSettings settings)
            : this()
        {
            _settings = settings;
        }

        public void Initialize(DrareNo.Api.Config config)
        {
            if (!_settings.Connected)
            {
                _settings.Connect();
            }

            if (config == null)
            {
                config = _settings.Config;
            }

            // Connect may not succeed, so the radio buttons are left untouched unless the settings
            // report a live connection.
            if (!_settings.Connected)
            {
                return;
            }

            // An Overwrite value outside these four cases leaves every button as it was.
            switch (_settings.Overwrite)
            {
                case ConnectorDrareNoSettings.OverwriteOptions.Never: Never.IsChecked = true; break;
                case ConnectorDrareNoSettings.OverwriteOptions.Ignore: Ignore.IsChecked = true; break;
                case ConnectorDrareNoSettings.OverwriteOptions.Rename: Rename.IsChecked = true; break;
                case ConnectorDrareNoSettings.OverwriteOptions.Update: Update.IsChecked = true; break;
            }

            // For FTP targets, Update can only be chosen when Protocol is exactly "2"; any other
            // protocol string disables it.
            if (TargetsEx.Is(_settings.Target, Targets.Ftp))
            {
                Update.IsEnabled = (_settings.Protocol == "2");
            }
        }

        public override bool Load(Dispatcher dispatcher, out string error)
        {
            error = null;

            // Initialize touches controls, so a call from another thread is marshalled
            // synchronously onto the page's dispatcher; both paths report success with no error.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(() => { Initialize(_settings.Config); }); return true;
            }

            Initialize(_settings.Config);
            return true;
        }

        public override bool CanNext()
        {
            if (_settings == null)
            {
                return false;
            }

            // Cloud targets block moving forward from this page even when settings exist.
            if (TargetsEx.Is(_settings.Target, Targets.AnyCloud))
            {
                return false;
            }

            return true;
        }

        public override bool Next()
        {
            if (_settings == null)
            {
                return false;
            }

            // Buttons are tested in the order Never, Ignore, Rename, Update and the first checked
            // one wins; if none is checked Overwrite keeps its previous value.
            if (Never.IsChecked != null && Never.IsChecked.Value)
            {
                _settings.Overwrite = ConnectorDrareNoSettings.OverwriteOptions.Never;
            }
            else if (Ignore.IsChecked != null && Ignore.IsChecked.Value)
            {
                _settings.Overwrite = ConnectorDrareNoSettings.OverwriteOptions.Ignore;
            }
            else if (Rename.IsChecked != null && Rename.IsChecked.Value)
            {
                _settings.Overwrite = ConnectorDrareNoSettings.OverwriteOptions.Rename;
            }
            else if (Update.IsChecked != null && Update.IsChecked.Value)
            {
                _settings.Overwrite = ConnectorDrareNoSettings.OverwriteOptions.Update;
            }

            return base.Next();
        }

        public override bool CanFinish()
        {
            if (_settings == null)
            {
                return false;
            }

            return true;
        }

        public override bool IsValid()
        {
            if (_settings == null)
            {
                return false;
            }

            return true;
        }

        public override bool Validate()
        {
            var settings = _settings;

            return true;
        }

        public override void BeginEdit()
        {
        }

        public override void EndEdit()
        {
            Validate();
        }

        public override void CancelEdit()
        {
        }

        /// <summary>
        /// Applies the same mapping as Next at the moment the handler fires, so the settings follow
        /// the selection before the wizard advances.
        /// </summary>
        private void OnUpdate(object sender, RoutedEventArgs e)
        {
            if (Never.IsChecked != null && Never.IsChecked.Value)
            {
                _settings.Overwrite = ConnectorDrareNoSettings.OverwriteOptions.Never;
            }
            else if (Ignore.IsChecked != null && Ignore.IsChecked.Value)
            {
                _settings.Overwrite = ConnectorDrareNoSettings.OverwriteOptions.Ignore;
            }
            else if (Rename.IsChecked != null && Rename.IsChecked.Value)
            {
                _settings.Overwrite = ConnectorDrareNoSettings.OverwriteOptions.Rename;
            }
            else if (Update.IsChecked != null && Update.IsChecked.Value)
            {
                _settings.Overwrite = ConnectorDrareNoSettings.OverwriteOptions.Update;
            }
        }
    }
}
