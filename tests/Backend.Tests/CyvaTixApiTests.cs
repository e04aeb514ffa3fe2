using System;
using System.Collections.ObjectModel;
using System.Data.Odbc;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml.Linq;
using CyvaTixApi;
using IPSxCore;
using IPSxCore.Expression;
using Xunit;
using Activity = CyvaTixApi.Activity;

/// <summary>
/// The data folder of the tests' programs: its repository (LocalProjects, installed with an empty
/// user list) is the one the local project service opens the first time it is reached, so it is
/// set before; the plug-ins beside the tests are loaded and the automatic user runs, as 007 and
/// 022 start.
/// </summary>
public sealed class CyvaTixApiFixture : IDisposable
{
    public CyvaTixApiFixture()
    {
        Directory.CreateDirectory(Path.Combine(Dir, "LocalProjects", "Projects"));
        File.WriteAllText(Path.Combine(Dir, "LocalProjects", "users.ipmx"), "<Users />");
        File.WriteAllText(Template, "<Project version=\"8\" input=\"Folders\"><Name>Template</Name>" +
            "<InputType name=\"Folders\" plugin=\"InputFile\" default=\"true\" /><BatchDefinitions><BatchDefinition name=\"Batch\" /></BatchDefinitions></Project>");
        SystemVariables.SetDataDir(Dir);
        PluginManager.LoadAll();
        // The program's one local service (made once in the process) opens this repository.
        ManagedProjectServiceFacade.SetLocalService(true);
        ManagedProjectServiceFacade.LocalService.ProjectManagerService.OpenLocalConfiguration();
    }

    public string Dir { get; } = Path.Combine(Path.GetTempPath(), "cyvatix-" + Guid.NewGuid().ToString("N"));

    string Template => Path.Combine(Dir, "template.ipsx");

    /// <summary>A new project made from the template and saved in the projects folder, as 047 makes one.</summary>
    public Project NewProject(string name)
    {
        ProjectManager.CurrentUser = User.AutomaticUser;
        new Project(null, true) { FilePath = Template }.Load(true);
        var project = new Project(null, true) { CreationUserName = ProjectManager.CurrentUser.DisplayName };
        project.LoadFrom(Template);
        project.DisplayName = name;
        project.FilePath = Path.Combine(SystemVariables.GetProjectDir(), name, "project.ipsx");
        Directory.CreateDirectory(project.Path);
        project.Save(null, null, false, false);
        return project;
    }

    public void Dispose()
    {
        SystemVariables.SetDataDir(null);
        Directory.Delete(Dir, true);
    }
}

// 023: projects, the managed project service on this machine's repository, users, counters,
// mail and the batch history in a database, joined as the programs (007, 011, 020, 021, 022, 047) join them.
public class CyvaTixApiTests : IClassFixture<CyvaTixApiFixture>
{
    readonly CyvaTixApiFixture fixture;

    public CyvaTixApiTests(CyvaTixApiFixture fixture)
    {
        this.fixture = fixture;
        ProjectManager.CurrentUser = User.AutomaticUser;
    }

    [Fact]
    public void ProjectIsSavedAndLoadedBackWithItsScriptTrust()
    {
        var project = fixture.NewProject("Letters");
        project.Description = "Incoming letters";
        var batch = project.Batches.Single();
        batch.Naming = new StringExpression("\"Mail \" + Batch.Index");
        batch.Fields.Add(new FieldDescriptor("Operator", Types.Text));
        var document = new DocumentDefinition { DisplayName = "Letter", Condition = new BooleanExpression("Document.Index > 0"), Naming = new StringExpression("\"Letter \" + Document.Index"), Parent = project.Documents };
        document.Fields.Add(new FieldDescriptor("Sender", Types.Text));
        foreach (string name in new[] { "Front", "Back" })
            new PageDefinition(project.Pages) { DisplayName = name, Condition = new BooleanExpression("Page.Index > 0") }.Operations.AddPlugin("ImageProcessing", Guid.NewGuid());
        project.Save(null, null, true);
        // Written on one line, as by hand: every element is read whatever follows it.
        XDocument.Load(project.FilePath).Save(project.FilePath, SaveOptions.DisableFormatting);

        // Every empty collection (images, operations, definitions, scripts) is written as an empty element.
        var loaded = new Project(null, true) { FilePath = project.FilePath };
        loaded.Load(true);
        Assert.Equal("Letters", loaded.DisplayName);
        Assert.Equal("Incoming letters", loaded.Description);
        Assert.Equal("Folders", loaded.InputType.Name);
        Assert.Equal("Operator", loaded.Batches.Single().Fields.Single().Name);
        Assert.Equal(batch.Naming.ToString(), loaded.Batches.Single().Naming.ToString());
        var letter = loaded.Documents.Single(d => d.DisplayName == "Letter");
        Assert.Equal(new[] { document.Condition.ToString(), document.Naming.ToString(), "Sender" }, new[] { letter.Condition?.ToString(), letter.Naming?.ToString(), letter.Fields.SingleOrDefault()?.Name });
        Assert.Equal(new[] { "Front", "Back" }, loaded.Pages.Select(p => p.DisplayName));
        Assert.All(loaded.Pages, p => Assert.Equal(new[] { "Page.Index > 0", "1" }, new[] { p.Condition?.ToString(), p.Operations.Count.ToString() }));

        // 021 keeps the answer on the project's scripts per managed project.
        string id = Guid.NewGuid().ToString(), other = Guid.NewGuid().ToString();
        loaded.ScriptsWriteResponse(id, true);
        Assert.True(loaded.ScriptAnswered(id) && loaded.ScriptResponse(id));
        Assert.False(loaded.ScriptAnswered(other) || loaded.ScriptResponse(other));
    }

    // The text type the designer gives a zone (ZoneProperties) is kept with the project's operations.
    [Fact]
    public void AZonesTextTypeIsSavedWithTheProject()
    {
        var project = fixture.NewProject("Cheques");
        var zone = new Zone("Amount", ZoneTypes.Normal, new IpsRect(10, 10, 40, 90));
        zone.OcrSettings.TextType = IdrsZone.TextTypeEx.OCRB1Numeric;
        project.Operations.AddPlugin("ExtractData", Guid.NewGuid()).Zones.Add(zone);
        project.Save(null, null, true);

        var loaded = new Project(null, true) { FilePath = project.FilePath };
        loaded.Load(true);
        Assert.Equal(IdrsZone.TextTypeEx.OCRB1Numeric, loaded.AllOperations.Single(o => o.Zones != null).Zones.Single().OcrSettings.TextType);
    }

    [Fact]
    public void ManagedProjectBatchesAreLockedMovedThroughActivitiesAndDeleted()
    {
        var managed = ManagedProjectServiceFacade.ExportToService(fixture.NewProject("Invoices"), null);
        Assert.True(ManagedProjectServiceFacade.OpenManagedProject(managed.Id, managed.Name));
        var service = ManagedProjectServiceFacade.LocalService;
        Assert.True(File.Exists(Path.Combine(service.GetManagedProjectFiles(managed), "project.ipsx")));

        var batch = ManagedProjectServiceFacade.CreateManagedBatchSync("B1", Guid.NewGuid());
        Assert.Equal("Capture", batch.CurrentActivityName);
        Assert.True(service.TryLockBatch(batch) && batch.CheckedOut);
        Assert.True(service.GetBatchSnapshots(managed.Id).Single().Locked);
        ProjectManager.CurrentUser = User.ServerUser;
        Assert.False(service.TryLockBatch(service.GetManagedBatch(managed.Id, batch.Id)));
        ProjectManager.CurrentUser = User.AutomaticUser;

        service.BatchCheckOut(managed.Id, batch.Id, Node.Master).RunSynchronously();
        service.UpdateManagedBatch(batch, ActivityStatus.InProgress, User.AutomaticUserId, "", false);
        service.BatchCheckIn(managed, Node.Master).RunSynchronously();
        service.UpdateManagedBatch(batch, ActivityStatus.Completed, User.AutomaticUserId, "", false);
        // 007 hands a captured batch to validation as Pending: the state 022 picks up as Ready.
        service.UpdateManagedBatch(batch, ActivityStatus.Pending, User.AutomaticUserId, "", true);
        Assert.True(service.TryUnlockBatch(batch) && batch.CheckedIn);

        var stored = service.GetManagedBatch(managed.Id, batch.Id);
        Assert.Equal("Validation", stored.CurrentActivityName);
        Assert.True(stored.IsReady);
        Assert.Equal(new[] { "Capture Ready", "Capture InProgress", "Capture Completed", "Validation Ready" },
            stored.HistoryLog.Select(h => h.ActivityName + " " + h.Status));
        Assert.Equal(ActivityStatus.Ready, service.GetBatchSnapshots(managed.Id).Single().Status);
        Assert.False(service.GetBatchSnapshots(managed.Id).Single().Locked);
        // The service reads the batch while a worker writes it (the file still empty): it is read once written. The worker
        // is a thread of its own, as a busy thread pool could start it after the reader's last try.
        string file = Path.Combine(ProjectManager.LocalRepositoryPath, "Batches", managed.Id.ToString(), batch.Id + ".ipmx");
        byte[] written = File.ReadAllBytes(file);
        File.WriteAllBytes(file, new byte[0]);
        var writing = new System.Threading.Thread(() => { System.Threading.Thread.Sleep(200); File.WriteAllBytes(file, written); });
        writing.Start();
        Assert.Equal(ActivityStatus.Ready, service.GetBatchSnapshots(managed.Id).Single().Status);
        writing.Join();

        ManagedProjectServiceFacade.BatchDeleteSync(batch.Id);
        Assert.Null(service.GetManagedBatch(managed.Id, batch.Id));
    }

    // The project's activities (a service's validation) are the managed project's; a deleted project leaves the list.
    [Fact]
    public void ManagedProjectKeepsTheProjectsActivitiesAndIsDeletedFromTheList()
    {
        var project = fixture.NewProject("Routed");
        project.Activities.Add(new Activity(Activity.CaptureName, ExecutionMode.Manual));
        project.Activities.Add(new Activity(Activity.ValidationName, ExecutionMode.Automatic));
        var managed = ManagedProjectServiceFacade.ExportToService(project, null);
        var service = ManagedProjectServiceFacade.LocalService;
        Assert.Equal(new[] { "Capture Manual", "Validation Automatic" }, managed.Activities.Select(a => a.Name + " " + a.ExecutionMode));

        ManagedProjectServiceFacade.ProjectDelete(managed.Id).RunSynchronously();
        service.UpdateManagedProjects();
        Assert.DoesNotContain(service.ManagedProjects, p => p.Id == managed.Id);
        Assert.Null(new ProjectManagerService(ProjectManager.LocalRepositoryPath).CurrentConfiguration.FindManagedProject(managed.Id));
    }

    [Fact]
    public void UsersLogInWithTheirPasswordAndHaveTheirGroupsPermissions()
    {
        var service = ManagedProjectServiceFacade.LocalService;
        var configuration = service.ProjectManagerService.CurrentConfiguration;
        var administrate = new Permission("Administrate", "", configuration.Permissions);
        new Permission("Export", "", configuration.Permissions);
        var supervisors = configuration.AddGroup("Supervisors", "");
        supervisors.Permissions.Add(administrate.Id);
        configuration.AddUser("alice", "secret", UserStatus.Enabled, new ObservableCollection<Guid> { supervisors.Id });
        // As 011's users and groups panes save them.
        IPSxManager.ProjectManagerHelper.SaveConfiguration();

        var reloaded = new ProjectManagerService(ProjectManager.LocalRepositoryPath).CurrentConfiguration;
        Assert.Equal(supervisors.Id, reloaded.FindUser("alice", "").Memberships.Single());
        Assert.Equal(new[] { "Administrate" }, reloaded.GetUserPermissions(reloaded.FindUser("alice", "")));

        Assert.Equal("WrongPwd", Assert.ThrowsAny<Exception>(() => SecurityManager.Login(service, "alice", "wrong")).Message);
        Assert.True(SecurityManager.Login(service, "alice", "secret"));
        Assert.Equal("alice", ProjectManager.CurrentUser.Name);
        Assert.True(SecurityManager.HasPermissions("Administrate"));
        Assert.False(SecurityManager.HasPermissions("Administrate", "Export"));
    }

    [Fact]
    public void BatchCountersAreKeptInTheRepository()
    {
        var managed = ManagedProjectServiceFacade.ExportToService(fixture.NewProject("Orders"), null);
        ManagedProjectServiceFacade.OpenManagedProject(managed.Id, managed.Name);
        var service = ManagedProjectServiceFacade.LocalService;
        var load = service.LoadManagedProject(managed);
        load.RunSynchronously();
        var project = Project.Current = load.Result;

        project.BatchCounterValue = 41;
        project.WriteCounters();
        project.ReloadCounters();
        Assert.Equal(41, project.BatchCounterValue);

        // A batch of a type counts for all batches and for its type; the type's count is read back by the type.
        var type = TypesContext.BatchTypes.Single();
        service.IncrementCounter(managed, ItemType.Batch, type.Name);
        Assert.Equal(42, service.ReadCounter(managed, "batch", null));
        Assert.Equal(1, service.ReadCounter(managed, "batch", type));
    }

    [Fact]
    public void ServiceMailIsSentThroughTheSmtpServer()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        var mail = Path.Combine(fixture.Dir, "mail");
        var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SmtpServer.exe");
        var server = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {port} \"{mail}\" --user service@example.com:secret")
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
        });
        server.StandardOutput.ReadLine();
        try
        {
            // 011 sets the server, 022 reads the settings and mails a batch's error.
            var es = ManagedProjectServiceSettings.Settings.EmailService;
            es.To = "office@example.com; boss@example.com";
            es.SmtpClient.Host = "127.0.0.1";
            es.SmtpClient.Port = port;
            es.SmtpClient.Username = "service@example.com";
            es.SmtpClient.Password = "wrong";
            // The settings' path is fixed when the type is first used (by an earlier test, maybe under its data folder).
            Directory.CreateDirectory(Path.GetDirectoryName(ManagedProjectServiceSettings.ServiceSettingsPath));
            ManagedProjectServiceSettings.Save();
            ManagedProjectServiceSettings.Load();
            es = ManagedProjectServiceSettings.Settings.EmailService;

            Assert.False(es.TrySend(es.CreateMessage("Error - Invoices / B1", "Unreadable page")));
            es.SmtpClient.Password = "secret";
            Assert.True(es.TrySend(es.CreateMessage("Error - Invoices / B1", "Unreadable page")));

            var message = File.ReadAllText(Assert.Single(Directory.GetFiles(mail)));
            Assert.Contains("From: service@example.com", message);
            Assert.Contains("To: office@example.com, boss@example.com", message);
            Assert.Contains("Subject: Error - Invoices / B1", message);
            Assert.Equal("Unreadable page", Encoding.UTF8.GetString(Convert.FromBase64String(message.Split(new[] { "\r\n\r\n" }, 2, StringSplitOptions.None)[1].Trim())));
        }
        finally
        {
            server.Kill();
        }
    }

    // An option without a key (a file edited by hand) is passed over, not read again and again.
    [Fact]
    public void AProjectOptionWithoutAKeyIsPassedOver()
    {
        var project = fixture.NewProject("Options");
        var file = XDocument.Load(project.FilePath);
        file.Root.AddFirst(new XElement("Option", "no key"));
        file.Save(project.FilePath);

        var loaded = new Project(null, true) { FilePath = project.FilePath };
        Assert.True(System.Threading.Tasks.Task.Run(() => loaded.Load(true)).Wait(TimeSpan.FromSeconds(60)));
        Assert.Equal("Options", loaded.DisplayName);
    }

    // A project's DateVariablesAsString parameter, added as No to a project without it, is applied when the project is read.
    [Fact]
    public void TheDateVariablesAsStringParameterIsAppliedWhenTheProjectIsRead()
    {
        var project = fixture.NewProject("Dates");
        var parameter = project.Parameters.GetParameter("DateVariablesAsString");
        Assert.Equal("No", parameter?.Value);
        parameter.Value = "Yes";
        project.Save(null, null, true);

        new Project(null, true) { FilePath = project.FilePath }.Load(true);
        Assert.True(SystemVariables.DateVariablesAsString);
    }

    // A batch's description (the machine that made it) is kept in its batch file.
    [Fact]
    public void ABatchKeepsItsDescriptionInTheRepository()
    {
        var repository = Path.Combine(fixture.Dir, "Descriptions");
        Directory.CreateDirectory(repository);
        var server = new ProjectManagerService(repository);
        var token = User.AutomaticUserId;
        var managed = new ManagedProject(fixture.NewProject("Receipts"));
        server.CreateManagedProject(token, managed);
        var batch = server.CreateManagedBatch(token, "B1", managed.Id, Guid.NewGuid());

        var stored = new ProjectManagerService(repository).GetManagedBatch(token, managed.Id, batch.Id);
        Assert.EndsWith(Environment.MachineName, stored.Description);
    }

    // 020's host downloads through the asynchronous pattern: the result carries the call's state and gives the file.
    // A call without a signed-in user's token is refused, download or upload.
    [Fact]
    public void AFileIsDownloadedThroughTheAsynchronousPattern()
    {
        var repository = Path.Combine(fixture.Dir, "Downloads");
        Directory.CreateDirectory(repository);
        File.WriteAllText(Path.Combine(repository, "a.txt"), "abc");
        var server = new ProjectManagerService(repository);

        var result = server.BeginDownload(new DownloadParameters { token = User.AutomaticUserId, path = "a.txt" }, r => { }, "call");
        Assert.Equal("call", result.AsyncState);
        Assert.Equal(3, server.EndDownload(result).size);
        Assert.Throws<System.ServiceModel.FaultException>(() => server.Download(new DownloadParameters { path = "a.txt" }));
        Assert.Throws<System.ServiceModel.FaultException>(() => server.Upload(new UploadData(Guid.Empty, "b.txt", new MemoryStream(new byte[] { 1 }))));
        Assert.False(File.Exists(Path.Combine(repository, "b.txt")));
    }

    // Recipients written on one line (as by hand) are all read.
    [Fact]
    public void RecipientsWrittenOnOneLineAreAllRead()
    {
        var folder = Path.Combine(fixture.Dir, "Recipients");
        Directory.CreateDirectory(folder);
        var names = new[] { "north", "south", "east" };
        File.WriteAllText(Path.Combine(folder, "recipients.ipmx"), "<Recipients>" + string.Concat(names.Select(name =>
            $"<Recipient guid=\"{Guid.NewGuid()}\" name=\"{name}\"><Description><![CDATA[{name} office]]></Description></Recipient>")) + "</Recipients>");

        Assert.Equal(names, AccessControl.Load(folder, false).Recipients.Select(r => r.Name));
    }

    const string Dsn = "DSN=DrareNoODBC;Uid=drareno;Pwd=drareno";

    /// <summary>A project server's repository (as 020 opens it) keeping its batches in the database, made anew.</summary>
    ProjectManagerService DatabaseRepository(string name)
    {
        using (var db = new OdbcConnection(Dsn))
        {
            try
            {
                db.Open();
            }
            catch (Exception e)
            {
                throw new InvalidOperationException("PostgreSQL is not reachable through the system DSN DrareNoODBC; run tests/Backend.Tests/odbc/start-postgres.sh as root first (" + e.Message + ")", e);
            }
            // The schema shipped with 023 (Database.sql).
            foreach (var sql in new[] { "DROP TABLE IF EXISTS batches, logs, locks, stats" }.Concat(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Database.sql")).Split(';')
                .Select(sql => string.Join("\n", sql.Split('\n').Where(line => !line.StartsWith("--")))).Where(sql => sql.Trim().Length > 0)))
                new OdbcCommand(sql, db).ExecuteNonQuery();
        }
        var repository = Path.Combine(fixture.Dir, name);
        Directory.CreateDirectory(repository);
        File.WriteAllText(Path.Combine(repository, "Database.txt"), Dsn);
        return new ProjectManagerService(repository);
    }

    [Fact]
    public void BatchHistoryIsKeptInTheDatabase()
    {
        var server = DatabaseRepository("Server");
        var repository = server.CurrentConfiguration.RepositoryPath;
        var token = User.AutomaticUserId;
        var managed = new ManagedProject(fixture.NewProject("Claims"));
        server.CreateManagedProject(token, managed);

        var id = Guid.NewGuid();
        var batch = server.CreateManagedBatch(token, "B7", managed.Id, id);
        // Its lock is kept in the database, not in a file.
        Assert.True(server.TryLockBatch(token, managed.Id, batch));
        Assert.True(server.GetBatchSnapshots(token, managed.Id).Single().Locked);
        Assert.True(server.TryUnlockBatch(token, batch, false));
        Assert.False(server.GetBatchSnapshots(token, managed.Id).Single().Locked);
        Assert.Empty(Directory.GetFiles(repository, "*.lock", SearchOption.AllDirectories));
        server.UpdateManagedBatch(token, batch, ActivityStatus.InProgress, token, "", false);
        server.UpdateManagedBatch(token, batch, ActivityStatus.Error, token, "OCR failed", false);

        var restarted = new ProjectManagerService(repository);
        var stored = restarted.GetManagedBatch(token, managed.Id, id);
        Assert.Equal("B7", stored.Name);
        Assert.True(stored.IsOnError);
        Assert.Equal(new[] { ActivityStatus.Ready, ActivityStatus.InProgress, ActivityStatus.OnError }, stored.HistoryLog.Select(h => h.Status).ToArray());
        Assert.Equal("OCR failed", stored.HistoryLog.Last().Comment);
        Assert.Equal(new[] { id }, restarted.GetBatchIds(token, managed.Id));

        restarted.DeleteManagedBatch(token, id);
        Assert.Empty(new ProjectManagerService(repository).GetBatchIds(token, managed.Id));
    }

    // With the database a lock is a row of locks: a batch another user locked can't be locked, and the service's start
    // (022's RemoveAllLocks) clears the project lock a session that died left.
    [Fact]
    public void DatabaseLockRowsAreHeldAndClearedAtStart()
    {
        var server = DatabaseRepository("Locks");
        var token = User.AutomaticUserId;
        var project = fixture.NewProject("Permits");
        var managed = new ManagedProject(project);
        server.CreateManagedProject(token, managed);
        server.UploadSync(token, project.FilePath, Path.Combine("Projects", managed.Id.ToString(), "project.ipsx"));
        // Another user's session makes a batch (locked as it is made) and locks the project, then ends.
        var batch = server.CreateManagedBatch(User.ServerUserId, "B1", managed.Id, Guid.NewGuid());
        Assert.True(server.TryLockManagedProject(User.ServerUserId, managed, true));
        Assert.False(server.CanLockBatch(token, batch.Id));

        var restarted = new ProjectManagerService(server.CurrentConfiguration.RepositoryPath);
        Assert.True(restarted.TryUnlockAllManagedProjects(token, true));
        Assert.True(restarted.TryLockManagedProject(token, managed, true));
    }

    // 022's capture pass (TaskManager): a new capture worker starts from no signals, so the up signal a worker killed hard
    // left does not count for it; a worker that is up gets its start signal a pass after the one that first saw its up
    // signal (it watches for the start signal only once it has touched it), and no more while the start signal is there.
    [Fact]
    public void ACaptureWorkerIsSignalledAPassAfterItsOwnUpSignal()
    {
        var project = Guid.NewGuid();
        string up = TaskManager.GetUpSignal(project, 0), worker = Path.Combine(fixture.Dir, "worker.sh");
        // A worker that runs until the service ends it (killed 3 s after its signals went); here the test touches its signals.
        File.WriteAllText(worker, "#!/bin/sh\nexec sleep 60\n");
        Process.Start(new ProcessStartInfo("chmod", "+x \"" + worker + "\"") { UseShellExecute = false }).WaitForExit();
        TaskManager.ConsolePath = worker;
        var tasks = new TaskManager();
        // The up signal a worker killed hard left.
        Directory.CreateDirectory(TaskManager.GetSignalDir(project));
        File.WriteAllText(up, string.Empty);
        try
        {
            Assert.True(tasks.CanCapture(project) && tasks.Capture(project));
            // Gone when the new worker started: no start signal, on any pass, before the worker's own up signal.
            Assert.False(tasks.CanCapture(project) || tasks.CanCapture(project));
            // The new worker is up: its start signal on the next pass.
            File.WriteAllText(up, string.Empty);
            Assert.False(tasks.CanCapture(project));
            Assert.True(tasks.CanCapture(project) && tasks.Capture(project));
            Assert.True(File.Exists(TaskManager.GetStartSignal(project, 0)));
            Assert.False(tasks.CanCapture(project));
        }
        finally
        {
            tasks.KillAll();
            TaskManager.ConsolePath = null;
        }
    }
}
