using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using CyvaTixApi;
using IPSx.Updater;
using IPSxCore;
using IPSxManager;
using Xunit;

/// <summary>
/// What of the manager's views (011) runs without WPF: the batch list's date column filter and the update check
/// against the update-server stand-in. The views themselves need WPF.
/// </summary>
public class IPSxManagerTests : IDisposable
{
    private readonly string dir = Path.Combine(Path.GetTempPath(), "IPSxManagerTests-" + Guid.NewGuid().ToString("N"));
    private readonly string assemblyName = SystemVariables.AssemblyName;
    private readonly Version version = SystemVariables.ApplicationVersion;

    public void Dispose()
    {
        SystemVariables.AssemblyName = assemblyName;
        SystemVariables.ApplicationVersion = version;
        SystemVariables.SetDataDir(null);
        UpdateManager.Init();
        if (Directory.Exists(dir))
            Directory.Delete(dir, true);
    }

    [Fact]
    public void TheBatchListsDateFilterHidesBatchesOutsideItsRange()
    {
        var filter = new DateFilter();
        Assert.False(filter.Filter(DateTime.Now.AddYears(-5)));

        filter.All = false;
        filter.Today = true;
        Assert.False(filter.Filter(DateTime.Now));
        Assert.True(filter.Filter(DateTime.Today.AddDays(-1)));
        Assert.True(filter.Filter(DateTime.Today.AddDays(2)));

        // The last n hours (Unit 1).
        filter.Today = false;
        filter.Custom = true;
        filter.Unit = 1;
        filter.Value = 2;
        Assert.False(filter.Filter(DateTime.Now.AddHours(-1)));
        Assert.True(filter.Filter(DateTime.Now.AddHours(-3)));
    }

    [Fact]
    public void TheUpdateCheckListsTheServersNewerVersionsAndFetchesTheirReleaseNotes()
    {
        var folder = Directory.CreateDirectory(Path.Combine(dir, "server", "Capture")).FullName;
        foreach (var name in new[] { "1.5.0.0.zip", "2.1.zip", "2.2.zip", "2.0.1.zip", "3.0.zip", "readme.txt" })
            File.WriteAllText(Path.Combine(folder, name), "zip");
        File.WriteAllText(Path.Combine(folder, "3.0.html"), "<p>What's new in 3.0</p>");
        SystemVariables.SetDataDir(Path.Combine(dir, "data"));
        SystemVariables.AssemblyName = "Capture";
        SystemVariables.ApplicationVersion = new Version(2, 0, 0, 0);

        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        UpdateManager.SaveUpdateInformation(new Update { ServerUrl = "http://127.0.0.1:" + port + "/" });
        var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateServer.exe");
        var server = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {port} \"{Path.Combine(dir, "server")}\"") { UseShellExecute = false, RedirectStandardOutput = true });
        server.StandardOutput.ReadLine();
        try
        {
            UpdateManager.Init();
            Assert.True(UpdateManager.IsUpdateAvailable());
            Assert.Equal(new[] { "3.0", "2.2", "2.1" }, UpdateManager.LastThreeAvailableVersions.Select(v => v.Version));

            UpdateManager.AskedVersion = UpdateManager.LastVersion;
            Assert.True(UpdateManager.DownloadReleaseNote());
            Assert.Equal("<p>What's new in 3.0</p>", File.ReadAllText(Path.Combine(Path.GetTempPath(), "releaseNotes.html")));
            UpdateManager.AskedVersion = "2.2";
            Assert.False(UpdateManager.DownloadReleaseNote());
            UpdateManager.ClearTempFiles();
        }
        finally
        {
            server.Kill();
            server.WaitForExit();
        }

        // The server gone: no update, one more time-out.
        int timeOuts = UpdateManager.NbrTimeOut;
        Assert.False(UpdateManager.IsUpdateAvailable());
        Assert.Equal(timeOuts + 1, UpdateManager.NbrTimeOut);
    }
}
