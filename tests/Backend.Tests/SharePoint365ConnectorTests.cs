using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using DrareNo.Base;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The Microsoft 365 stand-in (stubs/GraphServer) as the connector's proxy, holding site Finance with the
    /// library Documents (columns Title, Vendor and the read-only Modified) and its folder Invoices.
    /// </summary>
    public sealed class GraphServerFixture : IDisposable
    {
        public const string AppKey = "app-042";
        public const string AppSecret = "secret-042";

        readonly Process server;

        static GraphServerFixture()
        {
            // The stand-in answers the tunnelled TLS with its own self-signed certificate.
            ServicePointManager.ServerCertificateValidationCallback += (sender, certificate, chain, errors) =>
                errors == System.Net.Security.SslPolicyErrors.None || certificate.Subject == "CN=GraphServer stand-in";
        }

        public GraphServerFixture() : this("Dora Miller:dora@example.com", "")
        {
        }

        internal GraphServerFixture(string user, string arguments)
        {
            User = user.Split(':')[1];
            Directory = Path.Combine(Path.GetTempPath(), "graph-" + Guid.NewGuid().ToString("N"));
            Library = Path.Combine(Directory, "Finance", "Documents");
            System.IO.Directory.CreateDirectory(Path.Combine(Library, "Invoices"));
            File.WriteAllText(Path.Combine(Library, ".library.json"),
                "{\"columns\":[{\"name\":\"Title\",\"displayName\":\"Title\",\"text\":{}},{\"name\":\"Vendor\",\"displayName\":\"Vendor\",\"text\":{}}," +
                "{\"name\":\"Modified\",\"displayName\":\"Modified\",\"readOnly\":true,\"dateTime\":{}}],\"items\":{}}");
            Port = FreePort();
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GraphServer.exe");
            server = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {Port} \"{Directory}\" --user \"{user}\" --client {AppKey}:{AppSecret} {arguments}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            server.StandardOutput.ReadLine();
            Assert.True(SignIn(NewConfig()));
        }

        public string User { get; }
        public string Directory { get; }
        public string Library { get; }
        public int Port { get; }

        /// <summary>The library's id as the stand-in gives it (site/library, base64url).</summary>
        public string Drive => Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("Finance/Documents")).TrimEnd('=').Replace('+', '-').Replace('/', '_');

        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public DrareNo.Api.Config NewConfig()
        {
            var config = new DrareNo.Api.Config();
            Assert.True(config.Load("SharePoint365"));
            config.SetParameter("proxyHost", "127.0.0.1");
            config.SetParameter("proxyPort", Port.ToString());
            config.SetParameter("proxyBypass", "true");
            config.SetParameter("oauthAppKey", AppKey);
            config.SetParameter("oauthAppSecret", AppSecret);
            config.SetParameter("oauthCallback", $"http://127.0.0.1:{FreePort()}/oauth/");
            return config;
        }

        /// <summary>Signs in through the connector's browser sign-in, playing the browser: the authorize page redirects to the connector's listener.</summary>
        public bool SignIn(DrareNo.Api.Config config)
        {
            bool? result = null;
            var done = new ManualResetEventSlim();
            Assert.True(config.Authorize(ok => { result = ok; done.Set(); }));

            var api = (ConfigBaseApi)typeof(DrareNo.Api.Facade<ConfigBaseApi>).GetField("_api", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(config);
            var broker = (OAuthBrokerDelegateBase)api.Wrapper.GetType().GetProperty("OAuthBrokerDelegate", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(api.Wrapper);
            var request = (HttpWebRequest)WebRequest.Create(broker.GetAuthorizationUrl());
            request.Proxy = new WebProxy("127.0.0.1", Port);
            request.AllowAutoRedirect = false;
            string location;
            using (var response = (HttpWebResponse)request.GetResponse())
                location = response.Headers[HttpResponseHeader.Location];
            using (var client = new WebClient { Proxy = null })
                client.DownloadString(location);
            Assert.True(done.Wait(20000));
            return result.Value;
        }

        public static string TokenFile => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DrareNo", "tokens.ini");

        public string Token(string key) => Crypto.Decrypt(Ini.GetValue(TokenFile, "graph", key + "." + User, null));

        public void ExpireToken() => Ini.WriteValue(TokenFile, "graph", "expires_at." + User, Crypto.Encrypt("0"));

        /// <summary>A configuration file of one rule uploading into Invoices/&lt;folder&gt; with Title and Vendor.</summary>
        public string WriteConfig(string folder, int overwrite)
        {
            string path = Path.Combine(Directory, folder + "-" + overwrite + ".xml");
            File.WriteAllText(path,
                $"<config target=\"DrareNo.SharePoint365.dll\"><connection name=\"Graph\" proxyHost=\"127.0.0.1\" proxyPort=\"{Port}\" proxyBypass=\"true\" " +
                $"site=\"Finance\" database=\"{Drive}\" oauthAppKey=\"{Crypto.Encrypt(AppKey)}\" oauthAppSecret=\"{Crypto.Encrypt(AppSecret)}\" oauthUser=\"{User}\">" +
                $"<ruleset name=\"Upload\"><rule name=\"name\" path=\"Invoices\" pathExpr=\"&quot;{folder}&quot;\" overwrite=\"{overwrite}\">" +
                "<field label=\"Title\">name + \"-\" + fields[\"Invoice.Number\"]</field><field label=\"Vendor\">fields[\"Invoice.Vendor\"]</field>" +
                "</rule></ruleset></connection></config>");
            return path;
        }

        /// <summary>An execute file of one object D1 with two files of the given contents.</summary>
        public string WriteExecute(string folder, string first, string second)
        {
            File.WriteAllText(Path.Combine(Directory, "a.tif"), first);
            File.WriteAllText(Path.Combine(Directory, "b.tif"), second);
            string path = Path.Combine(Directory, folder + "-run.xml");
            File.WriteAllText(path,
                "<execute><field name=\"Invoice.Number\">42</field><field name=\"Invoice.Vendor\">ACME</field>" +
                "<object type=\"Invoice\" name=\"D1\"><file>a.tif</file><file>b.tif</file></object></execute>");
            return path;
        }

        /// <summary>What the stand-in keeps of a file of the library: its version and column values.</summary>
        public JObject Item(string path) => (JObject)JObject.Parse(File.ReadAllText(Path.Combine(Library, ".library.json")))["items"][path];

        public void Dispose()
        {
            server.Kill();
            System.IO.Directory.Delete(Directory, true);
        }
    }

    public class SharePoint365ConnectorTests : IClassFixture<GraphServerFixture>
    {
        readonly GraphServerFixture server;

        public SharePoint365ConnectorTests(GraphServerFixture server)
        {
            this.server = server;
        }

        static int Console(params string[] args)
        {
            var main = Assembly.Load("DrareNo.Console").GetType("DrareNo.Console.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            return (int)main.Invoke(null, new object[] { args });
        }

        [Fact]
        public void SignsInAndBrowsesLibrariesFoldersAndColumns()
        {
            var config = server.NewConfig();
            Assert.True(server.SignIn(config));

            Assert.Equal(server.User, config.GetUser().Id);
            Assert.Equal(server.User, config.GetParameter("oauthUser"));
            Assert.Contains(server.User, config.GetLogins());
            var library = config.GetDatabases().Single();
            Assert.Equal("Finance/Documents", library.Name);
            Assert.Equal("Finance/" + server.Drive, library.Id);
            config.SetParameter("database", library.Id);
            Assert.Equal(new[] { "Invoices" }, config.GetNodes(null).Select(n => n.Path));
            Assert.Equal(new[] { "Title", "Vendor" }, config.GetIndexFields(null).Select(f => f.Id));
        }

        /// <summary>The setup dialog (027's /setup) connects with the saved login and writes the library, folder and overwrite mode chosen.</summary>
        [Fact]
        public void SetupWritesTheChosenLibraryFolderAndOverwriteMode()
        {
            string path = Path.Combine(server.Directory, "setup.xml");
            File.WriteAllText(path, $"<config target=\"DrareNo.SharePoint365.dll\"><connection name=\"Graph\" proxyHost=\"127.0.0.1\" proxyPort=\"{server.Port}\" " +
                $"oauthAppKey=\"{Crypto.Encrypt(GraphServerFixture.AppKey)}\" oauthAppSecret=\"{Crypto.Encrypt(GraphServerFixture.AppSecret)}\" oauthUser=\"{server.User}\"/></config>");
            var assembly = Assembly.Load("DrareNo.SharePoint365");
            var config = (ConfigBase)Activator.CreateInstance(assembly.GetType("DrareNo.SharePoint365.Config"));
            config.Load(path);
            using (var dialog = (IDisposable)Activator.CreateInstance(assembly.GetType("DrareNo.SharePoint365.DlgSetup"), true))
            {
                var type = dialog.GetType();
                void Set(string control, string property, object value)
                {
                    object member = type.GetField(control, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                    member.GetType().GetProperty(property).SetValue(member, value);
                }
                void Click(string name) => type.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
                type.GetMethod("Init").Invoke(dialog, new object[] { config });
                Click("btnConnect_Click");
                Set("lstLibraries", "SelectedIndex", 0);
                Set("lstFolders", "SelectedIndex", 1);
                Set("cbOverwrite", "SelectedIndex", 3);
                Click("btnOK_Click");
            }

            string xml = File.ReadAllText(path);
            Assert.Contains($"site=\"Finance\" database=\"{server.Drive}\"", xml);
            Assert.Contains("path=\"Invoices\"", xml);
            Assert.Contains("overwrite=\"3\"", xml);
        }

        [Fact]
        public void UploadsTwoFilesWithTheirColumnsFromTheConsole()
        {
            string config = server.WriteConfig("first", 1);
            string execute = server.WriteExecute("first", "page a", "page b");

            Assert.Equal(0, Console(config, "/target:SharePoint365", "/execute:" + execute));

            string folder = Path.Combine(server.Library, "Invoices", "first");
            Assert.Equal(new[] { "D1_1.tif", "D1_2.tif" }, System.IO.Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal("page b", File.ReadAllText(Path.Combine(folder, "D1_2.tif")));
            var item = server.Item("Invoices/first/D1_2.tif");
            Assert.Equal("D1-42", item["fields"].Value<string>("Title"));
            Assert.Equal("ACME", item["fields"].Value<string>("Vendor"));
        }

        /// <summary>
        /// The same object sent twice: None (0) fails, AllVersions (1) adds a version, FirstVersionOnly (2)
        /// keeps the first file, Increment (3) uploads beside it under a numbered name.
        /// </summary>
        [Theory]
        [InlineData(0, -7, "old", "1.0", null)]
        [InlineData(1, 0, "new", "2.0", null)]
        [InlineData(2, 0, "old", "1.0", null)]
        [InlineData(3, 0, "old", "1.0", "D1_1 1.tif")]
        public void AnObjectSentAgainFollowsTheOverwriteMode(int overwrite, int exit, string content, string version, string beside)
        {
            string folder = "mode" + overwrite;
            string config = server.WriteConfig(folder, overwrite);
            Assert.Equal(0, Console(config, "/target:SharePoint365", "/execute:" + server.WriteExecute(folder, "old", "old")));

            string error = Path.Combine(server.Directory, folder + "-error.txt");
            Assert.Equal(exit, Console(config, "/target:SharePoint365", "/execute:" + server.WriteExecute(folder, "new", "new"), "/error:" + error));

            string path = Path.Combine(server.Library, "Invoices", folder);
            Assert.Equal(content, File.ReadAllText(Path.Combine(path, "D1_1.tif")));
            Assert.Equal(version, server.Item($"Invoices/{folder}/D1_1.tif").Value<string>("version"));
            if (exit != 0)
                Assert.Contains("already exists", File.ReadAllText(error));
            if (beside != null)
                Assert.Equal("new", File.ReadAllText(Path.Combine(path, beside)));
        }

        [Fact]
        public void ASavedLoginIsTakenAndRefreshedOnceExpired()
        {
            string token = server.Token("oauth_token");
            server.ExpireToken();

            var config = server.NewConfig();
            config.SetParameter("oauthUser", server.User);
            Assert.True(config.IsAuthorized());

            Assert.NotEqual(token, server.Token("oauth_token"));
            Assert.True(long.Parse(server.Token("expires_at")) > DateTimeOffset.Now.ToUnixTimeMilliseconds());
            Assert.Equal("Finance/Documents", config.GetDatabases().Single().Name);
        }

        /// <summary>A refresh token past its lifetime is refused by the token route: the export fails and says so.</summary>
        [Fact]
        public void AnExpiredRefreshTokenFailsTheExport()
        {
            using (var shortLived = new GraphServerFixture("Eve Short:eve@example.com", "--refresh-lifetime 1"))
            {
                Thread.Sleep(1500);
                shortLived.ExpireToken();
                string error = Path.Combine(shortLived.Directory, "error.txt");

                Assert.Equal(-7, Console(shortLived.WriteConfig("late", 1), "/target:SharePoint365", "/execute:" + shortLived.WriteExecute("late", "a", "b"), "/error:" + error));

                Assert.Contains("refresh token has expired", File.ReadAllText(error));
                Assert.False(System.IO.Directory.Exists(Path.Combine(shortLived.Library, "Invoices", "late")));
            }
        }
    }
}
