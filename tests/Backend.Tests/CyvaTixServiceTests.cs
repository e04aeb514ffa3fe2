using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Collections.Concurrent;
using System.Text;
using System.Threading.Tasks;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using CyvaTixApi;
using IPSxCore;
using Xunit;
using Activity = CyvaTixApi.Activity;

// 022 (CyvaTix.exe) started as `mono CyvaTix.exe` with runAsConsole=true on a data folder made here (IPSxConsoleRepository's:
// managed projects with a folder input and an image-file output). Its jobs start just behind the licence checks (the OCR
// engine's modules, the AutoCapture feature): a small host marks them as passed, then runs CyvaTix.exe's Main in its
// process, and is the worker the service starts, running IPSxConsole.exe's Main behind the same checks.
public class CyvaTixServiceTests : IDisposable, IClassFixture<IPSxServerFixture>
{
    private static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "cyvatix-" + Guid.NewGuid().ToString("N"));
    private readonly IPSxConsoleRepository _repository = new IPSxConsoleRepository();

    private readonly IPSxServerFixture _server;

    public CyvaTixServiceTests(IPSxServerFixture server)
    {
        _server = server;
        Directory.CreateDirectory(Path.Combine(_dir, "home"));
    }

    public void Dispose()
    {
        _repository.Dispose();
        Directory.Delete(_dir, true);
    }

    private const string HostSource = @"
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
static class CyvaTixBehindTheGates
{
    static int Main(string[] args)
    {
        typeof(CyvaTixApi.Service).GetProperty(""Modules"").SetValue(null, CyvaTixApi.Modules.All);
        var answers = (Dictionary<string, bool>)typeof(IPSxCore.Feature).GetField(""checkedFeatures"", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        new Thread(() => { while (true) { if (IPSxCore.Safenet2.HasInstance) lock (answers) answers[""AutoCapture""] = true; Thread.Sleep(10); } }) { IsBackground = true }.Start();
        string bin = AppDomain.CurrentDomain.BaseDirectory;
        if (args.Length > 0)
            return AppDomain.CurrentDomain.ExecuteAssembly(bin + ""IPSxConsole.exe"", args);
        IPSxCore.SystemVariables.SetDataDir(Environment.GetEnvironmentVariable(""CYVATIX_DATA""));
        CyvaTixApi.TaskManager.ConsolePath = typeof(CyvaTixBehindTheGates).Assembly.Location;
        return AppDomain.CurrentDomain.ExecuteAssembly(bin + ""CyvaTix.exe"", args);
    }
}";

    private static readonly Lazy<string> Host = new Lazy<string>(() =>
    {
        string exe = Path.Combine(Bin, "CyvaTixBehindTheGates.exe");
        var options = new CompilerParameters(new[] { "System.dll", Path.Combine(Bin, "IPSxCore.dll"), Path.Combine(Bin, "CyvaTixApi.dll") }, exe) { GenerateExecutable = true };
        var result = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(options, HostSource);
        Assert.False(result.Errors.HasErrors, string.Join("\n", result.Errors.Cast<CompilerError>()));
        // CyvaTix.exe's settings, run in the console.
        File.WriteAllText(exe + ".config", File.ReadAllText(Path.Combine(Bin, "CyvaTix.exe.config")).Replace("key=\"runAsConsole\" value=\"false\"", "key=\"runAsConsole\" value=\"true\""));
        return exe;
    });

    private string Data => _repository.Data;

    private string LocalProjects => Path.Combine(Data, "LocalProjects");

    /// <summary>Starts the service on the data folder (HOME in the test's folder); a line on its input stops it.</summary>
    private Process Start()
    {
        // In a terminal (script's), where the console waits for a key.
        var start = new ProcessStartInfo("script", "-qfec \"mono '" + Host.Value + "'\" /dev/null") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
        start.EnvironmentVariables["CYVATIX_DATA"] = Data;
        // As the README runs it: the install's zip is named with a backslash.
        start.EnvironmentVariables["MONO_IOMAP"] = "all";
        start.EnvironmentVariables["HOME"] = Path.Combine(_dir, "home");
        start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(_dir, "home", ".config");
        var process = Process.Start(start);
        Assert.Contains("* IPS12 Service *", process.StandardOutput.ReadLine());
        process.StandardOutput.ReadToEndAsync();
        return process;
    }

    private static void Stop(Process service)
    {
        service.StandardInput.WriteLine();
        Assert.True(service.WaitForExit(60000), "CyvaTix did not end");
    }

    /// <summary>Waits up to two minutes for the test to hold.</summary>
    private static void Until(Func<bool> test)
    {
        for (int i = 0; i < 1200 && !test(); i++)
            Thread.Sleep(100);
        Assert.True(test());
    }

    /// <summary>A page image (IPSxConsoleTests'), written an hour ago (the folder input takes it at once).</summary>
    private static string Picture(string path)
    {
        IPSxConsoleTests.Picture(path);
        File.SetLastWriteTime(path, DateTime.Now.AddHours(-1));
        return path;
    }

    private string[] Register(string name, string page, params ActivityStatus[] statuses) => _repository.Register(name, Path.Combine(_dir, "in"), page, statuses);

    /// <summary>Makes the activity of the project automatic and the service's (once the projects are registered).</summary>
    private void Automate(params (string project, string activity)[] activities)
    {
        string list = Path.Combine(LocalProjects, "Projects.ipmx");
        var document = XDocument.Load(list);
        foreach (var (project, name) in activities)
        {
            var activity = document.Descendants("ManagedProject").Single(p => (string)p.Attribute("guid") == project).Descendants("Activity").Single(a => (string)a.Attribute("name") == name);
            activity.SetAttributeValue("mode", ExecutionMode.Automatic);
            activity.SetAttributeValue("group", Group.ServiceGroupId);
        }
        document.Save(list);
    }

    /// <summary>Where the batch stands: "Validation.Completed".</summary>
    private string State(string project, string batch) =>
        Directory.GetFiles(Path.Combine(LocalProjects, "Batches", project), batch + ".ac.*").Select(f => Path.GetFileName(f).Substring(batch.Length + 4).Replace(".0", "")).SingleOrDefault();

    // Job 1, the run pass: the capture worker started and a session signalled, a Ready batch validated, another exported,
    // each through IPSxConsole; the finished workers collected and their logs merged into the repository's log; stopping
    // the service ends the capture worker.
    [Fact]
    public void RunPassCapturesValidatesAndExportsThroughTheConsole()
    {
        string page = Picture(Path.Combine(_dir, "p1.tif"));
        var validated = Register("ToValidate", page, ActivityStatus.Completed, ActivityStatus.Ready);
        var exported = Register("ToExport", page, ActivityStatus.Completed, ActivityStatus.Ready, ActivityStatus.Completed, ActivityStatus.Ready);
        Picture(Path.Combine(_dir, "in", "a1.tif"));
        string captured = Register("ToCapture", null)[0];
        Automate((validated[0], Activity.ValidationName), (exported[0], Activity.ExportationName), (captured, Activity.CaptureName));

        var service = Start();
        Until(() => State(validated[0], validated[1]) == "Validation.Completed" && State(exported[0], exported[1]) == "Exportation.Completed");
        Assert.Single(Directory.GetFiles(Path.Combine(_dir, "home", "ToExport", "Export")));
        Until(() => Directory.Exists(Path.Combine(LocalProjects, "Batches", captured)) && Directory.GetFiles(Path.Combine(LocalProjects, "Batches", captured), "*.ac.*").Any(f => f.Contains("Capture.Completed")));
        // The finished workers' logs merged; the capture worker's (its session log, and its copy once a session ended) stay
        // while it runs.
        Until(() => Directory.GetFiles(Path.Combine(LocalProjects, "Logs"), "IPSxConsole-*").Select(f => Path.GetFileName(f).Split('.')[0]).Distinct().Count() == 1);
        Assert.Contains("|ToExport|Batch 1|", Log);
        Assert.True(File.Exists(Path.Combine(Data, "Signals", captured, "0.up")));
        Stop(service);

        Assert.False(File.Exists(Path.Combine(Data, "Signals", captured, "0.up")));
    }

    private string Log => File.ReadAllText(Path.Combine(LocalProjects, "Logs", "current"));

    // A worker killed while validating leaves its batch in progress, locked by the service's user: at the next start the
    // service frees it and sets it in error (a dead batch). A batch locked by another user keeps its lock, and so does the
    // batch of a worker still running when a pass fails.
    [Fact]
    public void DeadWorkersBatchIsSetInErrorAtStartAndAnotherUsersLockStays()
    {
        string page = Picture(Path.Combine(_dir, "p1.tif"));
        Directory.CreateDirectory(Path.Combine(_dir, "in"));
        var dead = Register("Killed", page, ActivityStatus.Completed, ActivityStatus.Ready, ActivityStatus.InProgress);
        var held = Register("Held", page, ActivityStatus.Completed, ActivityStatus.Ready, ActivityStatus.InProgress);
        var running = Register("Running", page, ActivityStatus.Completed, ActivityStatus.Ready, ActivityStatus.InProgress);
        // The dead batches of a project are looked for where the service captures it.
        Automate((dead[0], Activity.CaptureName));
        string Lock(string[] batch) => Path.Combine(LocalProjects, "Batches", batch[0], batch[1] + ".lock");
        File.WriteAllText(Lock(dead), "owner " + User.AutomaticUserId + "\n");
        File.WriteAllText(Lock(held), "owner " + Guid.NewGuid() + "\n");

        var service = Start();
        Until(() => State(dead[0], dead[1]) == "Validation.OnError");
        // A worker holds its batch while a pass fails: the list of shared projects is unreadable (cut short).
        File.WriteAllText(Lock(running), "owner " + User.AutomaticUserId + "\n");
        int logged = Log.Length;
        File.WriteAllText(Path.Combine(LocalProjects, "SharedProjects.ipmx"), "<SharedProjects>");
        Until(() => Log.Substring(logged).Contains("Error"));
        Stop(service);

        Assert.True(File.Exists(Lock(running)));
        Assert.False(File.Exists(Lock(dead)));
        Assert.Equal("Validation.InProgress", State(held[0], held[1]));
        Assert.True(File.Exists(Lock(held)));
    }

    // A repository installed without a user list: the service runs its passes (AutoCheck's included) until stopped.
    [Fact]
    public void ServiceRunsWithoutAUserList()
    {
        File.Delete(Path.Combine(LocalProjects, "users.ipmx"));
        // Installed already: the install's lists are not unpacked again.
        File.WriteAllText(Path.Combine(LocalProjects, "Install.xml"), "<Install><Version>system</Version></Install>");
        var service = Start();
        Until(() => File.Exists(Path.Combine(LocalProjects, "Logs", "current")) && Log.Contains("Service delay"));
        Thread.Sleep(5000);
        Stop(service);

        Assert.Contains("Stopped", Log);
        Assert.False(File.Exists(Path.Combine(LocalProjects, "users.ipmx")));
    }

    // A fresh data folder gets the install's lists (LocalProjects.zip beside the program): the guest user the console logs in as.
    [Fact]
    public void FreshDataFolderIsInstalledWithTheGuestUser()
    {
        File.Delete(Path.Combine(LocalProjects, "users.ipmx"));
        var service = Start();
        Until(() => File.Exists(Path.Combine(LocalProjects, "Logs", "current")) && Log.Contains("Service delay"));
        Stop(service);

        var configuration = new ProjectManagerService(LocalProjects).CurrentConfiguration;
        var guest = configuration.FindUser("guest", "");
        Assert.True(Crypto.CheckUserPwd("", guest.Password));
        // The guest, logged in automatically, is of the supervisors and holds what the window's designer and settings ask.
        Assert.Contains(Group.SupervisorsId, guest.Memberships);
        Assert.Contains("Design", configuration.GetUserPermissions(guest));
        Assert.Contains("Administrate", configuration.GetUserPermissions(guest));
        Assert.True(File.Exists(Path.Combine(LocalProjects, "groups.ipmx")) && File.Exists(Path.Combine(LocalProjects, "permissions.ipmx")));
    }

    // Job 2, a project's error: noted for the tray (a line into its pipe) and mailed through EmailService to the SMTP
    // stand-in, once.
    [Fact]
    public void ProjectErrorIsNotifiedForTheTrayAndMailed()
    {
        string project = Register("Failing", null)[0];
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        string mail = Path.Combine(_dir, "mail");
        var smtp = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(Bin, "SmtpServer.exe")}\" {port} \"{mail}\" --user service@example.com:secret") { UseShellExecute = false, RedirectStandardOutput = true });
        smtp.StandardOutput.ReadLine();
        var es = new EmailService { To = "office@example.com" };
        es.SmtpClient.Host = "127.0.0.1";
        es.SmtpClient.Port = port;
        es.SmtpClient.Username = "service@example.com";
        es.SmtpClient.Password = "secret";
        using (var xml = XmlWriter.Create(Path.Combine(LocalProjects, "ServiceSettings.xml")))
        {
            xml.WriteStartElement("ManagedProjectServiceSettings");
            xml.WriteAttributeString("safe", "true");
            xml.WriteAttributeString("emailOnError", "True");
            es.Write(xml);
            xml.WriteEndElement();
        }
        File.WriteAllText(Path.Combine(LocalProjects, ".notify"), "");
        var notes = new BlockingCollection<string>();
        try
        {
            using (var tray = new NamedPipeServerStream("IPS12ServicePipe", PipeDirection.In))
            {
                Task.Run(() =>
                {
                    tray.WaitForConnection();
                    var reader = new StreamReader(tray);
                    for (string line; (line = reader.ReadLine()) != null;)
                        notes.Add(line);
                });
                var service = Start();
                // Once the run pass has cleared the errors left from before.
                Until(() => File.Exists(Path.Combine(LocalProjects, "Logs", "current")) && Log.Contains("Service delay"));
                File.WriteAllText(Path.Combine(LocalProjects, "Projects", project + ".error"), "Unreadable input\n");
                Until(() => Directory.Exists(mail) && Directory.GetFiles(mail).Any() && notes.Contains("Warning|Failing - Unreadable input"));
                Thread.Sleep(3000);
                Stop(service);
            }
            string message = File.ReadAllText(Assert.Single(Directory.GetFiles(mail)));
            Assert.Contains("Subject: Error - Failing", message);
            Assert.Contains("From: service@example.com", message);
            Assert.Equal("Unreadable input", Encoding.UTF8.GetString(Convert.FromBase64String(message.Split(new[] { "\r\n\r\n" }, 2, StringSplitOptions.None)[1].Trim())));
            Assert.Single(notes, n => n.EndsWith("Failing - Unreadable input"));
        }
        finally
        {
            smtp.Kill();
        }
    }

    // NotifyHelper read the counters of a project it had not taken in (notifications switched on after Init): it throws
    // no more and notifies nothing for it.
    [Fact]
    public void ProjectNotifyOfAProjectNotYetCountedNotifiesNothing()
    {
        string notify = Path.Combine(ProjectManager.LocalRepositoryPath, ".notify");
        Directory.CreateDirectory(ProjectManager.LocalRepositoryPath);
        File.WriteAllText(notify, "");
        try
        {
            Assert.False(new CyvaTix.NotifyHelper().ProjectNotify(new ManagedProject()));
        }
        finally
        {
            File.Delete(notify);
        }
    }

    // Job 3, the AutoCheck pass: the settings name the project server (020; its name resolved, its address kept) and its
    // user (remote.ipmx); the service switches to the server and keeps its users and groups in the repository's Server folder.
    [Fact]
    public void AutoCheckSwitchesToTheServerAndSynchronisesItsUsers()
    {
        File.WriteAllText(Path.Combine(LocalProjects, "ServiceSettings.xml"), $"<ManagedProjectServiceSettings safe=\"true\" useRemoteServer=\"True\"><CurrentManagedProjectServer host=\"127.0.0.1\" name=\"localhost\" port=\"{_server.Port}\"/></ManagedProjectServiceSettings>");
        File.SetLastWriteTime(Path.Combine(LocalProjects, "ServiceSettings.xml"), DateTime.Now.AddHours(-1));
        // alice's account as the server keeps it.
        new XElement("Users", XDocument.Load(Path.Combine(_server.Repository, "users.ipmx")).Root.Elements().First()).Save(Path.Combine(LocalProjects, "remote.ipmx"));
        Directory.CreateDirectory(Path.Combine(Data, "Settings"));
        File.WriteAllText(Path.Combine(Data, "Settings", "currentUser.ipmx"), "");
        var service = Start();
        Until(() => File.Exists(Path.Combine(LocalProjects, "Server", "users.ipmx")));
        Stop(service);

        Assert.Contains("Server connected", Log);
        Assert.Contains("name=\"bob\"", File.ReadAllText(Path.Combine(LocalProjects, "Server", "users.ipmx")));
        Assert.Equal("Operators", (string)XDocument.Load(Path.Combine(LocalProjects, "Server", "groups.ipmx")).Descendants("Group").Single().Attribute("name"));
    }

    // Job 4, the AutoUpdate pass (SynchronizeToServer) just behind the Share licence gate: the projects the project server
    // (020) shares, managed and shared, are downloaded into this machine's repository.
    [Fact]
    public void SynchronizationDownloadsTheProjectsTheServerShares()
    {
        var remote = _server.Remote();
        var managed = new ManagedProject { Id = Guid.NewGuid(), Name = "SyncManaged", ShareProject = true };
        var shared = new ManagedProject { Id = Guid.NewGuid(), Name = "SyncShared", ShareProject = true };
        foreach (var project in new[] { managed, shared })
        {
            project.Activities.Add(new Activity(Activity.CaptureName, ExecutionMode.Manual));
            (project == managed ? remote.CreateManagedProject(project) : remote.CreateSharedProject(project)).RunSynchronously();
        }
        var trace = new StringWriter();
        var listener = new TextWriterTraceListener(trace);
        Trace.Listeners.Add(listener);
        var user = ProjectManager.CurrentUser;
        ProjectManager.CurrentUser = User.AutomaticUser; // as the service runs
        try
        {
            var sync = new CyvaTix.SynchronizeToServer();
            sync.Init(remote, remote.GetUser("alice"));
            sync.Run();
            var local = new ManagedProjectLocalService();
            local.UpdateManagedProjects();
            local.UpdateSharedProjects();
            Assert.Contains(local.ManagedProjects, p => p.Id == managed.Id);
            Assert.Contains(local.SharedProjects, p => p.Id == shared.Id);
        }
        finally
        {
            Trace.Listeners.Remove(listener);
            ProjectManager.CurrentUser = user;
        }
        Assert.Contains("Project SyncManaged: downloaded.", trace.ToString());
        Assert.Contains("Shared project SyncShared: downloaded.", trace.ToString());
    }
}
