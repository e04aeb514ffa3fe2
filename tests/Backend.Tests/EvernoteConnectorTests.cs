using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Threading;
using DrareNo;
using DrareNo.Base;
using Evernote.EDAM.Type;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The note service stand-in (stubs/EvernoteServer) over a folder holding the notebook "Invoices",
    /// with users 7 (dora) and 8 (eve); the connector is pointed at it by EVERNOTE_URL, and dora signs
    /// in once through the browser sign-in, so her tokens are saved.
    /// </summary>
    public sealed class EvernoteConnectorFixture : IDisposable
    {
        public const string Notebook = "0b4ad9f0-6f3c-4c62-9b83-111111111111";
        readonly Process server;

        public EvernoteConnectorFixture()
        {
            Directory = Path.Combine(Path.GetTempPath(), "evernote-" + Guid.NewGuid().ToString("N"));
            Root = Path.Combine(Directory, "service");
            System.IO.Directory.CreateDirectory(Path.Combine(Root, "Invoices"));
            File.WriteAllText(Path.Combine(Root, "Invoices", ".guid"), Notebook);
            int port = FreePort();
            Url = "http://127.0.0.1:" + port;
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EvernoteServer.exe");
            server = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {port} \"{Root}\" --user 7:dora --user 8:eve --consumer YOUR_CONSUMER_KEY:YOUR_CONSUMER_SECRET")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            server.StandardOutput.ReadLine();
            Environment.SetEnvironmentVariable("EVERNOTE_URL", Url);

            Assert.True(SignInInBrowser(NewConfig(), "dora"));
        }

        public string Url { get; }
        public string Directory { get; }
        public string Root { get; }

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
            Assert.True(config.Load("DrareNo.Evernote"));
            config.SetParameter("oauthCallback", "http://127.0.0.1:" + FreePort() + "/oauth/");
            return config;
        }

        /// <summary>
        /// Signs in through the connector's browser sign-in, playing the browser: once the connector
        /// holds its temporary token, opens the service's login page, posts its form and follows the
        /// redirect to the connector's listener.
        /// </summary>
        public bool SignInInBrowser(DrareNo.Api.Config config, string username)
        {
            bool? result = null;
            var done = new ManualResetEventSlim();
            Assert.True(config.Authorize(ok => { result = ok; done.Set(); }));

            var api = (ConfigBaseApi)typeof(DrareNo.Api.Facade<ConfigBaseApi>).GetField("_api", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(config);
            var broker = (OAuthBrokerDelegateBase)api.Wrapper.GetType().GetProperty("OAuthBrokerDelegate", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(api.Wrapper);
            Assert.True(SpinWait.SpinUntil(() => broker.OAuthCode != null, 20000));
            string url = Url + "/OAuth.action?oauth_token=" + Uri.EscapeDataString(broker.OAuthCode);
            using (var client = new WebClient())
            {
                client.DownloadString(url);
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                Assert.Equal("Signed in. You can close this window.",
                    client.UploadString(url, "oauth_token=" + Uri.EscapeDataString(broker.OAuthCode) + "&username=" + username));
            }
            Assert.True(done.Wait(20000));
            return result.Value;
        }

        /// <summary>The notes the service holds in a notebook's folder.</summary>
        public Note[] Notes(string notebook)
        {
            var serializer = new DataContractSerializer(typeof(Note));
            return System.IO.Directory.GetFiles(Path.Combine(Root, notebook), "*.xml").Select(f =>
            {
                using (var stream = File.OpenRead(f))
                    return (Note)serializer.ReadObject(stream);
            }).ToArray();
        }

        public string WriteConfig(string name, string oauthUser, string rule)
        {
            string path = Path.Combine(Directory, name + ".xml");
            File.WriteAllText(path,
                $"<config target=\"DrareNo.Evernote.dll\"><connection name=\"Evernote\" oauthUser=\"{oauthUser}\">" +
                $"<ruleset name=\"Notes\">{rule}</ruleset></connection></config>");
            return path;
        }

        public string WriteFile(string name, string content)
        {
            string path = Path.Combine(Directory, name);
            File.WriteAllText(path, content);
            return path;
        }

        public void Dispose()
        {
            server.Kill();
            System.IO.Directory.Delete(Directory, true);
        }
    }

    /// <summary>
    /// Run alone: its setup dialog and another part's made on a parallel thread hang Mono's
    /// WinForms, and both parts' sign-ins write the same token file.
    /// </summary>
    [CollectionDefinition("Evernote", DisableParallelization = true)]
    public class EvernoteCollection
    {
    }

    [Collection("Evernote")]
    public class EvernoteConnectorTests : IClassFixture<EvernoteConnectorFixture>
    {
        readonly EvernoteConnectorFixture service;

        public EvernoteConnectorTests(EvernoteConnectorFixture service)
        {
            this.service = service;
        }

        static int Console(params string[] args)
        {
            var main = Assembly.Load("DrareNo.Console").GetType("DrareNo.Console.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            return (int)main.Invoke(null, new object[] { args });
        }

        /// <summary>The login is the user's id (not the shard's), and the notebooks are its nodes.</summary>
        [Fact]
        public void SignsInInTheBrowserAndListsTheNotebooks()
        {
            var config = service.NewConfig();
            Assert.True(service.SignInInBrowser(config, "dora"));

            Assert.Equal("7", config.GetUser().Id);
            Assert.Equal("dora", config.GetUser().UserName);
            Assert.Equal("7", config.GetParameter("oauthUser"));
            Assert.Contains("7", config.GetLogins());
            Assert.Equal(new[] { EvernoteConnectorFixture.Notebook + ":Invoices" }, config.GetNodes(null).Select(n => n.Id + ":" + n.Name));
        }

        /// <summary>The setup dialog (027's /setup) connects with the saved login and writes the notebook and title chosen.</summary>
        [Fact]
        public void SetupWritesTheChosenNotebookAndTitle()
        {
            string path = Path.Combine(service.Directory, "setup.xml");
            File.WriteAllText(path, "<config target=\"DrareNo.Evernote.dll\"><connection name=\"Evernote\" oauthUser=\"7\"/></config>");
            var assembly = Assembly.Load("DrareNo.Evernote");
            var config = (ConfigBase)Activator.CreateInstance(assembly.GetType("DrareNo.Evernote.Config"), true);
            config.Load(path);
            using (var dialog = (IDisposable)Activator.CreateInstance(assembly.GetType("DrareNo.Evernote.DlgSetup"), true))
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
                Set("lstNotebooks", "SelectedIndex", 0);
                Set("txtTitle", "Text", "\"Scan \" + name");
                Click("btnOK_Click");
            }

            string xml = File.ReadAllText(path);
            Assert.Contains($"notebook=\"{EvernoteConnectorFixture.Notebook}\"", xml);
            Assert.Contains("name=\"&quot;Scan &quot; + name\"", xml);
            Assert.Contains("oauthUser=\"7\"", xml);
        }

        [Fact]
        public void CreatesTwoNotesWithTheirFilesFromTheConsole()
        {
            string config = service.WriteConfig("two", "7",
                $"<rule name=\"&quot;Invoice &quot; + name\" notebook=\"{EvernoteConnectorFixture.Notebook}\">" +
                "<field label=\"Client\">fields[\"Batch.Client\"]</field><field label=\"Type\">type</field></rule>");
            service.WriteFile("a.pdf", "%PDF-1.4 a");
            service.WriteFile("a.txt", "notes on a");
            service.WriteFile("b.pdf", "%PDF-1.4 bb");
            string execute = service.WriteFile("two-run.xml",
                "<execute><field name=\"Batch.Client\">ACME &amp; Co</field>" +
                "<object type=\"Invoice\" name=\"D1\"><file>a.pdf</file><file>a.txt</file></object>" +
                "<object type=\"Invoice\" name=\"D2\"><file>b.pdf</file></object></execute>");

            Assert.Equal(0, Console(config, "/target:DrareNo.Evernote", "/execute:" + execute));

            var notes = service.Notes("Invoices").Where(n => n.Title == "Invoice D1" || n.Title == "Invoice D2").OrderBy(n => n.Title).ToArray();
            Assert.Equal(2, notes.Length);
            Assert.Equal(new[] { "a.pdf", "a.txt" }, notes[0].Resources.Select(r => r.Attributes.FileName));
            Assert.Equal(new[] { "application/pdf", "text/plain" }, notes[0].Resources.Select(r => r.Mime));
            Assert.Equal("%PDF-1.4 bb", System.Text.Encoding.ASCII.GetString(notes[1].Resources.Single().Data.Body));
            string hash;
            using (var md5 = MD5.Create())
                hash = BitConverter.ToString(md5.ComputeHash(notes[1].Resources.Single().Data.Body)).Replace("-", "").ToLowerInvariant();
            Assert.Contains("<en-note><div>Client: ACME &amp; Co</div><div>Type: Invoice</div><en-media type=\"application/pdf\" hash=\"" + hash + "\"/></en-note>", notes[1].Content);
        }

        /// <summary>A title the service refuses fails the object with its reason; a rule without a notebook fails before sending.</summary>
        [Fact]
        public void ARefusedNoteOrARuleWithoutNotebookFailsTheObject()
        {
            var output = new DrareNo.Api.Output();
            Assert.True(output.Load("DrareNo.Evernote"));
            Assert.True(output.Initialize(service.WriteConfig("spaced-title", "7", $"<rule name=\"name + &quot; &quot;\" notebook=\"{EvernoteConnectorFixture.Notebook}\"/>"), null, null));
            Assert.False(output.AddObject("Invoice", "E1", new[] { service.WriteFile("e.pdf", "e") }));
            Assert.Contains("Note.title", output.GetLastError().Text);

            Assert.True(output.Initialize(service.WriteConfig("no-notebook", "7", "<rule name=\"name\"/>"), null, null));
            Assert.False(output.AddObject("Invoice", "E2", new[] { service.WriteFile("e.pdf", "e") }));
            Assert.Equal(ErrorCode.NotConfigured, output.GetLastError().Code);
            Assert.DoesNotContain(service.Notes("Invoices"), n => n.Title == "E2");
        }

        /// <summary>
        /// With a proxy set, the user store is asked through it as the note store is: the service's address here is a
        /// name only the proxy reaches, and the proxy (on the loopback) passes each request on to the stand-in.
        /// </summary>
        [Fact]
        public void AsksTheUserStoreThroughTheProxy()
        {
            var proxy = new TcpListener(IPAddress.Loopback, 0);
            proxy.Start();
            var asked = new System.Collections.Concurrent.ConcurrentQueue<string>();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try { client = proxy.AcceptTcpClient(); } catch (Exception) { return; }
                    using (client)
                    {
                        var stream = client.GetStream();
                        var head = new System.Text.StringBuilder();
                        while (!head.ToString().EndsWith("\r\n\r\n"))
                            head.Append((char)stream.ReadByte());
                        var lines = head.ToString().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                        var target = new Uri(lines[0].Split(' ')[1]);
                        asked.Enqueue(target.AbsoluteUri);
                        var body = new byte[int.Parse(lines.First(l => l.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)).Split(':')[1])];
                        for (int read = 0; read < body.Length; )
                            read += stream.Read(body, read, body.Length - read);
                        using (var web = new WebClient())
                        {
                            web.Headers[HttpRequestHeader.ContentType] = "application/x-thrift";
                            var reply = web.UploadData(service.Url + target.PathAndQuery, body);
                            var status = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: application/x-thrift\r\nContent-Length: " + reply.Length + "\r\nConnection: close\r\n\r\n");
                            stream.Write(status, 0, status.Length);
                            stream.Write(reply, 0, reply.Length);
                        }
                    }
                }
            }) { IsBackground = true }.Start();
            try
            {
                var config = service.NewConfig();
                config.SetParameter("proxyHost", IPAddress.Loopback.ToString());
                config.SetParameter("proxyPort", ((IPEndPoint)proxy.LocalEndpoint).Port.ToString());
                config.SetParameter("oauthUser", "7");
                Environment.SetEnvironmentVariable("EVERNOTE_URL", "http://evernote.test");
                Assert.Equal("dora", config.GetUser()?.UserName);
                Assert.Equal(new[] { "http://evernote.test/edam/user" }, asked);
            }
            finally
            {
                Environment.SetEnvironmentVariable("EVERNOTE_URL", service.Url);
                proxy.Stop();
            }
        }

        /// <summary>A token revoked at the service fails the token check (and so the connection) as expired.</summary>
        [Fact]
        public void ARevokedTokenFailsTheCheckAsExpired()
        {
            var config = service.NewConfig();
            Assert.True(service.SignInInBrowser(config, "eve"));
            Assert.True(config.Connect());

            string tokens = Path.Combine(service.Root, ".tokens");
            File.WriteAllLines(tokens, File.ReadAllLines(tokens).Where(l => l.Split('\t')[1] != "8"));

            var again = service.NewConfig();
            again.SetParameter("oauthUser", "8");
            Assert.False(again.Connect());
            Assert.Equal(ErrorCode.TokenExpired, again.GetLastError().Code);
            Assert.Empty(again.GetNodes(null));
        }
    }
}
