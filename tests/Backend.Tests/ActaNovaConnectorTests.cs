using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Xml.Linq;
using DrareNo;
using DrareNo.Base;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The scan process service stand-in (stubs/ScanProcessService) on 127.0.0.1: user scan (password secret) in the
    /// groups Mail room (G-20) and Building office (G-10); the account running the tests, its Windows user, in
    /// Archive (G-30). Registered items land in folders under Store.
    /// </summary>
    public sealed class ActaNovaServiceFixture : IDisposable
    {
        readonly Process server;

        public ActaNovaServiceFixture()
        {
            Directory = Path.Combine(Path.GetTempPath(), "actanova-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(Directory);
            Store = Path.Combine(Directory, "store");
            SetWindowsAuthentication(false);
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Url = $"http://127.0.0.1:{port}/ScanProcessService2.asmx";
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ScanProcessService.exe");
            server = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {port} \"{Path.Combine(Directory, "service.xml")}\" \"{Store}\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            server.StandardOutput.ReadLine();
        }

        public string Url { get; }
        public string Directory { get; }
        public string Store { get; }

        /// <summary>The service reads its file at each request: this switches its Windows authentication.</summary>
        public void SetWindowsAuthentication(bool on)
        {
            File.WriteAllText(Path.Combine(Directory, "service.xml"), $@"<service windowsAuthentication=""{on.ToString().ToLower()}"">
  <group id=""G-20"" name=""Mail room""/><group id=""G-10"" name=""Building office""/><group id=""G-30"" name=""Archive""/>
  <user name=""scan"" password=""secret""><group id=""G-20""/><group id=""G-10""/></user>
  <user name=""{Environment.UserName}""><group id=""G-30""/></user>
</service>");
        }

        /// <summary>The items registered so far, in order.</summary>
        public XElement[] Items() => System.IO.Directory.Exists(Store)
            ? System.IO.Directory.GetDirectories(Store).OrderBy(d => d).Select(d => XElement.Load(Path.Combine(d, "incoming.xml"))).ToArray()
            : new XElement[0];

        public string Content(XElement item, string name) => File.ReadAllText(Path.Combine(Store, (string)item.Attribute("id"), name));

        public void Dispose()
        {
            server.Kill();
            System.IO.Directory.Delete(Directory, true);
        }
    }

    // Connector 028 (target ActaNova), run from the console 027 and through the host's configuration facade.
    [Collection("WinForms dialogs")]
    public class ActaNovaConnectorTests : IClassFixture<ActaNovaServiceFixture>
    {
        readonly ActaNovaServiceFixture service;

        public ActaNovaConnectorTests(ActaNovaServiceFixture service)
        {
            this.service = service;
            service.SetWindowsAuthentication(false);
        }

        /// <summary>Writes a config of the rules given (form login as user), an execution file of the objects ("name|file,file") and runs 027 /execute.</summary>
        int Run(string user, string rules, params string[] objects)
        {
            string config = Path.Combine(service.Directory, "config.xml");
            File.WriteAllText(config, $@"<config target=""DrareNo.ActaNova.dll"">
  <connection name=""Service"" server=""{service.Url}"" authMode=""1"" username=""{user}"" password=""{Crypto.Encrypt("secret")}"" timeout=""30"">
    <ruleset name=""Mail"" type=""Letter"">{rules}</ruleset>
  </connection>
</config>");
            var execute = new XElement("execute");
            foreach (var o in objects.Select(o => o.Split('|')))
            {
                execute.Add(new XElement("field", new XAttribute("name", "Letter.Sender"), "Sender of " + o[0]));
                var obj = new XElement("object", new XAttribute("type", "Letter"), new XAttribute("name", o[0]));
                foreach (var file in o[1].Split(','))
                {
                    File.WriteAllText(Path.Combine(service.Directory, file), "content of " + file);
                    obj.Add(new XElement("file", file));
                }
                execute.Add(obj);
            }
            string input = Path.Combine(service.Directory, "execute.xml");
            execute.Save(input);
            var main = Assembly.Load("DrareNo.Console").GetType("DrareNo.Console.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            return (int)main.Invoke(null, new object[] { new[] { config, "/target:DrareNo.ActaNova", "/execute:" + input, "/error:" + Path.Combine(service.Directory, "error.txt") } });
        }

        DrareNo.Api.Config Connect(string authMode, string user)
        {
            var config = new DrareNo.Api.Config();
            Assert.True(config.Load("DrareNo.ActaNova"));
            config.SetParameter("server", service.Url);
            config.SetParameter("authMode", authMode);
            config.SetParameter("username", user);
            config.SetParameter("password", "secret");
            return config;
        }

        [Fact]
        public void RegistersEachObjectWithItsFilesFromTheConsole()
        {
            int before = service.Items().Length;

            Assert.Equal(0, Run("scan", @"<rule type=""G-20"" class=""Incoming"">
                <field label=""Subject"">""Letter "" + name</field><field label=""Sender"">fields[""Letter.Sender""]</field>
                <field label=""Barcode"">""BC-"" + name</field></rule>", "L1|a.tif,b.pdf", "L2|c.tif"));

            var items = service.Items().Skip(before).ToArray();
            Assert.Equal(2, items.Length);
            // The user named in the form login's SOAP header registered them, into the rule's group.
            Assert.All(items, i => Assert.Equal("scan", (string)i.Attribute("user")));
            Assert.All(items, i => Assert.Equal("G-20", (string)i.Attribute("group")));
            Assert.Equal(new[] { "Letter L1", "Letter L2" }, items.Select(i => (string)i.Element("Subject")));
            Assert.Equal("Sender of L2", (string)items[1].Element("Sender"));
            Assert.Equal("Incoming", (string)items[0].Element("IncomingType"));
            Assert.Equal(new[] { "a.tif", "b.pdf" }, items[0].Element("Attachments").Elements().Select(a => (string)a.Element("FileName")));
            Assert.All(items[0].Element("Attachments").Elements(), a => Assert.Equal("BC-L1", (string)a.Element("Barcode")));
            Assert.Equal("content of b.pdf", service.Content(items[0], "b.pdf"));
            Assert.Equal("content of c.tif", service.Content(items[1], "c.tif"));
        }

        [Fact]
        public void ListsTheUsersGroupsAsTypesWithTheFixedClassesAndFields()
        {
            var config = Connect("1", "scan");

            Assert.Equal(new[] { "Building office", "Mail room", "None" }, config.GetObjectTypes(null).Select(t => t.Name));
            Assert.Equal(new[] { "G-10", "G-20", "" }, config.GetObjectTypes(null).Select(t => t.Id));
            Assert.Equal(new[] { "Incoming", "Burgeranliegen" }, config.GetObjectClasses(null).Select(c => c.Id));
            Assert.Equal(new[] { "Subject", "Sender", "IncomingType", "DefaultProcessTemplateID", "ApplicationContextID", "SubjectAreaID", "TenantID", "Description", "Barcode" },
                config.GetIndexFields(null).Select(f => f.Id));
        }

        /// <summary>The setup dialog (027's /setup) lists the user's groups on Connect and writes the group, class and field expression chosen.</summary>
        [Fact]
        public void SetupWritesTheChosenGroupClassAndField()
        {
            string path = Path.Combine(service.Directory, "setup.xml");
            File.WriteAllText(path, $"<config target=\"DrareNo.ActaNova.dll\"><connection name=\"Service\" server=\"{service.Url}\" authMode=\"1\" username=\"scan\" password=\"{Crypto.Encrypt("secret")}\"/></config>");
            var assembly = Assembly.Load("DrareNo.ActaNova");
            var config = (ConfigBase)Activator.CreateInstance(assembly.GetType("DrareNo.ActaNova.Config"), true);
            config.Load(path);
            using (var dialog = (IDisposable)Activator.CreateInstance(assembly.GetType("DrareNo.ActaNova.DlgSetup"), true))
            {
                var type = dialog.GetType();
                dynamic Control(string name) => type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                void Click(string name) => type.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
                type.GetMethod("Init").Invoke(dialog, new object[] { config });
                Click("btnConnect_Click");
                Assert.Equal(3, Control("cbGroup").Items.Count);
                Control("cbGroup").SelectedIndex = 1;
                Control("cbClass").SelectedIndex = 1;
                Control("gridFields").Rows[0].Cells[1].Value = "name";
                Click("btnOK_Click");
            }

            string xml = File.ReadAllText(path);
            Assert.Contains("type=\"G-20\" class=\"Burgeranliegen\"", xml);
            Assert.Contains("<field label=\"Subject\">name</field>", xml);
            Assert.DoesNotContain("secret", xml);
        }

        /// <summary>The configuration the host gets from the connector reads back with its login mode, password and rule.</summary>
        [Fact]
        public void WritesAConfigurationThatReadsBackItsLoginAndRule()
        {
            var api = Connect("2", "scan");
            api.SetParameter("objectType", "G-20");
            api.SetParameter("objectClass", "Burgeranliegen");
            api.SetIndexFields(null, "Subject", "name");
            string path = Path.Combine(service.Directory, "written.xml");
            File.WriteAllText(path, api.GetParameter("configuration"));

            var assembly = Assembly.Load("DrareNo.ActaNova");
            var config = (ConfigBase)Activator.CreateInstance(assembly.GetType("DrareNo.ActaNova.Config"), true);
            config.Load(path);
            var connection = config.Connections.Single();
            string Internal(object o, string name) => (string)o.GetType().GetProperty(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
            Assert.Equal("2", Internal(connection, "AuthMode"));
            Assert.Equal("secret", Internal(connection, "Password"));
            var rule = connection.RuleSets.Single().Rules.Single();
            Assert.Equal("G-20", Internal(rule, "ObjectType"));
            Assert.Equal("Burgeranliegen", Internal(rule, "ObjectClass"));
            Assert.Equal("name", rule.Fields.Single(f => f.Label == "Subject").Value);
        }

        /// <summary>
        /// Each rule registers its own item with all the files: without type no group is sent, the class Burgeranliegen
        /// makes a citizen concern unless an IncomingType field says otherwise, the description goes on every
        /// attachment, and a field whose expression fails is left out.
        /// </summary>
        [Fact]
        public void EachRuleRegistersItsOwnItemWithTheGroupClassAndFieldsItNames()
        {
            int before = service.Items().Length;

            Assert.Equal(0, Run("scan", @"
                <rule class=""Burgeranliegen""><field label=""Description"">""Page of "" + name</field></rule>
                <rule type=""G-10"" class=""Burgeranliegen""><field label=""IncomingType"">""Incoming""</field>
                  <field label=""Sender"">fields[""Letter.Missing""]</field><field label=""TenantID"">""T1""</field></rule>", "L3|d.tif,e.tif"));

            var items = service.Items().Skip(before).ToArray();
            Assert.Equal(2, items.Length);
            Assert.Equal("", (string)items[0].Attribute("group"));
            Assert.Equal("CitizenConcern", (string)items[0].Element("IncomingType"));
            Assert.All(items[0].Element("Attachments").Elements(), a => Assert.Equal("Page of L3", (string)a.Element("Description")));
            Assert.Equal("G-10", (string)items[1].Attribute("group"));
            Assert.Equal("Incoming", (string)items[1].Element("IncomingType"));
            Assert.Null(items[1].Element("Sender"));
            Assert.Equal("T1", (string)items[1].Element("TenantID"));
            Assert.All(items, i => Assert.Equal(2, i.Element("Attachments").Elements().Count()));
        }

        /// <summary>Mode 0 needs the service's Windows authentication, mode 2 uses it or falls back to the form login.</summary>
        [Fact]
        public void LogsInWithWindowsOrFallsBackToTheFormLogin()
        {
            service.SetWindowsAuthentication(true);
            Assert.Equal(new[] { "Archive", "None" }, Connect("0", "scan").GetObjectTypes(null).Select(t => t.Name));
            Assert.Equal(new[] { "Archive", "None" }, Connect("2", "scan").GetObjectTypes(null).Select(t => t.Name));

            service.SetWindowsAuthentication(false);
            Assert.Equal(new[] { "Building office", "Mail room", "None" }, Connect("2", "scan").GetObjectTypes(null).Select(t => t.Name));
            var windows = Connect("0", "scan");
            Assert.Empty(windows.GetObjectTypes(null));
            Assert.Equal(ErrorCode.FeatureNotSupported, windows.GetLastError().GetCode());
        }

        [Fact]
        public void RefusesAnUnknownUserAndAGroupNotTheUsers()
        {
            int before = service.Items().Length;

            Assert.Equal(-7, Run("nobody", @"<rule type=""G-20"" class=""Incoming""/>", "L4|f.tif"));
            Assert.Contains("User doesn't exist for request", File.ReadAllText(Path.Combine(service.Directory, "error.txt")));
            Assert.Equal(-7, Run("scan", @"<rule type=""G-30"" class=""Incoming""/>", "L5|g.tif"));

            Assert.Equal(before, service.Items().Length);
        }
    }
}
