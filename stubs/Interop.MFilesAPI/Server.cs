// Stand-in for the M-Files COM API (MFilesAPI interop): the server application. There is no
// M-Files server here; the "server" is this machine and its vaults are folders under one root:
// the MFILES_VAULTS environment variable, else "MFilesVaults" in the temp folder. Each vault
// folder holds vault.xml (its definitions and objects, see Vault.cs) and files/ (object files).
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace MFilesAPI
{
    public class MFilesServerApplication
    {
        string _user;
        string _password;
        bool _windows;
        bool _connected;

        internal static string Root =>
            Environment.GetEnvironmentVariable("MFILES_VAULTS") is string root && root.Length > 0
                ? root
                : Path.Combine(Path.GetTempPath(), "MFilesVaults");

        /// <summary>Only this machine serves vaults; the user gets in where a vault lists them (or lists nobody).</summary>
        public MFServerConnection Connect(MFAuthType authType, string userName, string password, string domain,
            string protocol, string networkAddress, string endpoint)
        {
            var host = networkAddress ?? "";
            if (host.Length > 0 && host != "." && host != "127.0.0.1" && host != "::1" &&
                !host.Equals("localhost", StringComparison.OrdinalIgnoreCase) &&
                !host.Equals(Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                throw new InvalidOperationException("The M-Files server " + host + " cannot be reached");

            _windows = authType != MFAuthType.MFAuthTypeSpecificMFilesUser;
            _user = authType == MFAuthType.MFAuthTypeLoggedOnWindowsUser ? Environment.UserName
                : string.IsNullOrEmpty(domain) ? userName : domain + "\\" + userName;
            _password = password ?? "";
            _connected = true;
            return GetOnlineVaults().Count > 0 ? MFServerConnection.MFServerConnectionAuthenticated : MFServerConnection.MFServerConnectionAnonymous;
        }

        public void Disconnect() => _connected = false;

        public VaultsOnServer GetOnlineVaults()
        {
            if (!_connected)
                throw new InvalidOperationException("Not connected to a server");
            var folders = Directory.Exists(Root) ? Directory.GetDirectories(Root).OrderBy(f => f, StringComparer.Ordinal) : Enumerable.Empty<string>();
            return new VaultsOnServer(folders.Where(f => File.Exists(Path.Combine(f, Vault.FileName)))
                .Select(f => new { Folder = f, Root = XDocument.Load(Path.Combine(f, Vault.FileName)).Root })
                .Where(v => Admits(v.Root))
                .Select(v => new VaultOnServer(this, v.Folder, (string) v.Root.Attribute("guid"), (string) v.Root.Attribute("name"))));
        }

        public Vault LogInToVault(string vaultGuid)
        {
            var vault = GetOnlineVaults().FirstOrDefault(v => string.Equals(v.GUID, vaultGuid, StringComparison.OrdinalIgnoreCase));
            if (vault == null)
                throw new InvalidOperationException("The vault " + vaultGuid + " does not exist or is not available to " + _user);
            return vault.LogIn();
        }

        internal Vault Open(string folder) => new Vault(folder, _user);

        bool Admits(XElement vault)
        {
            var users = vault.Elements("user").ToList();
            return users.Count == 0 || users.Any(u =>
                string.Equals((string) u.Attribute("name"), _user, StringComparison.OrdinalIgnoreCase) &&
                (_windows ? (bool?) u.Attribute("windows") == true
                          : (bool?) u.Attribute("windows") != true && ((string) u.Attribute("password") ?? "") == _password));
        }
    }

    public class VaultOnServer
    {
        readonly MFilesServerApplication _server;
        readonly string _folder;

        internal VaultOnServer(MFilesServerApplication server, string folder, string guid, string name)
        {
            _server = server;
            _folder = folder;
            GUID = guid;
            Name = name;
        }

        public string GUID { get; }
        public string Name { get; }

        public Vault LogIn() => _server.Open(_folder);
    }

    public class VaultsOnServer : Collection<VaultOnServer>
    {
        internal VaultsOnServer(System.Collections.Generic.IEnumerable<VaultOnServer> items) : base(items) { }
    }
}
