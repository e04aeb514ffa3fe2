/*
 * Wizard page for a server connection with a choice of authentication method and network protocol.
 * Both choices are held as combo box indices. The authentication index is stored as Settings.Auth
 * as it is, while the protocol index is mapped to and from a protocol sequence string through the
 * constants below. The constructor loads both from Settings, the selection handlers track the
 * current indices, and Save writes them back, connects and reports the last sync-level error.
 * Settings.Initialized decides whether Save succeeds.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using RenvaVel;
using DrareNo;

namespace DraneTia
{
    /// <summary>
    /// Interaction logic for ConnectToMFiles.xaml
    /// </summary>
    public partial class ConnectToMFiles : WizardPageControl
    {
        /// <summary>
        /// The order of these constants matches the _protocols list built in the constructor, from
        /// TCP/IP at index 0 to gRPC Local at index 5. Both the constructor switch and the Save
        /// switch depend on that order.
        /// </summary>
        private const string PROTOCOL_TCPIP = "ncacn_ip_tcp"; // TCPIP
        private const string PROTOCOL_SPX = "ncacn_spx"; // SPX (Sequenced Packet Exchange)
        private const string PROTOCOL_LPC = "ncalrpc"; // LPC (Local Procedure Call)
        private const string PROTOCOL_HTTPS = "ncacn_http"; // HTTPS
        private const string PROTOCOL_GRPC = "grpc"; //  gRPC
        private const string PROTOCOL_GRPCLOCAL = "grpc-local"; //  gRPC local

        /// <summary>
        /// Index into ctlAuthentication, in list order: 0 CurrentWindowsUser, 1
        /// SpecificWindowsUser, 2 MFilesUser.
        /// </summary>
        private int _authentication;
        private int _protocol;
        private bool _chooseServer;

        public ConnectorDrareNoSettings Settings { get; set; }
        public override void SetFocus()
        {
            Server.Focus();
        }


        public string Password
        {
            get { return PasswordBox.Password; }
            set { PasswordBox.Password = value; }
        }

        // Index 2 of the protocol list is LPC, which needs no server.
        public bool ChooseServer 
        {
            // The getter derives its value from _protocol. Setting the property raises
            // PropertyChanged so that bindings read it again.
            get { return _protocol != 2; }
            set
            {
                _chooseServer = value;
                OnPropertyChanged("ChooseServer");
            }
        }

        private readonly List<string> _authentications = new List<string>();
        private readonly List<string> _protocols = new List<string>();

        public ConnectToMFiles(ConnectorDrareNoSettings settings)
        {
            Settings = settings;

            DataContext = this;

            InitializeComponent();
            if (Settings != null)
            {
                Password = Settings.Password;
            }

            if (Settings != null)
            {
                // Settings.Auth is used directly as a list index, so it must be 0 to 2 to select
                // one of the three entries.
                _authentication = Settings.Auth;
            }
            _authentications.Add(WPFLocalizeExtension.Engine.Babl.GetString("CurrentWindowsUser"));
            _authentications.Add(WPFLocalizeExtension.Engine.Babl.GetString("SpecificWindowsUser"));
            _authentications.Add(WPFLocalizeExtension.Engine.Babl.GetString("MFilesUser"));
            ctlAuthentication.ItemsSource = _authentications;
            ctlAuthentication.SelectedIndex = _authentication;

            _protocol = 0;
            if (Settings != null)
            {
                // A protocol string that matches none of the constants falls back to TCP/IP, index
                // 0.
                switch (Settings.Protocol)
                {
                    case PROTOCOL_TCPIP:
                        _protocol = 0;
                        break;
                    case PROTOCOL_SPX:
                        _protocol = 1;
                        break;
                    case PROTOCOL_LPC:
                        _protocol = 2;
                        break;
                    case PROTOCOL_HTTPS:
                        _protocol = 3;
                        break;
                    case PROTOCOL_GRPC:
                        _protocol = 4;
                        break;
                    case PROTOCOL_GRPCLOCAL:
                        _protocol = 5;
                        break;
                    default:
                        _protocol = 0;
                        break;
                }
            }

            // Example: a stored ncalrpc maps to index 2, so ChooseServer is false.
            ChooseServer = _protocol != 2;
            _protocols.Add("TCP/IP");
            _protocols.Add("SPX");
            _protocols.Add("LPC");
            _protocols.Add("HTTPS");
            _protocols.Add("gRPC");
            _protocols.Add("gRPC Local");
            ctlProtocol.ItemsSource = _protocols;
            ctlProtocol.SelectedIndex = _protocol;

            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Server.Focus();
            // Keyboard.Focus is called as well as Focus so that the server box gets keyboard focus
            // once the page is shown.
            System.Windows.Input.Keyboard.Focus(Server);
        }

        public override bool Save(System.Windows.Threading.Dispatcher dispatcher, out string error)
        {
            error = null;

            // Reverses the constructor's mapping. An index outside 0 to 5, such as -1 when nothing
            // is selected, leaves Settings.Protocol unchanged.
            switch (_protocol)
            {
                case 0:
                    Settings.Protocol = PROTOCOL_TCPIP;
                    break;
                case 1:
                    Settings.Protocol = PROTOCOL_SPX;
                    break;
                case 2:
                    Settings.Protocol = PROTOCOL_LPC;
                    break;
                case 3:
                    Settings.Protocol = PROTOCOL_HTTPS;
                    break;
                case 4:
                    Settings.Protocol = PROTOCOL_GRPC;
                    break;
                case 5:
                    Settings.Protocol = PROTOCOL_GRPCLOCAL;
                    break;
            }

            Settings.Auth = _authentication;
            Settings.Password = Password;
            // Success is judged by Settings.Initialized after connecting. A sync-level error that
            // is not a warning only supplies the message text.
            Settings.Connect();
            ErrorMessage lastError = Settings.Config.GetLastError();
            if (lastError.Code != ErrorCode.ectWarning && lastError.Level == ErrorLevel.elSyncAll)
            {
                error = Settings.GetErrorMessage(lastError);
            }

            return Settings.Initialized;
        }

        public override bool Validate()
        {
            Settings.Password = Password;
            return true;
        }

        private void cbxAuthentication_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _authentication = ctlAuthentication.SelectedIndex;
        }

        private void cbxProtocol_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _protocol = ctlProtocol.SelectedIndex;
            // Recomputed on every selection so the server field follows the chosen protocol.
            ChooseServer = _protocol != 2;
        }
    }
}
