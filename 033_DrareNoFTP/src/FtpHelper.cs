using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using FluentFTP;
using Renci.SshNet;

namespace DrareNo.FTP
{
    /// <summary>
    /// The transfers: FTP and FTPS through FluentFTP, one connection per call; SFTP through SSH.NET,
    /// one session opened by SftpConnect and closed by SftpDisconnect. Remote paths are server
    /// paths ("/a/b"); SFTP paths may be relative to the session's start directory.
    /// </summary>
    internal static class FtpHelper
    {
        private static SftpClient _sftp;

        #region FTP and FTPS

        /// <summary>A connected client; FTPS asks for TLS on the control and data connections (explicit mode).</summary>
        private static FtpClient Open(string host, int port, string username, string password, bool secure)
        {
            var client = new FtpClient(host, username, password, port > 0 ? port : 21);
            client.Config.ConnectTimeout = 15000;
            client.Config.ReadTimeout = 15000;
            client.Config.DataConnectionConnectTimeout = 15000;
            client.Config.DataConnectionReadTimeout = 15000;
            if (secure)
            {
                client.Config.EncryptionMode = FtpEncryptionMode.Explicit;
                client.Config.ValidateAnyCertificate = true;
            }
            try
            {
                client.Connect();
            }
            catch
            {
                client.Dispose();
                throw;
            }
            return client;
        }

        private static T Run<T>(string host, int port, string username, string password, bool secure, Func<FtpClient, T> call)
        {
            using (var client = Open(host, port, username, password, secure))
                return call(client);
        }

        private static void Check(string host, int port, string path, string username, string password, bool secure)
        {
            if (!Run(host, port, username, password, secure, c => c.DirectoryExists(path)))
                throw new ICException(ErrorCode.InvalidConnection, "Invalid connection", "Folder [" + path + "] not found on " + host);
        }

        private static List<string> Directories(string host, int port, string path, string username, string password, bool secure)
        {
            return Run(host, port, username, password, secure,
                c => c.GetListing(path).Where(i => i.Type == FtpObjectType.Directory).Select(i => i.Name).ToList());
        }

        private static void Upload(string file, string host, int port, string remoteFile, string username, string password, bool secure)
        {
            var status = Run(host, port, username, password, secure, c => c.UploadFile(file, remoteFile, FtpRemoteExists.Overwrite));
            if (status == FtpStatus.Failed)
                throw new ICException(ErrorCode.AddFail, "Upload failed", "File [" + file + "] not uploaded to " + remoteFile);
        }

        public static void CheckFtpConnection(string host, int port, string path, string username, string password) =>
            Check(host, port, path, username, password, false);

        public static void CheckFtpsConnection(string host, int port, string path, string username, string password) =>
            Check(host, port, path, username, password, true);

        public static List<string> FtpDirectories(string host, int port, string path, string username, string password) =>
            Directories(host, port, path, username, password, false);

        /// <summary>The certificate path names an SFTP login certificate; FTPS does not use it.</summary>
        public static List<string> FtpsDirectories(string host, int port, string path, string username, string password, string certificatePath) =>
            Directories(host, port, path, username, password, true);

        public static bool FindFtpDirectory(string host, int port, string dir, string username, string password) =>
            Run(host, port, username, password, false, c => c.DirectoryExists(dir));

        public static bool FindFtpsDirectory(string host, int port, string dir, string username, string password) =>
            Run(host, port, username, password, true, c => c.DirectoryExists(dir));

        public static bool FindFtpFile(string host, int port, string file, string username, string password) =>
            Run(host, port, username, password, false, c => c.FileExists(file));

        public static bool FindFtpsFile(string host, int port, string file, string username, string password) =>
            Run(host, port, username, password, true, c => c.FileExists(file));

        public static void CreateFtpFolder(string host, int port, string dir, string username, string password) =>
            Run(host, port, username, password, false, c => c.CreateDirectory(dir));

        public static void CreateFtpsDirectory(string host, int port, string dir, string username, string password) =>
            Run(host, port, username, password, true, c => c.CreateDirectory(dir));

        public static void CreateFtpFile(string file, string host, int port, string remoteFile, string username, string password) =>
            Upload(file, host, port, remoteFile, username, password, false);

        public static void CreateFtpsFile(string file, string host, int port, string remoteFile, string username, string password) =>
            Upload(file, host, port, remoteFile, username, password, true);

        #endregion

        #region SFTP

        /// <summary>
        /// Opens the SFTP session and moves to path. Logs in with the private keys when given (the
        /// password still offered), else with the password. The server's key must match the
        /// fingerprint (MD5 "xx:xx:..." or "SHA256:...") unless strict verification is disabled.
        /// </summary>
        public static void SftpConnect(string host, int port, string hostKeyFingerprint, bool disableStrictHostKeyVerification, string path, string username, string password, PrivateKeyFile[] privateKeys)
        {
            SftpDisconnect();

            var methods = new List<AuthenticationMethod>();
            if (privateKeys != null)
                methods.Add(new PrivateKeyAuthenticationMethod(username, privateKeys));
            methods.Add(new PasswordAuthenticationMethod(username, password ?? ""));

            var info = new ConnectionInfo(host, port > 0 ? port : 22, username, methods.ToArray()) { Timeout = TimeSpan.FromSeconds(15) };
            var client = new SftpClient(info) { OperationTimeout = TimeSpan.FromSeconds(30) };
            client.HostKeyReceived += (sender, e) =>
            {
                if (disableStrictHostKeyVerification)
                    return;
                var md5 = string.Join(":", e.FingerPrint.Select(b => b.ToString("x2")));
                var fingerprint = (hostKeyFingerprint ?? "").Trim();
                e.CanTrust = fingerprint.Length > 0 &&
                             (fingerprint.Equals(md5, StringComparison.OrdinalIgnoreCase) ||
                              fingerprint.EndsWith(md5, StringComparison.OrdinalIgnoreCase) ||
                              fingerprint.Equals("SHA256:" + e.FingerPrintSHA256) ||
                              fingerprint.Equals(e.FingerPrintSHA256));
            };
            try
            {
                client.Connect();
                if (!string.IsNullOrEmpty(path))
                    client.ChangeDirectory(path);
            }
            catch
            {
                client.Dispose();
                throw;
            }
            _sftp = client;
        }

        public static void SftpDisconnect()
        {
            if (_sftp == null)
                return;
            if (_sftp.IsConnected)
                _sftp.Disconnect();
            _sftp.Dispose();
            _sftp = null;
        }

        private static SftpClient Sftp
        {
            get
            {
                if (_sftp == null || !_sftp.IsConnected)
                    throw new ICException(ErrorCode.CannotConnect, "Not connected", "No SFTP session");
                return _sftp;
            }
        }

        private static string Combine(string path, string name) =>
            string.IsNullOrEmpty(path) ? name : path.TrimEnd('/') + "/" + name;

        public static List<string> SftpDirectories(string path) =>
            Sftp.ListDirectory(path).Where(f => f.IsDirectory).Select(f => f.Name).ToList();

        /// <summary>True when a file or folder of that name is in the folder path.</summary>
        public static bool FindSftp(string path, string name) => Sftp.Exists(Combine(path, name));

        public static void CreateSftpFolder(string path, string name) => Sftp.CreateDirectory(Combine(path, name));

        /// <summary>Uploads the file as path/name; an existing file is replaced only when overwrite is set.</summary>
        public static void CreateSftpFile(string file, string path, string name, bool overwrite)
        {
            using (var stream = File.OpenRead(file))
                Sftp.UploadFile(stream, Combine(path, name), overwrite);
        }

        /// <summary>The private key file; null when the file does not exist.</summary>
        public static PrivateKeyFile PrivateKeyFromFile(string keyPath, string password)
        {
            if (string.IsNullOrEmpty(keyPath) || !File.Exists(keyPath))
                return null;
            return string.IsNullOrEmpty(password) ? new PrivateKeyFile(keyPath) : new PrivateKeyFile(keyPath, password);
        }

        /// <summary>
        /// The certificate of the current user's personal store with this serial number, issued by
        /// issuer and for subject (common names); null when there is none.
        /// </summary>
        public static X509Certificate2 CertificateFromWindowsStore(string serialNumber, string issuer, string subject)
        {
            if (string.IsNullOrEmpty(serialNumber))
                return null;
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
            try
            {
                return store.Certificates.Find(X509FindType.FindBySerialNumber, serialNumber, false)
                    .Cast<X509Certificate2>()
                    .FirstOrDefault(c => c.GetNameInfo(X509NameType.SimpleName, true) == issuer &&
                                         c.GetNameInfo(X509NameType.SimpleName, false) == subject);
            }
            finally
            {
                store.Close();
            }
        }

        /// <summary>The certificate's RSA private key as an SSH key; null when it has none.</summary>
        public static PrivateKeyFile PrivateKeyFromCertificate(X509Certificate2 certificate, string password)
        {
            if (!certificate.HasPrivateKey || !(certificate.PrivateKey is RSA rsa))
                return null;
            var p = rsa.ExportParameters(true);
            var der = Sequence(Integer(new byte[] {0}), Integer(p.Modulus), Integer(p.Exponent), Integer(p.D),
                Integer(p.P), Integer(p.Q), Integer(p.DP), Integer(p.DQ), Integer(p.InverseQ));
            var pem = "-----BEGIN RSA PRIVATE KEY-----\n" + Convert.ToBase64String(der, Base64FormattingOptions.InsertLineBreaks) + "\n-----END RSA PRIVATE KEY-----\n";
            return new PrivateKeyFile(new MemoryStream(Encoding.ASCII.GetBytes(pem)));
        }

        // DER of an RSA private key (PKCS#1): a sequence of unsigned integers.
        private static byte[] Integer(byte[] value)
        {
            var v = value.SkipWhile((b, i) => b == 0 && i < value.Length - 1).ToArray();
            if (v[0] >= 0x80)
                v = new byte[] {0}.Concat(v).ToArray();
            return Tlv(0x02, v);
        }

        private static byte[] Sequence(params byte[][] items) => Tlv(0x30, items.SelectMany(i => i).ToArray());

        private static byte[] Tlv(byte tag, byte[] value)
        {
            var length = value.Length < 0x80 ? new[] {(byte)value.Length}
                : value.Length < 0x100 ? new byte[] {0x81, (byte)value.Length}
                : new byte[] {0x82, (byte)(value.Length >> 8), (byte)value.Length};
            return new[] {tag}.Concat(length).Concat(value).ToArray();
        }

        #endregion
    }
}
