using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using CyvaTixApi;
using IPSxCore;
using Xunit;

// The project server (020) started from IPSxServer.exe under mono-service, on 127.0.0.1 and a free port, over a
// repository in a temporary folder; clients through 023's ProjectClient and remote services.
public sealed class IPSxServerFixture : IDisposable
{
    readonly Process _server;
    readonly string _bin = Path.Combine(Path.GetTempPath(), "ipsx-bin-" + Guid.NewGuid().ToString("N"));

    public IPSxServerFixture()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        Port = ((IPEndPoint) listener.LocalEndpoint).Port;
        listener.Stop();
        Repository = Path.Combine(_bin, "data", "LocalProjects");
        Directory.CreateDirectory(Repository);
        File.WriteAllText(Path.Combine(Repository, "users.ipmx"), "<Users>\n" + UserXml(AliceId, "alice", OperatorsId) + "\n" + UserXml(Guid.NewGuid(), "bob") + "\n</Users>");
        File.WriteAllText(Path.Combine(Repository, "groups.ipmx"), $"<Groups>\n<Group guid=\"{OperatorsId}\" name=\"Operators\"><Description><![CDATA[Scan]]></Description></Group>\n</Groups>");
        // The program's folder seen through links, with its own settings: the port and the repository.
        foreach (var file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
            Process.Start("ln", $"-s \"{file}\" \"{_bin}\"").WaitForExit();
        File.Delete(Path.Combine(_bin, "IPSxServer.exe.config"));
        File.WriteAllText(Path.Combine(_bin, "IPSxServer.exe.config"), $"<configuration><appSettings><add key=\"port\" value=\"{Port}\"/><add key=\"dataDir\" value=\"{_bin}/data\"/></appSettings></configuration>");
        _server = Process.Start(new ProcessStartInfo("mono-service", $"--no-daemon -l:\"{_bin}/lock\" IPSxServer.exe") {UseShellExecute = false, WorkingDirectory = _bin});
        for (var i = 0; i < 100; i++)
        {
            try { using (new TcpClient("127.0.0.1", Port)) break; }
            catch (SocketException) { Thread.Sleep(200); }
        }
    }

    // A user of the server (its password Secret1a kept as the shared secret of its salt).
    static string UserXml(Guid id, string name, params Guid[] groups)
    {
        var salt = Crypto.GenerateSalt();
        return $"<User guid=\"{id}\" name=\"{name}\" password=\"{Crypto.GenerateSharedPassword("Secret1a", salt)}\" accountSalt=\"{salt}\" status=\"Active\"><Memberships>"
            + string.Concat(groups.Select(g => $"<GroupRef id=\"{g}\"/>")) + "</Memberships></User>";
    }

    public static readonly Guid AliceId = Guid.NewGuid();
    public static readonly Guid OperatorsId = Guid.NewGuid();
    public int Port { get; }
    public string Repository { get; }

    // A station's project service of the server, logged in as alice; its copy of the server's files is kept under the test's data folder.
    public ProjectManagerRemoteService Remote(string user = "alice")
    {
        SystemVariables.SetDataDir(Path.Combine(_bin, "station"));
        var server = new ManagedProjectServer("127.0.0.1", Port, "test");
        server.CheckAvailability();
        var remote = new ProjectManagerRemoteService(server, false);
        Assert.True(remote.Open(), remote.ConnectionError);
        Assert.NotNull(remote.Login(user, "Secret1a"));
        Assert.True(remote.Init(), remote.ConnectionError);
        return remote;
    }

    public ProjectClient Client()
    {
        var client = new ProjectClient("127.0.0.1:" + Port, false);
        Assert.True(client.Open());
        return client;
    }

    public void Dispose()
    {
        // Stopped as a service is (its connections counted off), then removed.
        Process.Start("kill", _server.Id.ToString()).WaitForExit();
        _server.WaitForExit(10000);
        SystemVariables.SetDataDir(null);
        Directory.Delete(_bin, true);
    }
}

public class IPSxServerTests : IClassFixture<IPSxServerFixture>
{
    readonly IPSxServerFixture _server;

    public IPSxServerTests(IPSxServerFixture server) => _server = server;

    [Fact]
    public void LogsInARemoteUserAndRefusesAWrongPassword()
    {
        var client = _server.Client();
        Assert.Null(client.Login("alice", "wrong"));
        var user = client.Login("alice", "Secret1a");
        Assert.Equal(IPSxServerFixture.AliceId, user.Id);
        Assert.Equal(IPSxServerFixture.AliceId, client.Token);

        // The server counts alice's connection under her id (for the stations' network status).
        var counter = new InterprocessCounter();
        counter.Init("Global\\IPSxServer-NetworkStatus:" + IPSxServerFixture.AliceId);
        Assert.Equal(1, counter.Count());
    }

    // A managed project with its capture activity, created on the server; the station's list is read again.
    static ManagedProject NewProject(ProjectManagerRemoteService remote, string name)
    {
        var project = new ManagedProject { Id = Guid.NewGuid(), Name = name };
        project.Activities.Add(new CyvaTixApi.Activity(CyvaTixApi.Activity.CaptureName, ExecutionMode.Manual));
        remote.CreateManagedProject(project).RunSynchronously();
        remote.UpdateManagedProjects();
        return project;
    }

    [Fact]
    public void UploadsAManagedProjectListsItAndDownloadsItBack()
    {
        var remote = _server.Remote();
        var project = NewProject(remote, "Invoices");
        var folder = remote.GetManagedProjectFiles(project);
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, "project.ipsx"), "<Project/>");
        remote.PutManagedProject(project, null, true).RunSynchronously();
        Assert.Contains(remote.ManagedProjects, p => p.Id == project.Id && p.Name == "Invoices");
        Directory.Delete(folder, true);
        Assert.Equal("<Project/>", File.ReadAllText(Path.Combine(remote.DownloadManagedProjectFiles(project), "project.ipsx")));
    }

    [Fact]
    public void UploadsABatchLocksItAndDownloadsIt()
    {
        var alice = _server.Remote();
        var project = NewProject(alice, "Mail");
        var batch = alice.CreateManagedBatchSync("B1", project.Id, Guid.NewGuid());
        var folder = Path.Combine(alice.ProjectManagerService.CurrentConfiguration.RepositoryPath, "Batches", project.Id.ToString(), batch.Id.ToString());
        var page = Enumerable.Range(0, 100000).Select(i => (byte) i).ToArray();
        Directory.CreateDirectory(folder);
        File.WriteAllBytes(Path.Combine(folder, "page1.tif"), page);
        Assert.Equal(page.Length, alice.UploadBatchSync(project.Id, batch.Id));
        Assert.Contains(batch.Id, alice.GetBatchIds(project.Id));

        // Locked by alice since its creation: bob gets it once she lets it go.
        var bob = _server.Remote("bob");
        Assert.False(bob.TryLockBatch(project.Id, batch));
        Assert.True(alice.TryUnlockBatch(project.Id, batch));
        Assert.True(bob.TryLockBatch(project.Id, batch));

        Directory.Delete(folder, true);
        Assert.Equal(page.Length, bob.DownloadBatchSync(project.Id, batch.Id));
        Assert.Equal(page, File.ReadAllBytes(Path.Combine(folder, "page1.tif")));
    }

    // A project's batch listing is refused to a call without a logged-in user's token.
    [Fact]
    public void RefusesBatchListingsWithoutAToken()
    {
        var project = NewProject(_server.Remote(), "Listings");
        Assert.ThrowsAny<System.ServiceModel.FaultException>(() => _server.Client().GetBatchIds(project.Id));
    }

    [Fact]
    public void ServesUsersGroupsCountersErrorsAndListings()
    {
        var remote = _server.Remote();
        Assert.Equal(new[] {"alice", "bob"}, remote.GetUserCollection().Select(u => u.Name).OrderBy(n => n));
        Assert.Contains(IPSxServerFixture.OperatorsId, remote.GetUserCollection().Single(u => u.Name == "alice").Memberships);
        Assert.Equal("Operators", Assert.Single(remote.GetGroupCollection()).Name);

        // A station keeps the server's users (022's AutoCheck) and logs them in against its copy with their own password.
        var kept = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "kept-" + Guid.NewGuid().ToString("N"))).FullName;
        try
        {
            var station = new ProjectManagerService(kept).CurrentConfiguration;
            AccessControl.Download(remote).Attach(station);
            station.SaveUsers(kept);
            var login = new ProjectManagerService(kept);
            Assert.Equal("WrongPwd", Assert.ThrowsAny<Exception>(() => login.Authenticate("alice", "", true)).Message);
            Assert.Equal("alice", login.Authenticate("alice", "Secret1a", true).Name);
        }
        finally
        {
            Directory.Delete(kept, true);
        }

        var project = NewProject(remote, "Counters");
        var invoice = new IndexingType(ItemType.Batch, "Invoice");
        remote.WriteCounter(project, "batch." + invoice.Guid + ".counter", 12);
        Assert.Equal(12, remote.ReadCounter(project, "batch", invoice));
        var client = _server.Client();
        client.Login("alice", "Secret1a");
        Assert.Equal(new[] {"counters"}, client.ListContentDir(Path.Combine("Projects", project.Id.ToString())));

        remote.SetManagedProjectError(project.Id, "disk full");
        Assert.Equal("disk full", remote.GetManagedProjectError(project.Id, true));
        Assert.True(string.IsNullOrEmpty(remote.GetManagedProjectError(project.Id)));

        // A call without a logged-in user's token is refused.
        Assert.ThrowsAny<System.ServiceModel.FaultException>(() => _server.Client().GetUserCollection());
    }
}
