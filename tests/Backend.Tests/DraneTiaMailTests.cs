using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using DraneTia;
using IPSxCore;
using Xunit;

// 016 (DraneTia.Mail) as PluginManager loads it, with the settings as the console and the service read them
// (Pegasus mode: the settings' own MAPI/SMTP choice and server).
public class DraneTiaMailTests : IDisposable
{
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "dranetia-mail-" + Guid.NewGuid().ToString("N"));

    public DraneTiaMailTests()
    {
        Directory.CreateDirectory(_dir);
        ConnectorMail.IsPegasusMode = true;
        Assert.True(PluginManager.Load("DraneTia.Mail.dll"));
    }

    public void Dispose()
    {
        ConnectorMail.IsPegasusMode = false;
        Directory.Delete(_dir, true);
    }

    private static ConnectorMailSettings Settings(string xml)
    {
        var settings = (ConnectorMailSettings)PluginManager.CreateSettings("ConnectorMail");
        using (var reader = XmlReader.Create(new StringReader(xml)))
        {
            reader.MoveToContent();
            settings.Read(reader);
        }
        return settings;
    }

    /// <summary>The SMTP stand-in on a free port of 127.0.0.1, listening, with the user scan@example.com (password secret); it writes each mail it takes into mails.</summary>
    internal static Process StartSmtpServer(string mails, out int port)
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SmtpServer.exe");
        var server = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {port} \"{mails}\" --user scan@example.com:secret") { UseShellExecute = false, RedirectStandardOutput = true });
        Assert.Contains("listening", server.StandardOutput.ReadLine());
        return server;
    }

    // Two documents, each with the file an output wrote at its last image and the page images an output wrote one per
    // step, go out as two mails through the SMTP stand-in on 127.0.0.1.
    [Fact]
    public void EachDocumentIsMailedWithItsFiles()
    {
        string mails = Path.Combine(_dir, "mails");
        var server = StartSmtpServer(mails, out int port);
        try
        {
            var settings = Settings("<Plugin protocol='smtp' priority='High' imageMode='False'>\n" +
                " <EmailServiceProvider name='SMTP' host='127.0.0.1' port='" + port + "' username='scan@example.com' password='secret' />\n" +
                " <To>\"ann@example.com;bob@example.com\"</To>\n <Cc>Document.Name + \"@example.com\"</Cc>\n</Plugin>");
            Assert.False(settings.HasError);

            var plugin = PluginManager.GetPlugin(PluginManager.GetFactory("ConnectorMail"));
            var context = plugin.Begin(settings);
            context.Stream = new StreamContext(new GlobalContext());
            foreach (var name in new[] { "D1", "D2" })
            {
                context.Stream.Global.Variables["Document.Name"] = name;
                for (int page = 1; page <= 2; page++)
                {
                    context.Stream.LastImage = page == 2;
                    string image = Path.Combine(_dir, name + "p" + page + ".png");
                    File.WriteAllText(image, "page");
                    context.Stream.Global.ClearOutputImages();
                    context.Stream.Global.AddOutputImage(image);
                    if (page == 2)
                    {
                        File.WriteAllText(Path.Combine(_dir, name + ".txt"), "pages of " + name);
                        context.Stream.Global.AddOutputDocument(Path.Combine(_dir, name + ".txt"));
                    }
                    plugin.Run(context);
                }
            }
            plugin.End(context);
            plugin.Free(context);

            var sent = Directory.GetFiles(mails, "*.eml").OrderBy(f => f).Select(File.ReadAllText).ToArray();
            Assert.Equal(2, sent.Length);
            for (int i = 0; i < 2; i++)
            {
                string name = "D" + (i + 1);
                Assert.Contains("Subject: " + name + "\r\n", sent[i]);
                Assert.Contains("To: ann@example.com, bob@example.com", sent[i]);
                Assert.Contains("Cc: " + name + "@example.com", sent[i]);
                Assert.Contains("X-Priority: 1", sent[i]);
                Assert.Equal(new[] { "filename=" + name + ".txt", "filename=" + name + "p1.png", "filename=" + name + "p2.png" }, sent[i].Split('\n').Where(l => l.Contains("attachment;")).Select(l => l.Trim().Split(' ').Last()));
            }
        }
        finally
        {
            server.Kill();
        }
    }

    // Without a recipient the settings are in error; with MAPI the helper programs are not here, so the send (of a
    // file) stops with the settings' own message.
    [Fact]
    public void EmptyRecipientIsRefusedAndMapiFailsCleanly()
    {
        var settings = Settings("<Plugin protocol='mapi' split='False' />");
        Assert.True(settings.HasError);
        settings.To.Expression = "\"ann@example.com\"";
        Assert.False(settings.HasError);

        var plugin = PluginManager.GetPlugin(PluginManager.GetFactory("ConnectorMail"));
        var context = plugin.Begin(settings);
        context.Stream = new StreamContext(new GlobalContext());
        context.Stream.Global.AddOutputDocument(typeof(DraneTiaMailTests).Assembly.Location);
        Assert.Equal("InvalidMapi", Assert.Throws<Exception>(() => plugin.End(context)).Message);
    }

    // Settings written by their own writer into a <Plugin> element with no whitespace between its elements (an XmlWriter
    // that does not indent) read back whole: recipients, subject, body, HTML flag and encoding.
    [Fact]
    public void SettingsReadBackWhatTheyWrite()
    {
        var settings = Settings("<Plugin protocol='smtp' isBodyHtml='True' bodyEncoding='utf-16' />");
        settings.To.Expression = "\"ann@example.com\"";
        settings.Cc.Expression = "\"bob@example.com\"";
        settings.Body.Expression = "\"<b>done</b>\"";
        var text = new StringWriter();
        using (var xml = XmlWriter.Create(text))
            settings.WriteSettings(xml);
        var read = Settings(text.ToString());
        Assert.Equal(("\"ann@example.com\"", "\"bob@example.com\"", "Document.Name", "\"<b>done</b>\"", true, "utf-16"),
            (read.To.Expression, read.Cc.Expression, read.Subject.Expression, read.Body.Expression, read.IsBodyHtml, read.BodyEncoding.WebName));
    }

    // The service provider chosen on the settings' copy (outside Pegasus mode: from the shared list) is kept when the
    // edit is confirmed.
    [Fact]
    public void TheProviderChosenOnTheCopyIsKept()
    {
        Directory.CreateDirectory(Path.Combine(_dir, "Settings"));
        File.WriteAllText(Path.Combine(_dir, "Settings", "emailserviceproviders.xml"),
            "<EmailServiceProviders>" +
            "<EmailServiceProvider id=\"" + Guid.NewGuid() + "\" name=\"Office\" host=\"office.example.com\" default=\"true\" />" +
            "<EmailServiceProvider id=\"" + Guid.NewGuid() + "\" name=\"Relay\" host=\"relay.example.com\" />" +
            "</EmailServiceProviders>");
        File.WriteAllText(Path.Combine(_dir, "Settings", "emailaddressbookproviders.xml"), "<EmailAddressBookProviders />");
        SystemVariables.SetDataDir(_dir);
        ConnectorMail.IsPegasusMode = false;
        try
        {
            var settings = (ConnectorMailSettings)PluginManager.CreateSettings("ConnectorMail");
            var copy = settings.Cloned;
            copy.EmailServiceProvider = copy.EmailServiceProviders.Single(p => p.Name == "Relay");
            settings.Update(true);
            Assert.Equal("Relay", settings.EmailServiceProvider.Name);
        }
        finally
        {
            SystemVariables.SetDataDir(null);
            // The address books read here are let go, so a later test reads its own file.
            typeof(EmailAddressBookProvidersSettings).GetField("instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        }
    }

    [Fact]
    public void AddressBookProvidersAreReadFromSettingsFile()
    {
        var dir = _dir;
        Directory.CreateDirectory(Path.Combine(dir, "Settings"));
        var id = Guid.NewGuid();
        File.WriteAllText(Path.Combine(dir, "Settings", "emailaddressbookproviders.xml"),
            "<EmailAddressBookProviders>" +
            "<EmailAddressBookProvider id=\"" + Guid.NewGuid() + "\" type=\"Mapi\" name=\"Local\" default=\"false\" />" +
            "<EmailAddressBookProvider id=\"" + id + "\" type=\"Mapi\" name=\"Office\" login=\"me\" default=\"true\" />" +
            "<EmailAddressBookProvider id=\"" + Guid.NewGuid() + "\" type=\"Missing\" name=\"Gone\" />" +
            "</EmailAddressBookProviders>");
        SystemVariables.SetDataDir(dir);
        try
        {
            var providers = EmailAddressBookProvidersSettings.Instance.EmailAddressBookProviders;
            Assert.Equal(2, providers.Count);
            var office = EmailAddressBookProvidersSettings.Instance.DefaultEmailAddressBookProvider;
            Assert.IsType<MapiEmailAddressBookProvider>(office);
            Assert.Equal(id, office.Id);
            Assert.Equal("me", office.Login);
            Assert.Equal(AuthenticationMode.Prohibited, office.AuthenticationMode);

            office.Name = "Office 2";
            EmailAddressBookProvidersSettings.Instance.WriteEmailAddressBookProviders();
            Assert.Contains("name=\"Office 2\"", File.ReadAllText(Path.Combine(dir, "Settings", "emailaddressbookproviders.xml")));
        }
        finally
        {
            SystemVariables.SetDataDir(null);
        }
    }

    // A provider edited in the settings' copy, none added or removed, is merged back.
    [Fact]
    public void AnEditedProviderIsMergedBackFromTheCopy()
    {
        Directory.CreateDirectory(Path.Combine(_dir, "Settings"));
        SystemVariables.SetDataDir(_dir);
        try
        {
            var providers = new EmailAddressBookProviderCollection { EmailAddressBookProvider.NewInstance(Guid.NewGuid(), "Mapi", "Office") };
            var copy = providers.Cloned;
            copy[0].Name = "Edited";
            providers.UpdateFrom(copy);
            Assert.Equal("Edited", providers[0].Name);
        }
        finally
        {
            SystemVariables.SetDataDir(null);
        }
    }
}
