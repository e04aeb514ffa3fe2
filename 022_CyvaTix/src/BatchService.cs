/*
 * Runs the batch processing Windows service. OnStart prepares folders, cultures, licensing and
 * shared objects, then starts three worker threads. Run is the main loop: it walks the managed and
 * shared projects in round-robin order, hands capture, validation and export work to the
 * TaskManager, recycles discarded and on-hold batches, and collects finished tasks. AutoCheck
 * reloads service settings every three seconds, picks the local or remote server, syncs access
 * control and resolves the client user. AutoUpdate runs server synchronisation every five seconds
 * while the volatile flags allow it, and OnStop ends every thread through KillAll by setting its
 * AutoResetEvent.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Threading;

using IPSxCore;
using CyvaTixApi;
using IPSx.Api;

namespace CyvaTix
{
    /// <summary>
    /// Windows service host built on ManagedService. It holds the worker threads, their wake-up
    /// events and the file timestamps used to notice changed configuration and licence files.
    /// </summary>
    public class BatchService : ManagedService
    {
        /// <summary>
        /// Guards ClientUser and ServiceDelay, which AutoCheck writes while Run and AutoUpdate read
        /// them.
        /// </summary>
        object lockObj;

        /// <summary>
        /// Runs Run; null means not started or already stopped.
        /// </summary>
        Thread thread;
        /// <summary>
        /// Runs AutoUpdate. StartAutoUpdate uses null to mean the thread is not running, so it is
        /// never started twice.
        /// </summary>
        Thread updateThread;
        /// <summary>
        /// Runs AutoCheck, with the same null convention as updateThread.
        /// </summary>
        Thread checkThread;

        /// <summary>
        /// All three events start unsignaled. Setting one wakes the matching thread from its timed
        /// wait, and the thread then exits; for doJob this makes Run return at its next wait.
        /// </summary>
        readonly AutoResetEvent doJob;
        readonly AutoResetEvent doAutoUpdate;
        readonly AutoResetEvent doAutoCheck;

        public static string Description = "IPS12Service";

        BatchStatus[] statusToNotify = new BatchStatus[]
        {
            BatchStatus.Error,
            BatchStatus.Discarded,BatchStatus.Ready
        };

        /// <summary>
        /// Starts one second above MinValue so the very first check counts as a change even when
        /// the licence file is missing. If the file is absent, the "!= MinValue" test is true, the
        /// licences are initialised once, and the field drops to MinValue so later missing-file
        /// checks report no change.
        /// </summary>
        DateTime lastActivationsWrite = DateTime.MinValue.AddSeconds(1);

        /// <summary>
        /// Same trick as lastActivationsWrite: the first CheckServices call always reloads the
        /// settings, even without a settings file.
        /// </summary>
        DateTime lastServicesWrite = DateTime.MinValue.AddSeconds(1);

        /// <summary>
        /// Result of the last licence evaluation. CheckActivations returns it when nothing changed
        /// and uses it to decide between starting the engine manager and comparing module sets.
        /// </summary>
        bool lastCheck;
        /// <summary>
        /// Bitmask of activated language modules from the previous licence check: 1, 2 and 4 are
        /// added for the three module features.
        /// </summary>
        int lastModuleSet;
        NotifyHelper notifyHelper;

        TaskManager taskManager;
        Process mainProcess;

        /// <summary>
        /// Shared network status object; AutoCheck sets its Connected flag, and OnStop clears it.
        /// </summary>
        NetworkStatus _network;
        User _clientUser;
        /// <summary>
        /// User on whose behalf AutoUpdate synchronises. CheckServices resolves it, and it is null
        /// when there is no connected remote user.
        /// </summary>
        public User ClientUser
        {
            get
            {
                lock(lockObj)
                {
                    return _clientUser;
                }
            }
            set
            {
                lock(lockObj)
                {
                    _clientUser = value;
                }
            }
        }

        int _serviceDelay;
        /// <summary>
        /// Milliseconds Run waits between passes and after starting a task. It is set from the
        /// service settings at startup and whenever the settings file is reloaded.
        /// </summary>
        public int ServiceDelay
        {
            get
            {
                lock(lockObj)
                {
                    return _serviceDelay;
                }
            }
            set
            {
                lock(lockObj)
                {
                    _serviceDelay = value;
                }
            }
        }

        static string _name;
        /// <summary>
        /// Reads the "serviceName" app setting from the executable's configuration once and caches
        /// it. Any exception, such as a missing file or key, falls back to "IPS12Service". Because
        /// the cache test uses IsNullOrEmpty, an empty setting is read again on every call.
        /// </summary>
        public static string Name
        {
            get
            {
                if(!string.IsNullOrEmpty(_name))
                {
                    return _name;
                }

                try
                {
                    _name = ConfigurationManager.OpenExeConfiguration("CyvaTix.exe").AppSettings.Settings["serviceName"].Value;
                }
                catch
                {
                    _name = "IPS12Service";
                }

                return _name;
            }
        }

        /// <summary>
        /// Creates the lock and the three unsignaled events before anything can use them, takes the
        /// service name from Name, and registers an event log source under "Application" the first
        /// time the service runs.
        /// </summary>
        public BatchService() : base()
        {
            lockObj = new object();
            doJob = new AutoResetEvent(false);
            doAutoUpdate = new AutoResetEvent(false);
            doAutoCheck = new AutoResetEvent(false);

            notifyHelper = new NotifyHelper();

            ServiceName = Name;

            if(!EventLog.SourceExists(Name))
            {
                EventLog.CreateEventSource(Name, "Application");
                EventLog.WriteEntry(Name, "Log created batchservice", EventLogEntryType.Information);
            }
        }

        /// <summary>
        /// Synchronizer that AutoUpdate reinitialises with the current remote service and
        /// ClientUser before each run.
        /// </summary>
        SynchronizeToServer _sync;
        /// <summary>
        /// Written by AutoCheck (serverUsable, clientConnected) and by CheckActivations on the Run
        /// thread (hasShare), and read together by AutoUpdate, which only synchronises when all
        /// three are true.
        /// </summary>
        volatile bool serverUsable, clientConnected, hasShare;
        /// <summary>
        /// Access control loaded from the local repository in OnStart; CheckServices compares every
        /// newly loaded set against it.
        /// </summary>
        AccessControl referenceAccessControl;

        /// <summary>
        /// Called every three seconds by AutoCheck. It works in four steps: reload the settings
        /// when their file changed; decide whether the remote server link must be rebuilt; load
        /// access control from the server, its cached copy or the local repository and apply
        /// differences; finally work out which client user is connected.
        /// </summary>
        void CheckServices()
        {
            // localService is only assigned in OnStart, so checks that run before it exists do
            // nothing.
            if(localService == null)
            {
                return;
            }

            var projectManager = localService.ProjectManagerService.CurrentConfiguration;
            var serverFolder = Path.Combine(projectManager.RepositoryPath, "Server");

            string serviceConfigPath = ManagedProjectServiceSettings.ServiceSettingsPath;

            bool reloadServices = false;
            bool serverConnected = false;
            bool hasChanges = false;

            // A missing settings file counts as one change (see lastServicesWrite). An existing
            // file is reloaded only when its timestamp differs and it is over three seconds old.
            // Example: a file written at 10:00:00 is skipped at 10:00:02, because its timestamp is
            // not stored, and reloaded at 10:00:05.
            if(string.IsNullOrEmpty(serviceConfigPath) || !File.Exists(serviceConfigPath))
            {
                if(lastServicesWrite != DateTime.MinValue)
                {
                    reloadServices = true;
                    lastServicesWrite = DateTime.MinValue;
                }
            }
            else
            {
                var fi = new FileInfo(serviceConfigPath);
                var lastWrite = fi.LastWriteTime;

                reloadServices = (lastWrite != lastServicesWrite) && (DateTime.Now - lastWrite).TotalSeconds > 3;

                if(reloadServices)
                {
                    lastServicesWrite = lastWrite;
                }
            }

            if(reloadServices)
            {
                ManagedProjectServiceSettings.Load();
                var settings = ManagedProjectServiceSettings.Settings;

                this.ServiceDelay = settings.ServiceDelay;

                // After a reload, a remote setup with a current server keeps the reload only when
                // the remote flag or the server name differs from the previous values. Any other
                // setup keeps reloadServices true.
                if(settings.UseRemoteServer && settings.CurrentServer != null)
                {
                    reloadServices = (useRemote != settings.UseRemoteServer);

                    if(!reloadServices)
                    {
                        reloadServices = !string.Equals(hostName, settings.CurrentServer.Name);
                    }
                }

                // Updated after the comparison above so that it sees the old values. useRemote
                // additionally needs the remote user to be connected.
                hostName = settings.CurrentServer != null ? settings.CurrentServer.Name : string.Empty;
                useRemote = settings.UseRemoteServer && settings.RemoteUserConnected;
            }

            // Leaves remote mode as soon as the remote user disconnects and forces the link to be
            // rebuilt.
            if(useRemote && !ManagedProjectServiceSettings.Settings.RemoteUserConnected)
            {
                useRemote = false;
                reloadServices = true;
            }

            // Without a pending reload, the remote link is probed: availability is checked, then
            // the server is pinged, and an exception from the ping counts as unavailable. The link
            // is rebuilt only when the result differs from serverUsable. Example: serverUsable
            // true and a failed ping gives a reload with serverConnected false.
            if(!reloadServices && useRemote)
            {
                var remoteService = ManagedProjectServiceFacade.RemoteService;
                if(remoteService != null)
                {
                    remoteService.CheckAvailability();

                    bool result = remoteService.Available;

                    if(result)
                    {
                        try
                        {
                            remoteService.Ping();
                        }
                        catch(Exception ex)
                        {
                            IPSxCore.Log.TraceInformation("Server ping exception: " + ex.Message);
                            result = false;
                        }
                    }

                    reloadServices = (result != serverUsable);
                    serverConnected = result;
                }
                else
                {
                    // With no remote service object yet, CheckRemoteService decides whether a
                    // rebuild is needed.
                    reloadServices = ManagedProjectServiceFacade.CheckRemoteService();
                    serverConnected = false;
                }
            }

            if(reloadServices)
            {
                // Cleared first so AutoUpdate does not synchronise while SetRemoteService switches
                // the link.
                serverUsable = false;

                ManagedProjectServiceFacade.SetRemoteService(useRemote);
                // Connected only in remote mode and only when SetRemoteService actually produced a
                // remote service. The result is logged, sent as a notification and published on
                // _network.
                serverConnected = useRemote && (ManagedProjectServiceFacade.RemoteService != null);

                serverUsable = serverConnected;

                string s = "Server " + (serverConnected ? "connected" : "disconnected");
                ServiceLog(s);
                notifyHelper.Notify(s);

                _network.Connected = serverConnected;
            }

            // Picks the access control source. When connected, it downloads from the server and
            // pings afterwards. On failure or disconnection, it uses the cached copy in the
            // repository's "Server" folder. Outside remote mode, or when nothing was loaded, it
            // reads the local repository.
            AccessControl newAccessControl = null;

            if(useRemote)
            {
                if(serverConnected)
                {
                    var remoteService = ManagedProjectServiceFacade.RemoteService;
                    try
                    {
                        newAccessControl = AccessControl.Download(remoteService as ProjectManagerRemoteService);

                        remoteService.Ping();
                    }
                    catch(Exception ex)
                    {
                        Log("Connection error", ex.Message);
                        serverConnected = false;
                    }
                }

                if(!serverConnected)
                {
                    newAccessControl = AccessControl.Load(serverFolder, true);
                }
            }

            if(newAccessControl == null)
            {
                newAccessControl = AccessControl.Load(projectManager.RepositoryPath, useRemote);
            }

            // When the loaded set differs from the reference, the reference is applied to the
            // remote configuration (flag true) and that configuration's groups, permissions, users
            // and recipients are saved into the Server folder, creating it if needed. After that,
            // the local configuration is updated with flag false.
            hasChanges = this.referenceAccessControl.HasChanges(newAccessControl);

            if(hasChanges)
            {
                if(serverConnected)
                {
                    var proxy = ManagedProjectServiceFacade.RemoteService.ProjectManagerService;

                    var remote = proxy.CurrentConfiguration;
                    remote.AccessControl.Update(referenceAccessControl, true);

                    if(!Directory.Exists(serverFolder))
                    {
                        Directory.CreateDirectory(serverFolder);
                    }

                    remote.SaveGroups(serverFolder);
                    remote.SavePermissions(serverFolder);
                    remote.SaveUsers(serverFolder);
                    remote.SaveRecipients(serverFolder);
                }

                projectManager.AccessControl.Update(referenceAccessControl, false);
            }

            // The client's user counts only if it is found, is remote and the remote user is
            // connected; otherwise, and for the automatic user, the id is Guid.Empty. A change is
            // seen when this id differs from ClientUser's id, or is non-empty while ClientUser is
            // null.
            Guid clientId = localService.GetClientId();
            User user = projectManager.FindUser(clientId);
            Guid userId = user != null ? (user.IsRemote && ManagedProjectServiceSettings.Settings.RemoteUserConnected ? user.Id : Guid.Empty) : Guid.Empty;

            if(userId == User.AutomaticUserId)
            {
                userId = Guid.Empty;
            }

            if(ClientUser == null)
            {
                hasChanges = userId != Guid.Empty;
            }
            else
            {
                hasChanges = userId != ClientUser.Id;
            }

            if(hasChanges)
            {
                // An empty id clears ClientUser. In remote mode the shared remote user is taken
                // only when its id matches; if it does not match, ClientUser stays as it was.
                // Otherwise the user is looked up locally.
                if(userId == Guid.Empty)
                {
                    ClientUser = null;
                }
                else if(useRemote && ManagedProjectServiceFacade.RemoteService != null)
                {
                    var projectMngr = ManagedProjectServiceFacade.RemoteService.ProjectManagerService.CurrentConfiguration;
                    projectMngr.AccessControl.LoadSharedRemoteUser();

                    if(projectMngr.AccessControl.SharedRemoteUser != null && userId == projectMngr.AccessControl.SharedRemoteUser.Id)
                    {
                        ClientUser = projectMngr.AccessControl.SharedRemoteUser;
                    }
                }
                else
                {
                    ClientUser = projectManager.FindUser(userId);
                }

                // The client also counts as connected when the id belongs to a recipient rather
                // than a user.
                clientConnected = (ClientUser != null) || projectManager.Recipients.Any(r => r.Id == userId);
            }
        }

        /// <summary>
        /// Called on every Run pass. It watches the "lservrc" licence file with the same
        /// three-second rule as the settings file and returns the previous result when nothing
        /// changed. On a change it reinitialises or creates the licence instance, resets the
        /// feature cache and recomputes the licence state, hasShare and the module set.
        /// </summary>
        bool CheckActivations()
        {
            bool hasChanges = false;

            string activationsFilePath = Path.Combine(SystemVariables.GetSharedDataDir(), SystemVariables.RootDir, "LocalProjects", "lservrc");

            if(string.IsNullOrEmpty(activationsFilePath) || !File.Exists(activationsFilePath))
            {
                if(lastActivationsWrite != DateTime.MinValue)
                {
                    hasChanges = true;
                    lastActivationsWrite = DateTime.MinValue;
                }
            }
            else
            {
                var fi = new FileInfo(activationsFilePath);
                var lastWrite = fi.LastWriteTime;

                hasChanges = (lastWrite != lastActivationsWrite) && (DateTime.Now - lastWrite).TotalSeconds > 3;

                if(hasChanges)
                {
                    lastActivationsWrite = lastWrite;
                }
            }

            if(!hasChanges)
            {
                return lastCheck;
            }

            if(Safenet2.HasInstance)
            {
                Safenet2.Instance.ReInit();
            }
            else
            {
                Safenet2.Create(null);
            }

            Feature.ResetActiveFeatures();
            // The batch service is licensed only when background processing and the version are
            // both activated. The result is logged and sent as a notification.
            bool OcrOk = Feature.HasBackgroundProcessing() && Feature.IsVersionActivated();
            hasShare = Feature.HasShare();

            if(OcrOk)
            {
                ServiceLog("ActivationOk");
                notifyHelper.Notify("ActivationOk");
            }
            else
            {
                ServiceLog("NoValidBatchServiceLicense");
                notifyHelper.Notify("NoValidBatchServiceLicense");
            }

            // Module bitmask: 1, 2 and 4 are added for the three module features. Example: the
            // first and third modules active gives 1 + 4 = 5.
            int modules = 0;

            if(Feature.IsActivated("IPS_10X_Arabic"))
            {
                modules++;
            }

            if(Feature.IsActivated("IPS_10X_Hebrew"))
            {
                modules += 2;
            }

            if(Feature.IsActivated("IPS_10X_Asian"))
            {
                modules += 4;
            }

            // If the previous check was licensed and the module mask changed (for example 5 to 1),
            // the process exits with code 1. If the previous check was not licensed, the engine
            // manager is started with all modules, so every change while unlicensed starts it
            // again.
            if(lastCheck)
            {
                if(modules != lastModuleSet)
                {
                    Environment.Exit(1);
                }
            }
            else
            {
                Manager.Start(true, Modules.All, true);
            }

            lastModuleSet = modules;
            lastCheck = OcrOk;

            return OcrOk;
        }

        /// <summary>
        /// Logs and announces the stop, stops tray notifications and marks the network
        /// disconnected. The joins in KillAll then run on a separate STA thread, so OnStop does not
        /// wait for them.
        /// </summary>
        protected override void OnStop()
        {
            ServiceLog("Stopped");
            notifyHelper.Notify(BatchService.Name + " " + WPFLocalizeExtension.Engine.Babl.GetString("Stopped"));
            TrayIconNotification.StopNotifications();

            if(_network != null)
            {
                _network.Connected = false;
            }

            var thread = new Thread(KillAll) { Name = "KillAll" };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Pausing has no effect on the worker threads.
        /// </summary>
        protected override void OnPause()
        {

        }

        /// <summary>
        /// Continuing after a pause has no effect either.
        /// </summary>
        protected override void OnContinue()
        {

        }

        /// <summary>
        /// Order matters here: the current directory is set to the install folder before the
        /// relative "LocalProjects\LocalProjects.zip" path is used further down, and the global
        /// flags and SystemVariables are set before Load and the engine checks read them.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            Directory.SetCurrentDirectory(SystemVariables.InstallDir);
            GlobalContext.KeepOriginal = true;
            GlobalContext.AutoCreateBatch = true;
            GlobalContext.BackgroundProcessing = true;
            SystemVariables.IsService = true;

            // Three alternate executable file names choose a different application root folder and
            // service name. Any other name keeps the defaults.
            string path = Process.GetCurrentProcess().Modules[0].FileName;
            string filename = Path.GetFileName(path);
            if(filename == "VelvaNia File Service.exe")
            {
                SystemVariables.AppRootDir = "VelvaNia File";
                SystemVariables.ServiceName = "VelvaNia File Service";
            }
            if(filename == "CyvaTixForXtract.exe")
            {
                SystemVariables.AppRootDir = "IPS12ForXtract";
                SystemVariables.ServiceName = "IPS12ServiceForXtract";
            }

            if(filename == "beltaRixCaptureService.exe")
            {
                SystemVariables.AppRootDir = "beltaRix Capture 12";
                SystemVariables.ServiceName = "beltaRixCaptureService12";
            }

            string app = null;
            // The application name is the last folder of the base directory unless the executable
            // path ends in the ten characters "vshost.exe", in which case a fixed name is used.
            // Example: a base directory of "C:\Apps\Foo\" becomes "C:\Apps\Foo" after
            // GetDirectoryName, and then "Foo".
            if(path.Substring(path.Length - 10).CompareTo("vshost.exe") != 0)
            {
                app = Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory);
            }

            if(app != null)
            {
                int posK = app.LastIndexOf("\\");
                if(posK > -1)
                {
                    app = app.Substring(posK + 1);
                }
            }
            else
            {
                app = "MelmeNex 12";
            }

            SystemVariables.ApplicationName = app;

            SystemVariables.IsSharedData = true;

            // Creates the licence instance and context, loads the system variables, and checks the
            // engine's native libraries and resources before any project work.
            Safenet2.Create(null);
            Core.Context = new Context();
            SystemVariables.Load();
            Manager.CheckIdrsDlls();
            Manager.CheckIdrsResources();

            string commonDataDir = SystemVariables.GetDataDir();
            // Seeds the shared data folder from DataMain.zip only when userSettings.xml is
            // missing, without overwriting existing files (false).
            if(!File.Exists(Path.Combine(commonDataDir, "userSettings.xml")))
            {
                Manager.CopyFiles("DataMain.zip", commonDataDir, false);
            }

            string repositoryPath = ProjectManager.LocalRepositoryPath;
            string strVersion = Manager.GetVersion(Path.Combine(SystemVariables.InstallDir, "Install.xml"), "system");
            string strUserVersion = Manager.GetVersion(Path.Combine(repositoryPath, "Install.xml"), "user");
            // Re-seeds the local repository whenever its Install.xml "user" version differs from
            // the installed "system" version, then stamps the repository with that version so this
            // happens once per version.
            if(strUserVersion != strVersion)
            {
                Manager.CopyFiles(@"LocalProjects\LocalProjects.zip", ProjectManager.LocalRepositoryPath, false);
                Manager.SetVersion(Path.Combine(repositoryPath, "Install.xml"), strVersion);
            }

            // The thread's UI culture drives localized strings, the default OCR language and the
            // parsing and formatting cultures.
            var culture = Thread.CurrentThread.CurrentUICulture;
            WPFLocalizeExtension.Engine.Babl.Instance.Culture = culture;
            LanguageIdrs langId = Languages.GetIdrsLanguage(culture);
            OcrSettings.DefaultLanguage = langId;

            IPSxGlobal.Instance.InterfaceCulture = culture;
            IPSxGlobal.Instance.ParsingCulture = culture;
            IPSxGlobal.Instance.FormattingCulture = culture;

            // Service work runs as the automatic user against the local repository.
            ProjectManager.CurrentUser = User.AutomaticUser;
            ManagedProjectServiceFacade.ReposType = ReposType.Local;

            DraneTia.ConnectorMail.IsPegasusMode = true;

            localService = ManagedProjectServiceFacade.LocalService;
            // Without a local service, OnStart writes an event log entry and returns before any
            // worker thread is started.
            if(localService == null)
            {
                EventLog.WriteEntry("No local service available. Exiting.");
                return;
            }

            IPSxCore.Log.LogLevel = ManagedProjectServiceSettings.Settings.ServiceLogLevel;

            // Plugins receive this service as their application and report back through
            // OnAppEvent.
            PluginManager.Application = this;
            PluginManager.Application.Event += OnAppEvent;
            PluginManager.LoadAll();

            localService.GetClientId();
            Trace("Got client profile: " + SystemVariables.UserProfile, LogLevel.Debug);

            var projectManager = localService.ProjectManagerService.CurrentConfiguration;
            // Baseline that CheckServices compares each newly loaded access control set against.
            referenceAccessControl = AccessControl.Load(projectManager.RepositoryPath, false);

            _sync = new SynchronizeToServer();
            _projectTrackers = new Dictionary<Guid, ProjectTracker>();

            // The number of task slots comes from the ServiceTasks setting; Run logs it at
            // startup.
            taskManager = new TaskManager
            {
                Tasks = ManagedProjectServiceSettings.Settings.ServiceTasks
            };

            mainProcess = Process.GetCurrentProcess();

            _network = new NetworkStatus();
            // The status object is named with the "Global\" prefix and the assembly name.
            _network.Init(@"Global\" + SystemVariables.AssemblyName + @"-NetworkStatus:IPS12Server");

            Trace("Network status intialized", LogLevel.Debug);

            // Run gets above-normal priority and an STA apartment, like the other worker threads.
            // The check and update threads start after it.
            thread = new Thread(Run) { Priority = ThreadPriority.AboveNormal };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();

            StartAutoCheck();
            StartAutoUpdate();

            ServiceLog("Started");
            Trace("Started", LogLevel.Debug);
            notifyHelper.Notify(BatchService.Name + " " + WPFLocalizeExtension.Engine.Babl.GetString("Started"));
        }

        /// <summary>
        /// Stops the check thread (which logs out of the remote service as it exits) and the update
        /// thread first. It then signals Run and gives it three seconds; if Run has not finished,
        /// the thread is aborted and all locks are released. Finally it stops the engine manager
        /// and kills the running tasks.
        /// </summary>
        void KillAll()
        {
            StopAutoCheck();
            StopAutoUpdate();

            if(thread != null)
            {
                doJob.Set();

                if(!thread.Join(3000))
                {
                    thread.Abort();
                    UnlockAll();
                }

                thread = null;
            }

            Manager.Stop();

            if(taskManager != null)
            {
                taskManager.KillAll();
            }
        }

        /// <summary>
        /// Does nothing if the thread already exists. Reset clears any leftover signal so the new
        /// thread does not exit on its first wait.
        /// </summary>
        void StartAutoCheck()
        {
            if(checkThread != null)
            {
                return;
            }

            doAutoCheck.Reset();
            checkThread = new Thread(AutoCheck) { Name = "Check" };
            checkThread.SetApartmentState(ApartmentState.STA);
            checkThread.Start();
        }

        /// <summary>
        /// Setting the event wakes AutoCheck's three-second wait so it can break out. After three
        /// seconds it aborts, then clears the field and event so StartAutoCheck can run again.
        /// </summary>
        void StopAutoCheck()
        {
            if(checkThread == null)
            {
                return;
            }

            doAutoCheck.Set();

            if(!checkThread.Join(3000))
            {
                checkThread.Abort();
            }

            checkThread = null;
            doAutoCheck.Reset();
        }

        void StartAutoUpdate()
        {
            if(updateThread != null)
            {
                return;
            }

            doAutoUpdate.Reset();
            updateThread = new Thread(AutoUpdate) { Name = "Update" };
            updateThread.SetApartmentState(ApartmentState.STA);
            updateThread.Start();
        }

        /// <summary>
        /// Same stop sequence as StopAutoCheck, applied to the update thread.
        /// </summary>
        void StopAutoUpdate()
        {
            if(updateThread == null)
            {
                return;
            }

            doAutoUpdate.Set();

            if(!updateThread.Join(3000))
            {
                updateThread.Abort();
            }

            updateThread = null;
            doAutoUpdate.Reset();
        }

        /// <summary>
        /// Starts a pass five seconds after the previous pass started, not after it ended. Example:
        /// a sync taking 2 s leaves a 3 s wait; one taking 7 s gives -2000, which is clamped to 1
        /// ms. A set doAutoUpdate ends the thread.
        /// </summary>
        protected void AutoUpdate()
        {
            Trace("Auto updated started", LogLevel.Debug);

            var lastStartTime = DateTime.MinValue;

            while(true)
            {
                int timeout = 5000 - (int)DateTime.Now.Subtract(lastStartTime).TotalMilliseconds;

                if(timeout < 1)
                {
                    timeout = 1;
                }

                if(doAutoUpdate.WaitOne(timeout))
                {
                    return;
                }

                lastStartTime = DateTime.Now;

                // Synchronises only while the server is usable, a client user or recipient is
                // connected and sharing is licensed. Sync exceptions are logged and the loop
                // carries on.
                if(serverUsable && clientConnected && hasShare)
                {
                    bool timeoutError = false;
                    string msg = string.Empty;

                    _sync.Init(ManagedProjectServiceFacade.RemoteService, ClientUser);

                    try
                    {
                        _sync.Run();
                    }
                    catch(Exception ex)
                    {
                        timeoutError = true;
                        msg = ex.Message;
                    }

                    if(timeoutError)
                    {
                        Log("Synchronizer exception", msg);
                    }
                }
            }
        }

        /// <summary>
        /// Runs CheckServices every three seconds until doAutoCheck is set. Exceptions are logged
        /// without ending the loop. On exit it logs out of the remote service if one exists.
        /// </summary>
        protected void AutoCheck()
        {
            Trace("Auto check started", LogLevel.Debug);

            while(true)
            {
                if(doAutoCheck.WaitOne(3000))
                {
                    break;
                }

                try
                {
                    CheckServices();
                }
                catch(Exception ex)
                {
                    Log("Check services exception", ex.Message);
                }
            }

            if(ManagedProjectServiceFacade.RemoteService != null)
            {
                ManagedProjectServiceFacade.RemoteService.Logout();
            }
        }

        /// <summary>
        /// Main scheduler. Before the first pass it clears errors and locks. Each pass refreshes
        /// licences and projects, then visits the projects in round-robin order: it starts capture,
        /// validation or export tasks while the TaskManager has free slots, handles error and
        /// discarded batches, and collects completed tasks. A set doJob returns from Run at any
        /// wait.
        /// </summary>
        protected void Run()
        {
            Trace("Running...", LogLevel.Debug);

            UserSettings userSettings = UserSettings.Current;

            RemoveAllError();
            UnlockAll();
            RemoveAllLocks();

            DraneTia.WatchedFileUtils.CheckIndexFile();

            Guid processedProject = Guid.Empty;

            var projectManager = localService.ProjectManagerService.CurrentConfiguration;

            var settings = ManagedProjectServiceSettings.Settings;

            var es = settings.EmailService;

            ServiceDelay = settings.ServiceDelay;

            ProcessPriorityClass currentPriorityClass = mainProcess.PriorityClass;

            ServiceLog(string.Format("Task manager uses {0} slots", taskManager.Tasks));
            ServiceLog(string.Format("Service delay set to {0} ms", ServiceDelay));

            while(true)
            {
                // Process caches its property values, so Refresh is needed to see a changed
                // priority class. A change is passed on to the running tasks.
                mainProcess.Refresh();

                if(currentPriorityClass != mainProcess.PriorityClass)
                {
                    ServiceLog("Updating priority from " + currentPriorityClass.ToString() + " to " + mainProcess.PriorityClass.ToString());

                    currentPriorityClass = mainProcess.PriorityClass;
                    taskManager.UpdatePriorities(currentPriorityClass);
                }

                bool lockAll = false;

                try
                {
                    // currentService, currentProject and currentBatch are reset on each pass
                    // because the error handler below uses currentProject to decide which project
                    // to mark.
                    localService.CleanupLog();

                    CheckActivations();

                    XtractFS.Instance.GenerateLicense();

                    currentService = localService;
                    currentProject = null;
                    currentBatch = null;

                    projectManager.UpdateManagedProjects(false);
                    projectManager.UpdateSharedProjects();

                    // A 1 ms wait acts as a non-blocking stop check before the projects are
                    // processed.
                    if(doJob.WaitOne(1))
                    {
                        break;
                    }

                    var allProjects = currentService.ManagedProjects.Union(currentService.SharedProjects).ToArray();

                    // With no projects, it waits one ServiceDelay and starts the next pass.
                    if(!allProjects.Any())
                    {
                        if(doJob.WaitOne(ServiceDelay))
                        {
                            break;
                        }

                        continue;
                    }

                    var projectIds = allProjects.Select(p => p.Id).ToList();

                    var sharedProjectIds = currentService.SharedProjects.ToArray().Select(p => p.Id).ToList();

                    // The TaskManager receives the current project id list.
                    taskManager.Synchronize(projectIds.ToArray());

                    // Resumes with the project recorded while the TaskManager was full, so one
                    // project cannot take all the slots. Example: ids [A,B,C,D] with
                    // processedProject C (index 2) are visited C, D, A, B. An unknown or empty id
                    // starts at index 0.
                    int processedPos = projectIds.IndexOf(processedProject);
                    if(processedPos < 0)
                    {
                        processedPos = 0;
                    }

                    int n = projectIds.Count;

                    bool allClosed = false;
                    bool captureDone = false;

                    for(int i = 0; i < projectIds.Count; i++)
                    {
                        int i_next = (processedPos + i) % n;

                        var projectId = projectIds[i_next];

                        currentProject = sharedProjectIds.Any() && sharedProjectIds.Contains(projectId) ? currentService.GetSharedProject(projectId, false) : currentService.GetManagedProject(projectId, false);
                        currentBatch = null;

                        // In remote mode only projects flagged ShareProject are handled; in local
                        // mode only the others are.
                        if(useRemote != currentProject.ShareProject)
                        {
                            continue;
                        }

                        // One tracker per project id is kept across passes and refreshed from the
                        // current project.
                        ProjectTracker pt;
                        if(_projectTrackers.TryGetValue(currentProject.Id, out pt))
                        {
                            pt.Init(currentProject);  // update project
                        }
                        else
                        {
                            pt = new ProjectTracker(currentProject);
                            _projectTrackers[currentProject.Id] = pt;
                        }

                        ProjectTask[] completedTasks;

                        string projectError = currentProject.IsShared ? currentService.GetSharedProjectError(projectId, false) : currentService.GetManagedProjectError(projectId, false);

                        // A project with an error still has its completed tasks consumed and their
                        // logs appended. The warning notification, and the email when enabled, are
                        // sent only when the project enters the error state, because IsOnError
                        // latches until a pass sees no error.
                        if(!string.IsNullOrEmpty(projectError))
                        {
                            completedTasks = taskManager.ConsumeCompletedTasks(projectId);

                            foreach(var item in completedTasks)
                            {
                                localService.ConcatLog("IPSxConsole-" + item.pid);
                            }

                            if(!pt.IsOnError)
                            {
                                pt.IsOnError = true;
                                notifyHelper.Notify(currentProject.Name + " - " + projectError, NotifyIcon.Warning);

                                if(settings.EmailOnError)
                                {
                                    var message = es.CreateMessage(WPFLocalizeExtension.Engine.Babl.GetString("Error") + " - " + currentProject.Name, projectError);
                                    es.TrySend(message);
                                }
                            }

                            continue;
                        }

                        pt.IsOnError = false;

                        // When the tracker asks for an update, the project is reloaded. If the
                        // load fails, SetUpdated is skipped so the reload is tried again on the
                        // next pass.
                        bool update = pt.UpdateRequired(currentProject.IsShared);

                        if(update)
                        {
                            if(!currentProject.IsShared && !LoadManagedProject())
                            {
                                continue;
                            }

                            if(currentProject.IsShared && !LoadSharedProject())
                            {
                                continue;
                            }

                            pt.SetUpdated();
                        }

                        notifyHelper.Init(currentProject);

                        if(currentProject.Invoice)
                        {
                            XtractFS.Instance.CleanUpDiscardedBatches();
                        }

                        var captureActivity = currentProject.Capture;

                        if(captureActivity != null)
                        {
                            // Capture runs only when it is automatic and authorised for the
                            // service group. On a pass that just reloaded the project, the capture
                            // task (activity 0) is reset instead of started.
                            if(captureActivity.IsAutomatic && captureActivity.IsAuthorizedFor(Group.ServiceGroupId))
                            {
                                if(update)
                                {
                                    taskManager.ResetTask(projectId, 0);  // paranoid
                                }
                                else
                                {
                                    // allClosed stays true once the TaskManager is full. From then
                                    // on, each project reached only records its id in
                                    // processedProject, so the next pass starts from the last such
                                    // project.
                                    if(!allClosed)
                                    {
                                        allClosed = taskManager.IsFull;
                                    }

                                    if(allClosed)
                                    {
                                        processedProject = projectId;
                                    }
                                    else
                                    {
                                        // On a project's first capture, dead batches are removed
                                        // and cached work is recovered before capturing.
                                        if(pt.FirstTimeFlag)
                                        {
                                            RemoveDeadBatches();
                                            RecoverFromCache();
                                        }

                                        if(taskManager.CanCapture(projectId))
                                        {
                                            captureDone = taskManager.Capture(projectId);
                                            // After a task starts, Run pauses one ServiceDelay; a
                                            // stop signal during that pause returns from Run.
                                            if(captureDone && doJob.WaitOne(ServiceDelay))
                                            {
                                                return;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                taskManager.ResetTask(projectId, 0);
                            }

                            var snapshots = currentService.GetBatchSnapshots(projectId);

                            if(snapshots != null && snapshots.Any())
                            {
                                if(doJob.WaitOne(1))
                                {
                                    return;
                                }

                                // Error emails are sent once per batch: a batch seen earlier in a
                                // non-error state is registered, and when it later shows Error the
                                // mail is sent and the batch forgotten. A batch already in error
                                // when first seen is never emailed.
                                if(settings.EmailOnError && settings.EmailOnBatchError)  // per batch email management
                                {
                                    foreach(var snapshot in snapshots)
                                    {
                                        if(snapshot.Status == ActivityStatus.Error)
                                        {
                                            if(pt.IsBatchRegistered(snapshot.Id))
                                            {
                                                currentBatch = currentService.GetManagedBatch(currentProject.Id, snapshot.Id);
                                                pt.ForgetBatch(currentBatch.Id);

                                                var message = es.CreateMessage(WPFLocalizeExtension.Engine.Babl.GetString("Error") + " - " + currentProject.Name + " / " + currentBatch.Name, currentBatch.CurrentActivityStatusComment);
                                                string isSuccess = es.TrySend(message) ? "success" : "failure";
                                                Log("Sending email to " + es.To + ": " + isSuccess);
                                            }
                                        }
                                        else
                                        {
                                            pt.RegisterBatch(snapshot.Id);
                                        }
                                    }
                                }

                                // Requests the first unlocked, empty, Ready batch whose current
                                // activity is authorised.
                                var readyBatchInfo = snapshots.FirstOrDefault(b => !b.Locked && b.ContentState == ContentState.Empty && b.Status == ActivityStatus.Ready && currentProject.Activities[b.Activity].IsAuthorized);
                                if(readyBatchInfo != null)
                                {
                                    currentBatch = currentService.GetManagedBatch(projectId, readyBatchInfo.Id);
                                    DoRequestBatch();
                                }

                                // Only in local mode, or for shared projects, are unlocked
                                // discarded batches outside export (activity index 2) set back to
                                // ready, and available on-hold batches outside export moved to
                                // their next activity.
                                if(!useRemote || currentProject.IsShared)
                                {
                                    foreach(var b in snapshots.Where(b => !b.Locked && ActivityIndex(b) != 2 && b.Status == ActivityStatus.Discarded))
                                    {
                                        currentBatch = currentService.GetManagedBatch(projectId, b.Id);
                                        DoSwitchDiscardedToReady();
                                    }

                                    foreach(var b in snapshots.Where(b => b.Available && ActivityIndex(b) != 2 && b.Status == ActivityStatus.OnHold))
                                    {
                                        currentBatch = currentService.GetManagedBatch(projectId, b.Id);
                                        DoSwitchToNextActivity();
                                    }
                                }

                                var validationActivity = currentProject.Validation;
                                // With no validation activity, the loop goes straight to the next
                                // project, skipping export, statistics and completed-task
                                // collection for this one. A missing export activity does the same
                                // below.
                                if(validationActivity == null)
                                {
                                    continue;
                                }

                                if(validationActivity.IsAutomatic && validationActivity.IsAuthorizedFor(Group.ServiceGroupId))
                                {
                                    if(!allClosed)
                                    {
                                        allClosed = taskManager.IsFull;
                                    }

                                    if(allClosed)
                                    {
                                        processedProject = projectId;
                                    }
                                    else
                                    {
                                        // Validation candidate: an available batch in activity 1
                                        // that is neither on hold nor in error.
                                        var readyValBatchInfo = snapshots.FirstOrDefault(b => b.Available && ActivityIndex(b) == 1 && b.Status != ActivityStatus.OnHold && b.Status != ActivityStatus.Error);
                                        if(readyValBatchInfo != null)
                                        {
                                            if(taskManager.CanValidate(projectId, readyValBatchInfo.Id))
                                            {
                                                captureDone = taskManager.Validate(projectId, readyValBatchInfo.Id);
                                                if(captureDone && doJob.WaitOne(ServiceDelay))
                                                {
                                                    return;
                                                }
                                            }
                                        }
                                    }
                                }

                                var exportActivity = currentProject.Exportation;
                                if(exportActivity == null)
                                {
                                    continue;
                                }

                                if(exportActivity.IsAutomatic && exportActivity.IsAuthorizedFor(Group.ServiceGroupId))
                                {
                                    if(!allClosed)
                                    {
                                        allClosed = taskManager.IsFull;
                                    }

                                    if(allClosed)
                                    {
                                        processedProject = projectId;
                                    }
                                    else
                                    {
                                        // Export candidate: an available Ready batch in activity
                                        // 2. Its start is recorded on the tracker, with the
                                        // batch's count, only after the ServiceDelay pause passes
                                        // without a stop signal.
                                        var readyExpBatchInfo = snapshots.FirstOrDefault(b => b.Available && ActivityIndex(b) == 2 && b.Status == ActivityStatus.Ready);
                                        if(readyExpBatchInfo != null)
                                        {
                                            if(taskManager.CanExport(projectId, readyExpBatchInfo.Id))
                                            {
                                                captureDone = taskManager.Export(projectId, readyExpBatchInfo.Id);

                                                if(captureDone)
                                                {
                                                    if(doJob.WaitOne(ServiceDelay))
                                                    {
                                                        return;
                                                    }

                                                    pt.ProcessStarted(readyExpBatchInfo.Id, readyExpBatchInfo.Count);
                                                }
                                            }
                                        }
                                    }
                                }

                                currentProject.UpdateStatistics(snapshots); // to keep service in sync with GUI
                            }

                            // Every completed task's console log is appended using its pid. Only
                            // export tasks (activity 2) count as finished batches, and then only
                            // when the batch no longer exists or is complete without error.
                            // Process speed is recomputed whenever anything completed.
                            completedTasks = taskManager.ConsumeCompletedTasks(projectId);
                            foreach(var item in completedTasks)
                            {
                                if(item.activity == 2)  // we only check export completion
                                {
                                    var batch = currentService.GetManagedBatch(currentProject.Id, item.batchId);
                                    if(batch == null || (batch.IsComplete && !batch.IsOnError))
                                    {
                                        currentProject.Increment(BatchStatus.Ready);
                                        pt.ProcessComplete(item.batchId);
                                    }
                                }

                                localService.ConcatLog("IPSxConsole-" + item.pid);
                            }

                            if(completedTasks.Any())
                            {
                                pt.ComputeProcessSpeed();
                            }

                            projectManager.CommitProjectStats(currentProject.Id);

                            notifyHelper.ProjectNotify(currentProject);
                        }
                    }

                    // captureDone holds the result of the most recent task start in this pass.
                    // When it is false the pass ends with a ServiceDelay wait; otherwise the next
                    // pass begins at once.
                    if(!captureDone && doJob.WaitOne(ServiceDelay))
                    {
                        break;
                    }
                }
                catch(Exception ex)
                {
                    lockAll = true;
                    Log("Error", ex.Message, true);
                    notifyHelper.Notify(ex.Message, NotifyIcon.Warning);
                }

                if(lockAll)
                {
                    if(currentService != null && currentProject != null)
                    {
                        currentService.SetManagedProjectError(currentProject.Id, GetLastError());
                    }

                    UnlockAll();
                }
            }
        }

        /// <summary>
        /// Returns false for every power status change.
        /// </summary>
        protected override bool OnPowerEvent(PowerBroadcastStatus powerStatus)
        {
            return false;
        }

        /// <summary>
        /// Session changes are ignored.
        /// </summary>
        protected override void OnSessionChange(SessionChangeDescription changeDescription)
        {

        }

        /// <summary>
        /// System shutdown triggers no extra work here.
        /// </summary>
        protected override void OnShutdown()
        {

        }

    }
}
