/*
 * Describes a project server by name, host and port and checks whether it can be reached.
 * CheckAvailability sets Available to true only when a ping succeeds within three attempts and a
 * TCP connection to the port then opens; otherwise ConnectionError holds a localized message. Init
 * resolves the name through DNS and replaces the host with an IPv4 address. Host, Name and Port
 * raise PropertyChanged when changed through their setters.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace CyvaTixApi
{
    public class ManagedProjectServer : INotifyPropertyChanged 
    {
        private string _host;
        private string _name;
        /// <summary>
        /// The default port. DisplayName leaves the port out when it equals 8080.
        /// </summary>
        private int _port = 8080;

        public ManagedProjectServer(string host, string name)
        {
            ConnectionError = string.Empty;
            Available = false;
            _name = name;
            _host = host;
        }

        public ManagedProjectServer(string host, int port, string name)
        {
            ConnectionError = string.Empty;
            Available = false;
            _name = name;
            _host = host;
            _port = port;
        }

        /**
         * Resolve machine name to IP
         */
        private static IPHostEntry TryResolve(string nameOrHost)
        {
            // Any DNS failure is swallowed and turned into null, so callers treat null as "could
            // not resolve".
            IPHostEntry host = null;
            try
            {
                host = Dns.GetHostEntry(nameOrHost);
            }
            catch
            {
            }
            return host;
        }

        public bool Available { get; private set; }

        public string ConnectionError { get; private set; }

        public void CheckAvailability()
        {
            // Resetting first means a previous success does not survive a check that fails early.
            Available = false;
            ConnectionError = string.Empty;
            if (string.IsNullOrEmpty(_name))
            {
                ConnectionError = WPFLocalizeExtension.Engine.Babl.GetString("InvalidHostNameError");
                return;
            }
            if (string.IsNullOrEmpty(_host))
            {
                ConnectionError = WPFLocalizeExtension.Engine.Babl.GetString("InvalidHostNameError");
                return;
            }

            var ping = new Ping();

            int attemptMax = 3;
            // Each failed ping or exception uses up one attempt, and a success breaks out of the
            // loop with attempts left. For example, fail, fail, success leaves 1 and goes on to
            // the TCP test. Three failures leave 0, and the method returns with the last error
            // kept.
            while (attemptMax > 0)
            {
                try
                {
                    // Uses a 500 ms timeout per attempt.
                    PingReply reply = ping.Send(_host, 500);
                    if (reply != null && reply.Status == IPStatus.Success)
                        break;
                    ConnectionError = string.Format("{0} ({1})", WPFLocalizeExtension.Engine.Babl.GetString("ConnectionFail"), reply?.Status ?? IPStatus.Unknown);
                    attemptMax--;
                }
                catch (Exception e)
                {
                    ConnectionError = WPFLocalizeExtension.Engine.Babl.GetString("ConnectionFail") + " (" + e.Message + ")";
                    attemptMax--;
                }
            }

            if (attemptMax == 0)
                return;

            try
            {
                // Only tests that the port accepts a TCP connection. The socket is closed right
                // away and nothing is sent.
                var socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                socket.Connect(_host, _port);
                socket.Close();
            }
            catch (Exception e)
            {
                ConnectionError = WPFLocalizeExtension.Engine.Babl.GetString("ConnectionFail") + " (" + e.Message + ")";
                return;
            }
            Available = true;
       }

        private static bool AddressIsNumeric(string address)
        {
            string[] parts = address.Split('.');
            if (parts.Length < 4)
                return false;

            foreach (var part in parts)
            {
                byte b;
                if (!byte.TryParse(part, out b))
                    return false;
            }

            return true;
        }

        public void Init()
        {
            string customHostAddress = null;
            // Uses the host if one is set, otherwise the name. It is remembered only if it looks
            // like a dotted numeric address.
            var customHostOrName = string.IsNullOrEmpty(_host) ? _name : _host;
            if (AddressIsNumeric(customHostOrName))
                customHostAddress = customHostOrName;

            // The host is cleared before resolving, so it stays null when the name is blank or DNS
            // fails.
            _host = null;
            if (string.IsNullOrWhiteSpace(_name))
                return;
            var host = TryResolve(_name);
            if (host == null)
                return;
            // Takes the first IPv4 address that is not in the 169.254 link-local range. If the
            // resolved host name matches the current name exactly, that address is kept.
            foreach (var addr in host.AddressList)
            {
                var ip = addr.ToString();
                if (addr.AddressFamily == AddressFamily.InterNetwork && !ip.StartsWith("169.254."))
                {
                    _host = addr.ToString();
                    if (string.Equals(host.HostName, _name, StringComparison.Ordinal))
                        break;
                    _name = host.HostName;
                    if (customHostAddress != null &&
                        !string.Equals(customHostAddress, _host, StringComparison.InvariantCultureIgnoreCase))
                        _host = customHostAddress;
                    break;
                }
            }
        }

        public ManagedProjectServer(string nameOrHost, bool useSsl)
        {
            // Splits "name:port". For example, "srv:9000" gives name "srv" and port 9000, and
            // "srv:abc" keeps the default port (8443 with SSL, else 8080). Input with more than
            // one colon stays whole as the name. Host remains null until Init runs.
            ConnectionError = string.Empty;
            Available = false;
            _name = nameOrHost;
            _host = null;
            if (string.IsNullOrWhiteSpace(nameOrHost))
                return;
            var a = nameOrHost.Split(':');
            _port = useSsl ? 8443 : 8080;
            if (a.Length == 2)
            {
                _name = a[0];
                if (int.TryParse(a[1],  out int port))
                    _port = port;
            }
        }

        public int Port
        {
            get { return _port; }
            set
            {
                // The equality checks in these setters skip notifications when the value has not
                // changed.
                if (_port == value)
                    return;
                _port = value;
                OnPropertyChanged("Port");
            }
        }

        public string Host
        {
            get { return _host; }
            set
            {
                if (_host == value)
                    return;
                _host = value;
                OnPropertyChanged("Host");
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                if (_name == value)
                    return;
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        public bool IsLocal
        {
            get
            {
                // True only when Host parses as an IP address that is a loopback address. A name
                // such as "localhost" does not parse, so it returns false.
                if (!string.IsNullOrEmpty(Host))
                {
                    IPAddress.TryParse(Host, out var ip);
                    if (ip != null && IPAddress.IsLoopback(ip))
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// For example, name "srv" with port 8443 gives "srv:8443", and with port 8080 gives "srv".
        /// </summary>
        public string DisplayName => _port == 8080 ? _name : _name + ":" + _port;

        /// <summary>
        /// A shared instance with an empty host named "Local". CheckAvailability on it fails at the
        /// empty-host check.
        /// </summary>
        public static ManagedProjectServer LocalServer = new ManagedProjectServer("", "Local");

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
