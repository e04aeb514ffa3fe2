using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using DrareNo;
using DrareNo.Base;
using Xunit;

// Runs against the servers tests/Backend.Tests/ftp/start.sh starts on 127.0.0.1: vsftpd (FTP and
// FTPS, port 2121) and OpenSSH (SFTP, port 2222), both with their root in /srv/drareno-ftp/root.
public class FtpConnectorTests
{
    const string Host = "127.0.0.1";
    const string User = "drarenoftp";
    const string Secret = "drareno-secret";
    const string KeyFile = "/srv/drareno-ftp/etc/client_key";
    const string KeyPassphrase = "drareno-key";
    const string ServerRoot = "/srv/drareno-ftp/root";

    // Overwrite codes of a rule: 0 keeps what exists, 1 renames, 2 replaces.
    const int Keep = 0, Rename = 1, Replace = 2;

    readonly string _dir = Path.Combine(Path.GetTempPath(), "drareno-ftp-" + Guid.NewGuid().ToString("N"));

    public FtpConnectorTests()
    {
        Directory.CreateDirectory(_dir);
        File.WriteAllText(Path.Combine(_dir, "a.txt"), "one");
        File.WriteAllText(Path.Combine(_dir, "b.txt"), "two");
    }

    static int Port(int protocol) => protocol == 2 ? 2222 : 2121;

    /// <summary>Fails at once, with how to start it, when the test server does not answer.</summary>
    static void RequireServer(int protocol)
    {
        using (var client = new TcpClient())
        {
            try
            {
                if (client.ConnectAsync(Host, Port(protocol)).Wait(10000))
                    return;
            }
            catch (AggregateException)
            {
            }
            throw new InvalidOperationException(String.Format(
                "No {0} server on {1}:{2}: run tests/Backend.Tests/ftp/start.sh (as root; needs vsftpd and openssh-server)",
                protocol == 2 ? "SFTP" : "FTP", Host, Port(protocol)));
        }
    }

    static string Unique() => "T" + Guid.NewGuid().ToString("N").Substring(0, 8);

    static string ConnectionAttributes(int protocol, bool key = false, string password = Secret) =>
        String.Format("protocol=\"{0}\" server=\"{1}\" port=\"{2}\" username=\"{3}\" password=\"{4}\"", protocol, Host, Port(protocol), User,
            Crypto.Encrypt(key ? KeyPassphrase : password)) +
        (protocol == 2 ? " disablestricthostkeyverification=\"True\"" : "") +
        (key ? " authmode=\"1\" keypath=\"" + KeyFile + "\"" : "");

    /// <summary>A configuration with one folder rule ("out" + the object's name) and one document rule.</summary>
    string WriteConfig(string connection, int folderMode, int documentMode)
    {
        var file = Path.Combine(_dir, "config-" + Guid.NewGuid().ToString("N") + ".xml");
        File.WriteAllText(file,
            "<config target=\"DrareNo.FTP.dll\"><connection name=\"test\" " + connection + "><ruleset name=\"r\">" +
            "<rule type=\"folder\" path=\"&quot;out&quot;\" name=\"name\" overwrite=\"" + folderMode + "\"/>" +
            "<rule type=\"document\" overwrite=\"" + documentMode + "\"/>" +
            "</ruleset></connection></config>");
        return file;
    }

    /// <summary>Uploads the files as an object named name; the error text when it fails.</summary>
    string Upload(int protocol, int folderMode, int documentMode, string name, params string[] files)
    {
        var output = new DrareNo.Api.Output();
        Assert.True(output.Load("FTP"));
        Assert.True(output.Initialize(WriteConfig(ConnectionAttributes(protocol), folderMode, documentMode), null, null));
        return output.AddObject("document", name, files.Select(f => Path.Combine(_dir, f)))
            ? null
            : output.GetLastError().ToString();
    }

    static string Server(params string[] path) => File.ReadAllText(Path.Combine(new[] {ServerRoot, "out"}.Concat(path).ToArray()));

    [Theory]
    [InlineData(0, false)]
    [InlineData(1, false)]
    [InlineData(2, false)]
    [InlineData(2, true)]
    public void ConsoleUploadsTheFilesIntoTheRuleFolder(int protocol, bool key)
    {
        RequireServer(protocol);
        var name = Unique();
        var config = WriteConfig(ConnectionAttributes(protocol, key), Keep, Keep);
        var execute = Path.Combine(_dir, "execute.xml");
        File.WriteAllText(execute, "<execute><object type=\"document\" name=\"" + name + "\"><file>a.txt</file><file>b.txt</file></object></execute>");
        var errFile = Path.Combine(_dir, "error.txt");
        var main = Assembly.Load("DrareNo.Console").GetType("DrareNo.Console.Program")
            .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);

        var code = (int) main.Invoke(null, new object[] {new[] {config, "/target:FTP", "/execute:" + execute, "/error:" + errFile}});

        Assert.True(code == 0, File.Exists(errFile) ? File.ReadAllText(errFile) : "exit code " + code);
        Assert.Equal("one", Server(name, "a.txt"));
        Assert.Equal("two", Server(name, "b.txt"));
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    public void OverwriteModesOnAnExistingFolderAndFile(int protocol)
    {
        RequireServer(protocol);
        var name = Unique();
        Assert.Null(Upload(protocol, Keep, Keep, name, "a.txt"));
        File.WriteAllText(Path.Combine(_dir, "a.txt"), "ONE");

        // Keep: the folder is reused, the existing file left as it is and the next file still sent.
        Assert.Null(Upload(protocol, Keep, Keep, name, "a.txt", "b.txt"));
        Assert.Equal("one", Server(name, "a.txt"));
        Assert.Equal("two", Server(name, "b.txt"));

        Assert.Null(Upload(protocol, Keep, Rename, name, "a.txt"));
        Assert.Equal("ONE", Server(name, "a (1).txt"));

        // Replace: only SFTP replaces a file; FTP and FTPS refuse it as existing.
        var error = Upload(protocol, Keep, Replace, name, "a.txt");
        if (protocol == 2)
        {
            Assert.Null(error);
            Assert.Equal("ONE", Server(name, "a.txt"));
        }
        else
        {
            Assert.Contains("already exists", error);
            Assert.Equal("one", Server(name, "a.txt"));
        }

        Assert.Null(Upload(protocol, Rename, Keep, name, "a.txt"));
        Assert.Equal("ONE", Server(name + " (1)", "a.txt"));

        Assert.Contains("Folder " + name + " already exists", Upload(protocol, Replace, Keep, name, "a.txt"));
    }

    [Fact]
    public void ConfigurationIsSavedAndReadBack()
    {
        var config = new DrareNo.Api.Config();
        Assert.True(config.Load("FTP"));
        foreach (var p in new Dictionary<string, string>
                 {
                     {"protocol", "2"}, {"server", Host}, {"port", "2222"}, {"hostkeyfingerprint", "SHA256:abc"},
                     {"username", User}, {"authmode", "1"}, {"password", KeyPassphrase}, {"keypath", KeyFile},
                     {"certpath", ""}, {"disablestricthostkeyverification", "True"}, {"objecttype", "document"}
                 })
            Assert.True(config.SetParameter(p.Key, p.Value));
        var saved = config.GetParameter("configuration");
        var file = Path.Combine(_dir, "saved.xml");
        File.WriteAllText(file, saved);

        var output = (OutputBaseApi) Activator.CreateInstance(Assembly.Load("DrareNo.FTP").GetType("DrareNo.FTP.OutputApi"));
        Assert.True(output.Initialize(file, null, null), output.GetLastError()?.ToString());
        output.SetParameter("objecttype", "document");
        Assert.Equal(saved, output.GetParameter("configuration"));

        // Written again by the configuration itself (as the setup dialog does) and read back.
        output.Config.FileName = Path.Combine(_dir, "written.xml");
        Assert.True(output.Config.WriteConfig());
        var again = (OutputBaseApi) Activator.CreateInstance(output.GetType());
        Assert.True(again.Initialize(output.Config.FileName, null, null), again.GetLastError()?.ToString());
        again.SetParameter("objecttype", "document");
        Assert.Equal(saved, again.GetParameter("configuration"));
    }

    [Theory]
    [InlineData(0)]
    [InlineData(2)]
    public void AWrongPasswordIsReported(int protocol)
    {
        RequireServer(protocol);
        var output = new DrareNo.Api.Output();
        Assert.True(output.Load("FTP"));
        Assert.True(output.Initialize(WriteConfig(ConnectionAttributes(protocol, password: "wrong"), Keep, Keep), null, null));

        Assert.False(output.AddObject("document", Unique(), new[] {Path.Combine(_dir, "a.txt")}));
        Assert.NotNull(output.GetLastError());
    }

    [Theory]
    [InlineData(0)]
    [InlineData(2)]
    public void BrowsesTheServerFolders(int protocol)
    {
        RequireServer(protocol);
        var name = Unique();
        Assert.Null(Upload(protocol, Keep, Keep, name, "a.txt"));
        var config = new DrareNo.Api.Config();
        Assert.True(config.Load("FTP"));
        foreach (var p in new[] {"protocol=" + protocol, "server=" + Host, "port=" + Port(protocol), "username=" + User, "password=" + Secret, "disablestricthostkeyverification=True"})
            config.SetParameter(p.Substring(0, p.IndexOf('=')), p.Substring(p.IndexOf('=') + 1));

        Assert.Equal("/", config.GetNodes("").Single().Id);
        Assert.Contains(name, config.GetNodes("out").Select(n => n.Name));
    }
}
