using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using DrareNo.Base;
using LanvaLio.Connection;
using LanvaLio.Messages;
using LanvaLio.Services;
using Newtonsoft.Json.Linq;
using Xunit;
using ELanguage = TorroVan.Enums.ELanguage;

namespace Backend.Tests
{
    /// <summary>
    /// The LanvaLio stand-in with an active channel SCAN (English and French labels) and an inactive
    /// channel OLD in database IMPORT, and dora signed in once through the browser sign-in, so her
    /// tokens are saved.
    /// </summary>
    public sealed class LanvaLioConnectorFixture : LanvaLioServerFixture, IDisposable
    {
        public const string User = "dora@example.com";

        public LanvaLioConnectorFixture() : base("--user dora:pw:" + User)
        {
            using (var connection = new Connection(base.Url))
            {
                connection.SignInUser(null, null, "dora", "pw");
                connection.Context.Database = "IMPORT";
                var channels = new ServiceFactory(connection).GetService<IImportChannelService>();
                var scan = new MImportChannelCreateData { Code = new MCode("SCAN") };
                scan.Labels.Add(new MLocalizedLabel(ELanguage.English, "Scanning"));
                scan.Labels.Add(new MLocalizedLabel(ELanguage.French, "Numérisation"));
                channels.Create(scan);
                channels.Create(new MImportChannelCreateData { Code = new MCode("OLD") });
                channels.Desactivate(new MCode("OLD"));
            }
            Directory = Path.Combine(Path.GetTempPath(), "lanvalio-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(Directory);

            var config = NewConfig("EN");
            Assert.True(SignInInBrowser(config));
        }

        public new string Url => base.Url.AbsoluteUri.TrimEnd('/');
        public string Directory { get; }

        public DrareNo.Api.Config NewConfig(string language)
        {
            var config = new DrareNo.Api.Config();
            Assert.True(config.Load("DrareNo.LanvaLio"));
            config.SetParameter("server", Url);
            config.SetParameter("database", "IMPORT");
            config.SetParameter("language", language);
            return config;
        }

        /// <summary>
        /// Signs in through the connector's browser sign-in, playing the browser: opens the sign-in
        /// page, posts its form and follows the redirect to the connector's listener.
        /// </summary>
        public bool SignInInBrowser(DrareNo.Api.Config config)
        {
            bool? result = null;
            var done = new ManualResetEventSlim();
            Assert.True(config.Authorize(ok => { result = ok; done.Set(); }));

            var api = (ConfigBaseApi)typeof(DrareNo.Api.Facade<ConfigBaseApi>).GetField("_api", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(config);
            var broker = (OAuthBrokerDelegateBase)api.Wrapper.GetType().GetProperty("OAuthBrokerDelegate", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(api.Wrapper);
            string url = broker.GetAuthorizationUrl();
            using (var client = new WebClient())
            {
                string page = client.DownloadString(url);
                var form = Regex.Matches(page, "name=\"(\\w+)\" value=\"([^\"]*)\"").Cast<Match>()
                    .Select(m => m.Groups[1].Value + "=" + Uri.EscapeDataString(WebUtility.HtmlDecode(m.Groups[2].Value)))
                    .Concat(new[] { "username=dora", "password=pw" });
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                Assert.Equal("Signed in. You can close this window.", client.UploadString(url, string.Join("&", form)));
            }
            Assert.True(done.Wait(20000));
            return result.Value;
        }

        /// <summary>What the stand-in holds at a path under the database (read with a token of its own).</summary>
        public JToken Get(string path)
        {
            using (var client = new WebClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                var tokens = JObject.Parse(client.UploadString(Url + "/pulse_auth/signin/user", "{\"userName\":\"dora\",\"password\":\"pw\"}"));
                client.Headers[HttpRequestHeader.Authorization] = "Bearer " + tokens.Value<string>("accessToken");
                client.Encoding = Encoding.UTF8;
                return JToken.Parse(client.DownloadString(Url + "/database/code(IMPORT)/standardimportbatch" + path));
            }
        }

        /// <summary>The batch whose variables carry the name given at StartBatch.</summary>
        public JObject Batch(string name)
        {
            return Get("").Cast<JObject>().Single(b => JObject.Parse(b["variables"].ToString()).Value<string>("name") == name);
        }

        /// <summary>A configuration file of one rule importing into channel SCAN, with a variable from a field.</summary>
        public string WriteConfig(string format)
        {
            string path = Path.Combine(Directory, format + ".xml");
            File.WriteAllText(path,
                "<config target=\"DrareNo.LanvaLio.dll\"><option name=\"formatId\">" + format + "</option>" +
                $"<connection name=\"LanvaLio\" server=\"{Url}\" database=\"IMPORT\" language=\"EN\" oauthUser=\"{User}\">" +
                "<ruleset name=\"Import\"><rule type=\":sib:SCAN\"><field label=\"Reference\">Client.Ref#fields[\"Batch.Ref\"] + \"-\" + name</field></rule></ruleset>" +
                "</connection></config>");
            return path;
        }

        public string WriteFile(string name, string content)
        {
            string path = Path.Combine(Directory, name);
            File.WriteAllText(path, content);
            return path;
        }

        public new void Dispose()
        {
            base.Dispose();
            System.IO.Directory.Delete(Directory, true);
        }
    }

    [Collection("WinForms dialogs")]
    public class LanvaLioConnectorTests : IClassFixture<LanvaLioConnectorFixture>
    {
        readonly LanvaLioConnectorFixture server;

        public LanvaLioConnectorTests(LanvaLioConnectorFixture server)
        {
            this.server = server;
        }

        static int Console(params string[] args)
        {
            var main = Assembly.Load("DrareNo.Console").GetType("DrareNo.Console.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            return (int)main.Invoke(null, new object[] { args });
        }

        [Fact]
        public void SignsInInTheBrowserAndListsTheActiveChannelsInItsLanguage()
        {
            var config = server.NewConfig("FR");
            Assert.True(server.SignInInBrowser(config));

            Assert.Equal(LanvaLioConnectorFixture.User, config.GetUser().Id);
            Assert.Equal(LanvaLioConnectorFixture.User, config.GetParameter("oauthUser"));
            Assert.Contains(LanvaLioConnectorFixture.User, config.GetLogins());
            var channels = config.GetNodes(null);
            Assert.Equal(new[] { "SCAN:Numérisation" }, channels.Select(n => n.Id + ":" + n.Name));
            Assert.Equal(new[] { "IM_SIB_DOCUMENT_F_EXTERNAL_ID", "IM_SIB_DOCUMENT_F_FILENAME", "IM_SIB_DOCUMENT_F_VARIABLES" },
                config.GetIndexFields("SIB_DOCUMENT").Select(f => f.Id));
        }

        [Fact]
        public void ASavedLoginIsTakenAndRefreshedOnceExpired()
        {
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DrareNo", "tokens.ini");
            string key = "." + LanvaLioConnectorFixture.User + "#127.0.0.1";
            string token = Crypto.Decrypt(Ini.GetValue(file, "pulse", "oauth_token" + key, null));
            Ini.WriteValue(file, "pulse", "expires_at" + key, Crypto.Encrypt("0"));

            var config = server.NewConfig("EN");
            config.SetParameter("oauthUser", LanvaLioConnectorFixture.User);
            Assert.True(config.IsAuthorized());

            Assert.NotEqual(token, Crypto.Decrypt(Ini.GetValue(file, "pulse", "oauth_token" + key, null)));
            long expiresAt = long.Parse(Crypto.Decrypt(Ini.GetValue(file, "pulse", "expires_at" + key, null)));
            Assert.True(expiresAt > DateTimeOffset.Now.ToUnixTimeMilliseconds());
            Assert.Equal("Scanning", config.GetNodes(null).Single().Name);
        }

        /// <summary>The setup dialog (027's /setup) connects with the saved login and writes the channel and format chosen.</summary>
        [Fact]
        public void SetupWritesTheChosenChannelAndFormat()
        {
            string path = Path.Combine(server.Directory, "setup.xml");
            File.WriteAllText(path, $"<config target=\"DrareNo.LanvaLio.dll\"><connection name=\"LanvaLio\" server=\"{server.Url}\" database=\"IMPORT\" language=\"EN\" oauthUser=\"{LanvaLioConnectorFixture.User}\"/></config>");
            var assembly = Assembly.Load("DrareNo.LanvaLio");
            var config = (ConfigBase)Activator.CreateInstance(assembly.GetType("DrareNo.LanvaLio.Config"));
            config.Load(path);
            using (var dialog = (IDisposable)Activator.CreateInstance(assembly.GetType("DrareNo.LanvaLio.DlgSetup"), true))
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
                Set("lstChannels", "SelectedIndex", 0);
                Set("cbFormat", "SelectedItem", "tif");
                Click("btnOK_Click");
            }

            string xml = File.ReadAllText(path);
            Assert.Contains("<option name=\"formatId\">tif</option>", xml);
            Assert.Contains("type=\":sib:SCAN\"", xml);
            Assert.Contains($"oauthUser=\"{LanvaLioConnectorFixture.User}\"", xml);
        }

        [Fact]
        public void ImportsABatchOfTwoPdfDocumentsFromTheConsole()
        {
            string config = server.WriteConfig("pdf");
            server.WriteFile("a.pdf", "%PDF-1.4 a");
            server.WriteFile("b.pdf", "%PDF-1.4 b");
            string execute = server.WriteFile("pdf-run.xml",
                "<execute><field name=\"Batch.Ref\">R42</field><signal type=\"StartBatch\" name=\"P1\"/>" +
                "<signal type=\"StartDocument\" name=\"D1\"/><object type=\"Invoice\" name=\"D1\"><file>a.pdf</file></object>" +
                "<signal type=\"StartDocument\" name=\"D2\"/><object type=\"Invoice\" name=\"D2\"><file>b.pdf</file></object>" +
                "<signal type=\"EndBatch\" name=\"P1\"/></execute>");

            Assert.Equal(0, Console(config, "/target:DrareNo.LanvaLio", "/execute:" + execute));

            var batch = server.Batch("P1");
            Assert.Equal("commit", batch["state"].Value<string>("value"));
            Assert.Equal("SCAN", batch["importChannel"].Value<string>("code"));
            var variables = JObject.Parse(batch["variables"].ToString());
            Assert.Equal("R42-P1", variables.Value<string>("Client_Ref"));
            Assert.Equal("R42", variables.Value<string>("Batch_Ref"));
            Assert.Equal("StartBatch", variables.Value<string>("signal"));
            string code = batch["code"].Value<string>("code");
            var unit = ((JArray)server.Get($"/code({code})/unit")).Single();
            string unitPath = $"/code({code})/unit/code({unit["code"].Value<string>("code")})/document";
            var documents = ((JArray)server.Get(unitPath)).Cast<JObject>().ToList();
            Assert.Equal(new[] { "a.pdf", "b.pdf" }, documents.Select(d => d.Value<string>("originalFilename")));
            var second = JObject.Parse(documents[1]["variables"].ToString());
            Assert.Equal(new[] { "R42-D2", "b.pdf", "application/unknown" }, new[] { "Client_Ref", "filename", "mime" }.Select(l => second.Value<string>(l)));
            Assert.Equal(10, documents[1]["file"].Value<int>("size"));
        }

        [Fact]
        public void ARefusedFormatRollsTheBatchBack()
        {
            string config = server.WriteConfig("jpg");
            server.WriteFile("c.jpg", "jpg");
            string execute = server.WriteFile("jpg-run.xml",
                "<execute><signal type=\"StartBatch\" name=\"J1\"/><object type=\"Photo\" name=\"C\"><file>c.jpg</file></object>" +
                "<signal type=\"EndBatch\" name=\"J1\"/></execute>");
            string error = Path.Combine(server.Directory, "jpg-error.txt");

            Assert.Equal(-7, Console(config, "/target:DrareNo.LanvaLio", "/execute:" + execute, "/error:" + error));

            Assert.Contains("jpg is not supported", File.ReadAllText(error));
            Assert.Equal("rollback", server.Batch("J1")["state"].Value<string>("value"));
        }

        /// <summary>
        /// tif: each file is a page of the document the StartDocument opened. A page that fails
        /// rolls the batch back; the rest of that batch passes unsent, and the next batch starts anew.
        /// </summary>
        [Fact]
        public void AFailedPageRollsTheBatchBackAndTheNextBatchStartsAnew()
        {
            var output = new DrareNo.Api.Output();
            Assert.True(output.Load("DrareNo.LanvaLio"));
            Assert.True(output.Initialize(server.WriteConfig("tif"), null, null));
            string[] pages = { server.WriteFile("p1.tif", "II*1"), server.WriteFile("p2.tif", "II*2"), server.WriteFile("p3.tif", "II*3") };

            Assert.True(output.AddSignal("StartBatch", "T1"));
            Assert.True(output.AddSignal("StartDocument", "D1"));
            Assert.False(output.AddObject("Scan", "D1", new[] { pages[0], Path.Combine(server.Directory, "missing.tif") }));
            Assert.Contains("Failed to create page", output.GetLastError().Text);
            Assert.True(output.AddObject("Scan", "D2", new[] { pages[1] }));
            Assert.True(output.AddSignal("EndBatch", "T1"));
            Assert.Equal("rollback", server.Batch("T1")["state"].Value<string>("value"));

            Assert.True(output.AddSignal("StartBatch", "T2"));
            Assert.True(output.AddSignal("StartDocument", "D1"));
            Assert.True(output.AddObject("Scan", "D1", new[] { pages[0], pages[1] }));
            Assert.True(output.AddSignal("StartDocument", "D2"));
            Assert.True(output.AddObject("Scan", "D2", new[] { pages[2] }));
            Assert.True(output.AddSignal("EndBatch", "T2"));

            var batch = server.Batch("T2");
            Assert.Equal("commit", batch["state"].Value<string>("value"));
            string code = batch["code"].Value<string>("code");
            var unit = ((JArray)server.Get($"/code({code})/unit")).Single();
            string documents = $"/code({code})/unit/code({unit["code"].Value<string>("code")})/document";
            var pageNames = ((JArray)server.Get(documents)).Select(d =>
                string.Join(",", server.Get($"{documents}/code({d["code"].Value<string>("code")})/page").Select(p => p.Value<string>("originalFilename"))));
            Assert.Equal(new[] { "p1.tif,p2.tif", "p3.tif" }, pageNames);
        }
    }
}
