/*
 * Keeps the window's permission flags in step with the security manager and the open managed
 * project, and drives opening, saving, renaming, cloning, deleting and closing projects.
 * UpdatePermissions queries SecurityManager and sends each result through a property setter that
 * raises PropertyChanged. It then narrows the scan, process and import/export rights from the
 * managed project's activities. Long operations run as tasks with continuations, while a modal
 * progress window and adorner are shown and hidden on the UI thread. Task faults go to EndTask,
 * which rethrows them on the dispatcher, and saving sends "scanConfigure" true before the save and
 * false after the background save ends.
 */
using RenvaVel;
using IPSxCore;
using IPSxCore.Exceptions;
using IPSxDesigner;
using IPSxManager;
using CyvaTixApi;
using System.Windows.Controls.Ribbon;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Task = System.Threading.Tasks.Task;
using WPFLocalizeExtension.Engine;

namespace IPSxRibbon
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : RibbonWindow, INotifyPropertyChanged, IHierarchicalDataClipBoardHost
    {
        #region IPSxCPServiceApi.ManagedProjectService
        /// <summary>
        /// Unlike the permission properties, this setter returns early when the value is unchanged,
        /// so equal assignments raise no PropertyChanged.
        /// </summary>
        public int BatchReadyCount
        {
            get { return _batchReadyCount; }
            set
            {
                if (_batchReadyCount == value)
                {
                    return;
                }

                _batchReadyCount = value;
                OnPropertyChanged("BatchReadyCount");
            }
        }

        /// <summary>
        /// Is false when no managed project is open or no activity is named "Capture", matched
        /// case-insensitively; otherwise it reflects the first such activity's IsAutomatic flag.
        /// </summary>
        private static bool IsAutomaticCapture
        {
            get
            {
                var managedProject = ManagedProjectServiceFacade.ManagedProject;

                if (managedProject == null)
                {
                    return false;
                }

                var captureActivity = managedProject.Activities.FirstOrDefault(a => string.Equals(a.Name, "Capture", StringComparison.InvariantCultureIgnoreCase));
                return captureActivity != null && captureActivity.IsAutomatic;
            }
        }

        /// <summary>
        /// Shared setter for the permission properties: it always stores the value and raises
        /// PropertyChanged even when the value is unchanged, and a null property name stores the
        /// value without notifying.
        /// </summary>
        private void SetPermission(ref bool permission, bool value, String property)
        {
            permission = value;
            if (property != null)
            {
                OnPropertyChanged(property);
            }
        }

        /// <summary>
        /// Is true only outside design mode and when ToolPermission holds, which in turn needs
        /// navigation mode.
        /// </summary>
        public bool ShowTools
        {
            get { return !IsInDesignMode && ToolPermission; }
        }

        public bool ScanPermission
        {
            get { return _scanPermission; }
            set { SetPermission(ref _scanPermission, value, "ScanPermission"); }
        }

        public bool SettingsPermission
        {
            get { return _settingsPermission; }
            set { SetPermission(ref _settingsPermission, value, "SettingsPermission"); }
        }

        public bool CreatePermission
        {
            get { return _createPermission; }
            set { SetPermission(ref _createPermission, value, "CreatePermission"); }
        }

        public bool DeletePermission
        {
            get { return _deletePermission; }
            set { SetPermission(ref _deletePermission, value, "DeletePermission"); }
        }

        public bool UndeletePermission
        {
            get { return _undeletePermission; }
            set { SetPermission(ref _undeletePermission, value, "UndeletePermission"); }
        }

        public bool SplitPermission
        {
            get { return _splitPermission; }
            set { SetPermission(ref _splitPermission, value, "SplitPermission"); }
        }

        public bool CutPermission
        {
            get { return _cutPermission; }
            set { SetPermission(ref _cutPermission, value, "CutPermission"); }
        }

        public bool CopyPermission
        {
            get { return _copyPermission; }
            set { SetPermission(ref _copyPermission, value, "CopyPermission"); }
        }

        public bool PastePermission
        {
            get { return _pastePermission; }
            set { SetPermission(ref _pastePermission, value, "PastePermission"); }
        }

        public bool MergePermission
        {
            get { return _mergePermission; }
            set { SetPermission(ref _mergePermission, value, "MergePermission"); }
        }

        /// <summary>
        /// The stored flag is combined with SystemVariables.ShowReorder, so the getter can return
        /// false right after true was assigned.
        /// </summary>
        public bool ReorderPermission
        {
            get { return _reorderPermission && SystemVariables.ShowReorder; }
            set { SetPermission(ref _reorderPermission, value, "ReorderPermission"); }
        }

        public bool SwapPermission
        {
            get { return _swapPermission; }
            set { SetPermission(ref _swapPermission, value, "SwapPermission"); }
        }

        public bool AttachPermission
        {
            // This is false whenever VelvaNia() returns true, regardless of the stored flag.
            get { return _attachPermission && !SystemVariables.VelvaNia(); }
            set { SetPermission(ref _attachPermission, value, "AttachPermission"); }
        }

        public bool DetachPermission
        {
            // This is false whenever VelvaNia() returns true, regardless of the stored flag.
            get { return _detachPermission && !SystemVariables.VelvaNia(); }
            set { SetPermission(ref _detachPermission, value, "DetachPermission"); }
        }

        public bool RotatePermission
        {
            get { return _rotatePermission; }
            set { SetPermission(ref _rotatePermission, value, "RotatePermission"); }
        }

        public bool CropPermission
        {
            get { return _cropPermission; }
            set { SetPermission(ref _cropPermission, value, "CropPermission"); }
        }

        public bool FillPermission
        {
            get { return _fillPermission; }
            set { SetPermission(ref _fillPermission, value, "FillPermission"); }
        }

        public bool DesignPermission
        {
            get { return _designPermission; }
            set { SetPermission(ref _designPermission, value, "DesignPermission"); }
        }

        public bool CustomizePermission
        {
            get { return _customizePermission; }
            set { SetPermission(ref _customizePermission, value, "CustomizePermission"); }
        }

        public bool CreateProjectPermission
        {
            get { return _createProjectPermission; }
            set { SetPermission(ref _createProjectPermission, value, "CreateProjectPermission"); }
        }

        private bool DeleteProjectPermission
        {
            get { return _deleteProjectPermission; }
            set { SetPermission(ref _deleteProjectPermission, value, "DeleteProjectPermission"); }
        }

        /// <summary>
        /// Computed from the design, crop and fill flags plus navigation mode, with no backing
        /// field and no notification of its own.
        /// </summary>
        public bool ToolPermission
        {
            get { return (DesignPermission || CropPermission || FillPermission) && IsInNavigationMode; }
        }

        /// <summary>
        /// SharePermission and GroupsUpdate are notified too, because SharePermission is derived
        /// from this flag.
        /// </summary>
        public bool ImportExportPermission
        {
            get { return _importExportPermission; }
            set
            {
                if (_importExportPermission == value)
                {
                    return;
                }

                _importExportPermission = value;

                OnPropertyChanged("ImportExportPermission");
                OnPropertyChanged("SharePermission");
                OnPropertyChanged("GroupsUpdate");
            }
        }

        /// <summary>
        /// Is true when either import/export or process is allowed, so both setters that feed it
        /// raise its change notification.
        /// </summary>
        public bool SharePermission
        {
            get { return _importExportPermission || _processPermission; }
        }

        /// <summary>
        /// Returns early on an unchanged value, which matters in UpdatePermissions where the &amp;=
        /// updates would otherwise notify on every activity.
        /// </summary>
        public bool ProcessPermission
        {
            get { return _processPermission; }
            set
            {
                if (_processPermission == value)
                {
                    return;
                }

                _processPermission = value;

                OnPropertyChanged("ProcessPermission");
                OnPropertyChanged("SharePermission");
            }
        }

        public bool ManageReportingPermission
        {
            get { return _manageReportingPermission; }
            set
            {
                if (_manageReportingPermission == value)
                {
                    return;
                }

                _manageReportingPermission = value;

                OnPropertyChanged("ManageReportingPermission");
            }
        }

        #endregion

        /// <summary>
        /// Always true; raising PropertyChanged for it only makes bindings read it again.
        /// </summary>
        public bool GroupsUpdate
        {
            get { return true; }
        }

        /// <summary>
        /// Au démarrage de l'application, on récupère les permissions liés à l'utilisateur Windows.
        /// Pour l'activité "Capture", les permissions sont deux mode : "Automatique" pour un opérateur
        /// non supperviseur et "Manuel" pour un opérateur supperviseur
        /// </summary>
        private void UpdatePermissions()
        {
            // A fresh service for the local repository supplies the access control that is merged
            // into the current configuration before any HasPermissions query runs.
            var repositoryPath = ProjectManager.LocalRepositoryPath;
            var service = new CyvaTixApi.ProjectManagerService(repositoryPath);
            var configuration = ManagedProjectServiceFacade.ProjectManagerService.CurrentConfiguration;

            // The configuration update and the clearing of CurrentPermissions run synchronously on
            // the UI thread, so the queries below see the merged access control.
            Dispatcher.Invoke(new Action(() =>
                                             {
                                                 configuration.AccessControl.Update(service.CurrentConfiguration.AccessControl, true);
                                                 ManagedProjectServiceFacade.ProjectManagerService.CurrentConfiguration.CurrentPermissions = null;
                                             }));

            SettingsPermission = SecurityManager.HasPermissions("Settings");
            CreatePermission = SecurityManager.HasPermissions("Create");
            DeletePermission = SecurityManager.HasPermissions("Delete");
            UndeletePermission = SecurityManager.HasPermissions("Undelete");
            SplitPermission = SecurityManager.HasPermissions("Split");
            MergePermission = SecurityManager.HasPermissions("Merge");
            ReorderPermission = SecurityManager.HasPermissions("Reorder");
            CutPermission = SecurityManager.HasPermissions("Cut");
            CopyPermission = SecurityManager.HasPermissions("Copy");
            PastePermission = SecurityManager.HasPermissions("Paste");
            SwapPermission = SecurityManager.HasPermissions("Swap");
            AttachPermission = SecurityManager.HasPermissions("Attach");
            DetachPermission = SecurityManager.HasPermissions("Detach");
            RotatePermission = SecurityManager.HasPermissions("Rotate");
            CropPermission = SecurityManager.HasPermissions("Crop");
            FillPermission = SecurityManager.HasPermissions("Fill");
            // Design rights need both the ShowDesigner system switch and the "Design" permission.
            DesignPermission = (SystemVariables.ShowDesigner && SecurityManager.HasPermissions("Design"));
            OnPropertyChanged("IsBtnOperationVisibile");
            CustomizePermission = SecurityManager.HasPermissions("Customize");
            // Creating projects is refused whenever a remote server is used, whatever the user's
            // permission.
            CreateProjectPermission = SecurityManager.HasPermissions("Create Project") &&
                                      !ManagedProjectServiceSettings.Settings.UseRemoteServer;
            DeleteProjectPermission = SecurityManager.HasPermissions("Delete Project");
            ManageReportingPermission = SecurityManager.HasPermissions("Manage Reporting");
            OnPropertyChanged("ClipboardGroup");
            OnPropertyChanged("GroupsUpdate");
            OnPropertyChanged("ToolVisible");

            // The panes refresh only after every flag above is set, and either pane may be absent,
            // hence the null-conditional calls.
            Dispatcher.Invoke(new Action(() =>
                {
                    PaneInfo?.UpdatePermissions(); 
                    PaneProjects?.UpdatePermissions();
                }));

            // Set to true as soon as one activity is not both manual and authorized; see the loop
            // below.
            var hasImportExportPermission = false;

            Dispatcher.Invoke(new Action(() =>
                                             {
                                                 Fields0.HasDesignPermission = DesignPermission;
                                                 Fields1.HasDesignPermission = DesignPermission;
                                                 Fields2.HasDesignPermission = DesignPermission;
                                             }));

            var managedProject = ManagedProjectServiceFacade.ManagedProject;

            // With no managed project open, scan, process and import/export keep their previous
            // values.
            if (managedProject == null)
            {
                return;
            }

            // A shared project on a remote server cannot be designed, so the flag and all three
            // field panels are turned off after being set above.
            if (ManagedProjectServiceSettings.Settings.UseRemoteServer && managedProject.ShareProject)
            {
                DesignPermission = false;
                Dispatcher.Invoke(new Action(() =>
                                                 {
                                                     Fields0.HasDesignPermission = false;
                                                     Fields1.HasDesignPermission = false;
                                                     Fields2.HasDesignPermission = false;
                                                 }));
            }

            // Process starts allowed and each manual validation or exportation activity can only
            // take it away through &=.
            ProcessPermission = true;
            managedProject.UpdateActivitiesFromService();

            // Example: Capture manual and authorized, Validation automatic, Export manual but
            // unauthorized. Scan becomes true; Validation is skipped for process because it is not
            // manual; Export's false perm clears Process; Validation's false perm sets
            // import/export to true. SharePermission ends true through import/export.
            foreach (var activity in managedProject.Activities)
            {
                var perm = activity.IsManual && activity.IsAuthorized;

                // If several activities are capture activities, the last one decides
                // ScanPermission.
                if (activity.IsCapture)
                {
                    ScanPermission = perm;
                }

                if (activity.IsValidation && activity.IsManual)
                {
                    ProcessPermission &= perm;
                }

                if (activity.IsExportation)
                {
                    ProcessPermission &= perm;
                }

                // Once true it stays true; later activities cannot reset it.
                if (!hasImportExportPermission)
                {
                    hasImportExportPermission = !perm;
                }
            }

            ImportExportPermission = hasImportExportPermission;
        }

        #region PluginsViewModel

        /// <summary>
        /// Affiche une progressBar pour l'ouverture d'un projet
        /// </summary>
        private void ShowOpeningProgress()
        {
            // Called from background tasks as well, so off the UI thread it requeues itself with
            // BeginInvoke and returns without waiting.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke(new Action(ShowOpeningProgress));
                return;
            }

            // The progress window's cancel action is wired to CancelLoadManagedProject, so closing
            // it asks the facade to abort the load.
            IdrsProgressWindow.Show(Babl.GetString("OpeningProject"), Babl.GetString("OpeningDot"), ManagedProjectServiceFacade.CancelLoadManagedProject);
            ShowModalProgress();
        }

        private void ShowModalProgress()
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke(new Action(ShowModalProgress));
                return;
            }

            // The adorner layer covers the window while work runs, blocking input until
            // HideModalProgress hides it.
            ModalAdornerLayer.Visibility = Visibility.Visible;

            //Global command update (menu items are not bound to Properties)
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Counterpart of ShowModalProgress: closes the progress window, hides the adorner,
        /// re-evaluates commands and gives focus back to the window.
        /// </summary>
        private void HideModalProgress()
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke(new Action(HideModalProgress));
                return;
            }

            IdrsProgressWindow.Close();
            ModalAdornerLayer.Visibility = Visibility.Hidden;

            CommandManager.InvalidateRequerySuggested();
            Focus();
        }

        #endregion

        #region Ouvrir un projet
        public bool IsLoadingProject { get; private set; }

        /// <summary>
        /// Returns a fresh list each call, so callers can enumerate it while the configuration
        /// changes.
        /// </summary>
        private static List<ManagedProjectTO> AllProjects
        {
            get
            {
                return ManagedProjectServiceFacade.ProjectManagerService.CurrentConfiguration.AllProjects.ToList();
            }
        }

        private void OnRefreshTemplates()
        {
        }

        /// <summary>
        /// Returns null when the Templates folder under the data directory is missing; otherwise it
        /// returns the _templates field, which keeps its entries across calls and gains only
        /// templates not seen before.
        /// </summary>
        private IEnumerable<ManagedProjectTO> GetTemplates()
        {
            if (!Directory.Exists(Path.Combine(SystemVariables.GetDataDir(), "Templates")))
            {
                return null;
            }

            foreach (var dir in Directory.GetDirectories(Path.Combine(SystemVariables.GetDataDir(), "Templates")))
            {
                string name = Path.GetFileName(dir);

                // A subfolder counts as a template only if it holds a file whose path ends in
                // "project.ipsx"; the folder name serves as the template name.
                if (Directory.GetFiles(dir).Any(f => f.EndsWith("project.ipsx")))
                {
                    try
                    {
                        bool any = _templates.Any(p => p.Name.Equals(name));
                        Project project;

                        // An already loaded project with the same display name is reused instead
                        // of loading the file again.
                        if (!ProjectCollection.Instance.Any(p => p.DisplayName.Equals(name)) && !any)
                        {
                            project = ProjectCollection.Instance.Load(Path.Combine(dir, "project.ipsx"), false, true);
                        }
                        else
                        {
                            project = ProjectCollection.Instance.FirstOrDefault(p => p.DisplayName.Equals(name));
                        }

                        if (project != null && !any)
                        {
                            // Invoice templates are skipped when no invoice feature is available.
                            if (project.Invoice && !Feature.HasAnyInvoice())
                            {
                                continue;
                            }
                            ManagedProjectTO mpto = new ManagedProjectTO(project);
                            _templates.Add(mpto);
                            project.Parent = null; //Necessary to avoid memory leaks
                        }
                    }
                    catch (Exception)
                    {
                        // Ignored.
                    }
                }
            }

            return _templates;
        }

        /// <summary>
        /// Without a remembered last project the project menu opens instead of loading anything.
        /// </summary>
        private void OpenLastOrDefault()
        {
            if (_lastProject == null)
            {
                MenuOpenProjects(true);
                return;
            }

            OnLoadingProject(_lastProject);
        }

        private async void LoadSharedProject(Guid projectId, string projectName)
        {
            // If the facade refuses to open the shared project, the project menu is shown and no
            // loading starts.
            if (!ManagedProjectServiceFacade.OpenSharedProject(projectId, projectName))
            {
                MenuOpenProjects(true);
                return;
            }

            // The cancel state is reset and Reporting is muted before the task starts; the success
            // path below unmutes it.
            ManagedProjectServiceFacade.InitCancel();
            IsLoadingProject = true;
            Reporting.Muted = true;

            ShowOpeningProgress();

            // The task is returned unstarted; both continuations are attached before Start so
            // neither can miss its completion.
            var getProjectTask = ManagedProjectServiceFacade.LoadSharedProject();

            // Runs only when loading completes without fault or cancellation, finishing the shared
            // load first whatever the result.
            var tContinued = getProjectTask.ContinueWith((t) =>
                {
                    ManagedProjectServiceFacade.EndLoadSharedProject();

                    // A null result reopens the project menu, clears the loading flag, hides the
                    // progress and raises the localized loading error on the UI thread.
                    if (t.Result == null)
                    {
                        MenuOpenProjects(true);
                        IsLoadingProject = false;
                        HideModalProgress();
                        Application.Current.Dispatcher.Invoke(new Action(() => { throw new Exception(Babl.GetString("LoadingProjectError")); }));
                    }

                    OnFinishLoading(t.Result);
                    IsLoadingProject = false;
                    Reporting.Muted = false;

                    HideModalProgress();
                    CreateAndScan();
                },
                TaskContinuationOptions.AttachedToParent | TaskContinuationOptions.NotOnFaulted | TaskContinuationOptions.NotOnCanceled);

            // Runs only when the load task faulted: EndTask reports the error, then the loading
            // flag and the progress are cleared.
            var tContinued2 = getProjectTask.ContinueWith((t) =>
                {
                    EndTask(t);
                    IsLoadingProject = false;
                    HideModalProgress();
                },
                TaskContinuationOptions.AttachedToParent | TaskContinuationOptions.NotOnRanToCompletion | TaskContinuationOptions.NotOnCanceled);

            getProjectTask.Start();

            // Awaiting the load and the success continuation; a fault inside that continuation is
            // reported here the same way as a fault in the load.
            try
            {
                await getProjectTask;
                await tContinued;
            }
            catch (Exception)
            {
                if (tContinued.IsFaulted)
                {
                    EndTask(tContinued);
                    IsLoadingProject = false;
                    HideModalProgress();
                }
            }

            // Exactly one continuation runs, so awaiting the other throws for its cancellation;
            // this catch absorbs that and any rethrown load fault.
            try
            {
                await tContinued2;
                await getProjectTask;
            }
            catch (Exception)
            {
                // Ignored.
            }
        }
        #endregion

        #region Sauver un projet
        private async void SaveProject(Project project, ManagedProject managedProject, bool deleteReload)
        {
            // A save already running makes this call return at once; the flag is reset in the
            // task's finally block.
            if (_isSaving)
            {
                return;
            }

            _isSaving = true;

            var tokenSource = new CancellationTokenSource();

            IdrsProgressWindow.Show(Babl.GetString("Save"), Babl.GetString("Saving"), () => tokenSource.Cancel());

            // Data updates stop for the export and the optional delete-then-reload, and the
            // finally block always restarts them, closes the progress window and sends
            // "scanConfigure" false.
            var getProjectTask = new Task(() =>
                {
                    try
                    {
                        StopDataUpdate(true);

                        var managedProjectSaved = ManagedProjectServiceFacade.ExportToService(project, managedProject);

                        if (deleteReload)
                        {
                            // With deleteReload, the local project is deleted and the saved
                            // managed project is loaded again only when the export returned one.
                            OnDeleteProject(project.DisplayName, true);
                        }

                        if (deleteReload && managedProjectSaved != null)
                        {
                            LoadManagedProject(managedProjectSaved.Id, managedProjectSaved.Name);
                        }
                    }
                    finally
                    {
                        _isSaving = false;
                        IdrsProgressWindow.Close();
                        StartDataUpdate();
                        GlobalContext.SendEvent("scanConfigure", false);
                    }
                });

            // Reports a faulted save through EndTask; after a successful save this continuation is
            // cancelled instead of run.
            var tContinued = getProjectTask.ContinueWith((t) =>
                {
                    EndTask(t);
                    return t;
                },
                TaskContinuationOptions.AttachedToParent | TaskContinuationOptions.NotOnRanToCompletion | TaskContinuationOptions.NotOnCanceled);

            getProjectTask.Start();

            // On success, awaiting the cancelled continuation throws and the save task is never
            // awaited; the catch absorbs that and any save fault.
            try
            {
                await tContinued;
                await getProjectTask;
            }
            catch (Exception)
            {
                // Ignored.
            }
        }

        private void SaveProject(Project project)
        {
            if (project == null)
            {
                return;
            }

            // Announces the save with true; the background save sends false when it ends.
            GlobalContext.SendEvent("scanConfigure", true);

            var managedProject = ManagedProjectServiceFacade.ManagedProject;

            if (managedProject != null)
            {
                // Dans le cas d'un projet partagé, on ne sauvegarde que le projet
                if (managedProject.ShareProject)
                {
                    // The clone is reloaded from the project's file, and only input types, the
                    // current input type and the two counters are taken from the in-memory
                    // project, so other unsaved edits are not saved.
                    Project projectClone = new Project(null, true) { FilePath = project.FilePath };
                    projectClone.Load(true);
                    projectClone.InputTypes.Clear();

                    foreach (var i in project.InputTypes)
                    {
                        projectClone.InputTypes.Add(i);
                    }

                    projectClone.InputType = project.InputType;
                    projectClone.BatchCounterValue = project.BatchCounterValue;
                    projectClone.DocumentCounterValue = project.DocumentCounterValue;
                    project = projectClone;
                }
                else
                {
                    // For a non-shared project the managed project's activities are cloned into
                    // the project before it is saved.
                    project.Activities = managedProject.Activities.Clone(null);
                }
            }

            EndEdit();

            ManagedProjectTO managedProjectTO = null;

            // In design mode each save increments the build number against the matching project
            // entry by display name, and the managed project gets the new build, modification time
            // and, if the user is found, the modifying user's id.
            if (Instance.IsInDesignMode)
            {
                managedProjectTO = AllProjects?.FirstOrDefault(p => p.Name == project.DisplayName);
                project.IncrementBuildNumber(managedProjectTO);

                if (managedProject != null)
                {
                    managedProject.Build = project.Build;
                    managedProject.ModificationDateTime = project.ModificationDateTime;
                    var user = ProjectManagerHelper.FindUser(project.ModificationIpsUser);

                    if (user != null)
                    {
                        managedProject.ModificationUserId = user.Id;
                    }
                }
            }

            // The file and cache are written and undo history is cleared before the asynchronous
            // export starts, so the export works from the saved state.
            project.Save(null, null, true);
            Storage.Save(root, project.Cache);
            UndoManager.Clear();
            SaveProject(project, managedProject, false); // Sauvegarde dans le gestionnaire (asynchrone)

            // On a changé de build, il faut mettre à jour les informations de sqlite et du projetTO
            if (Instance.IsInDesignMode && SystemVariables.BackupProject && managedProjectTO != null)
            {
                managedProjectTO.Build = project.Build;
                managedProjectTO.ModificationDateTime = project.ModificationDateTime;
                managedProjectTO.ModificationUser = project.ModificationIpsUser;
                OnExportBackup(managedProjectTO);
            }
        }
        #endregion

        #region Supprimer un projet
        private bool DeleteManagedProject(Guid projectId, string projectName)
        {
            // If the project cannot be locked nothing is deleted and false is returned.
            if (!ManagedProjectServiceFacade.LockManagedProject(projectId, projectName))
            {
                return false;
            }

            // Data updates are paused around the synchronous delete and restarted afterwards.
            StopDataUpdate(false);
            ManagedProjectServiceFacade.ProjectDeleteSync(projectId);
            StartDataUpdate();
            return true;
        }
        #endregion

        private void RenameProject(string id)
        {
            // A null or empty id is ignored; a non-empty string that is not a valid Guid makes the
            // Guid constructor throw a FormatException.
            if (string.IsNullOrEmpty(id))
            {
                return;
            }

            RenameProject(new Guid(id));
        }

        /// <summary>
        /// Uses the current project's display name as the name; nothing happens when no project is
        /// open.
        /// </summary>
        private void RenameProject(Guid guid)
        {
            if (Project.Current == null)
            {
                return;
            }

            RenameProject(guid, Project.Current.DisplayName);
        }

        private void RenameProject(Guid guid, string name)
        {
            // Renaming must be enabled in SystemVariables and the new name must hold a
            // non-whitespace character.
            if (!SystemVariables.ShowRename || string.IsNullOrWhiteSpace(name))
            {
                return;
            }

            var managedProject = ManagedProjectServiceFacade.LocalService?.GetManagedProject(guid, true);

            if (managedProject == null)
            {
                return;
            }

            // The local project is found through the managed project's name; without one nothing
            // is renamed.
            var project = ProjectCollection.Instance.Find(managedProject.Name);

            if (project == null)
            {
                return;
            }

            var hasEditedCurrent = false;

            // When the renamed project is the open one, matched case-insensitively, the open
            // instance is renamed instead and the navigator is forced to refresh.
            if (Project.Current != null && string.Equals(Project.Current.DisplayName, project.DisplayName,
                                                         StringComparison.InvariantCultureIgnoreCase))
            {
                hasEditedCurrent = true;
                project = Project.Current;
                ProjectsNavigatorControl.ForceRefresh = true;
            }

            // After the rename, undo history is cleared and the project is exported to the service
            // with data updates paused; the new name becomes the last project in user settings.
            project.Rename(name, hasEditedCurrent, null);
            UndoManager.Clear();
            StopDataUpdate(false);
            ManagedProjectServiceFacade.ExportToService(project, managedProject);
            StartDataUpdate();
            UserSettings.Current.LastProject = name;
        }

        /// <summary>
        /// Copies the current project's folder into the Projects folder of the data directory and
        /// returns the new path, or null when the project has no path.
        /// </summary>
        private static string CloneProject(string name)
        {
            string currentDirectory = Project.Current.Path;
            if (currentDirectory == null)
            {
                return null;
            }

            string destDirectory = Path.Combine(Path.Combine(SystemVariables.GetDataDir(), "Projects"), name);
            int index = 1;
            // Existing names get a counter suffix starting at 1: if "Demo" and "Demo1" exist, the
            // copy goes to "Demo2".
            while (Directory.Exists(destDirectory))
            {
                destDirectory = Path.Combine(Path.Combine(SystemVariables.GetDataDir(), "Projects"), name + index++);
            }

            CloneDirectory(currentDirectory, destDirectory);
            return destDirectory;
        }

        #region Fermer un projet
        private void CloseProject(Boolean save = true)
        {
            // The managed project is closed before the null check, so it is released even when no
            // local project is open.
            EndEdit();
            ManagedProjectServiceFacade.CloseManagedProject();

            var project = Project.Current;

            if (project == null)
            {
                return;
            }

            // If the current project has scan config in scan polling thread, stop the thread
            (Project.Current.InputType.Settings as IInputScanSettings)?.StopPollingScanButtons();

            // The handler is detached so the closed project no longer raises events into this
            // window.
            project.PropertyChanged -= propertyChangedHandler;

            // The cache is written only when save is true; CloseProject(false) discards it.
            if (save)
            {
                Storage.Save(root, project.Cache);
            }

            operationsTree.ResetLastSelectedItem();
            lastSelectedItem = null;
            operationsTree.Tree.ItemsSource = null;

            // Every view is emptied and the field panels are reset and recreated empty before
            // Project.Current is cleared and the title reset.
            MenuItemSaveProject.IsEnabled = false;
            Inputs = null;
            AvailableScanModes = null;
            Tree.Root = null;
            List.Root = null;
            Fields0.Set(null);
            Fields1.Set(null);
            Fields2.Set(null);
            Fields0.Create();
            Fields1.Create();
            Fields2.Create();
            Fields0.FocusedItem = null;
            Fields1.FocusedItem = null;
            Fields2.FocusedItem = null;
            _focusedField = null;
            ImageViewer.Visibility = Visibility.Hidden;
            ImageViewer.WriteChanges();
            ImageViewer.CloseImage();
            ImageViewer.Set(null, null);
            imageViewerVisibility = Visibility.Collapsed;
            RightPane.Visibility = Visibility.Hidden;
            this.CollapseAll();
            // The fifth grid column is collapsed to zero width.
            Main.ColumnDefinitions[4].Width = new GridLength(0);
            DesignerHelper.ProjectTree.Source = null;
            Clear();
            Project.Current = null;
            SetTitle(null);
        }

        /// <summary>
        /// Returns silently for a null task or one without an exception; otherwise it rethrows on
        /// the UI thread through BeginInvoke.
        /// </summary>
        private void EndTask(Task t)
        {
            if (t == null || t.Exception == null)
            {
                return;
            }

            // L'exception 'UserException' nous est envoyé sous la forme d'un 'TargetInvocationException'
            // Ce qui nousempêche de générer le comportement standard sur ces exceptions
            // On remonte donc les 'InnerException' a la recherche d'une 'UserException'
            if (t.Exception.InnerExceptions != null && t.Exception.InnerExceptions.Count > 0)
            {
                // Inner exceptions are checked in order: reaching a cancellation stops without
                // reporting, and the first UserException found, directly or one level down, is
                // rethrown alone.
                foreach (var ex in t.Exception.InnerExceptions)
                {
                    if (ex is OperationCanceledException)
                    {
                        return;
                    }

                    Exception userException = null;
                    if (ex is UserException)
                    {
                        userException = ex;
                    }
                    else if (ex.InnerException is UserException)
                    {
                        userException = ex.InnerException;
                    }
                    if (userException != null)
                    {
                        Dispatcher.BeginInvoke(new Action(() => { throw userException; }));
                        return;
                    }
                }
            }

            // With no cancellation and no UserException, the whole AggregateException is rethrown
            // on the dispatcher.
            Dispatcher.BeginInvoke(new Action(() => { throw t.Exception; }));
        }
        #endregion
    }
}
