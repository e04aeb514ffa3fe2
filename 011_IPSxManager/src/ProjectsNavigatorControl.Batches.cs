/*
 * Runs the navigator's commands for exporting, importing, deleting and opening projects, and holds
 * the static callbacks the host window sets to carry out deletion, export, rename and pausing of
 * data updates. Export collects the selected rows, saving the open project and pushing it to the
 * service first, then hands them to ExportProjects. Import runs on a background task: it unpacks
 * each top-level zip folder into a uniquely named project folder, moves the cache, batch and log
 * subfolders into place, loads and registers each project, and then selects the imported rows on
 * the UI thread. Deletion asks for confirmation, works out which row to select next, and removes
 * each project through DeleteProject.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Win32;
using RenvaVel;
using IPSxCore;
using CyvaTixApi;
using InputType = CyvaTixApi.InputType;
using WPFLocalizeExtension.Engine;

namespace IPSxManager
{
    public partial class ProjectsNavigatorControl 
    {
        public delegate void CheckOut(ManagedBatch[] batches);

        /// <summary>
        /// Signature of OnRefresh, which is invoked after an import finishes and whenever the
        /// control's visibility changes.
        /// </summary>
        public delegate void Refresh();

        #region Window Callbacks and Properties

        /// <summary>
        /// Called by DeleteProject with the project name and false, only after
        /// OnDeleteManagedProject has returned true.
        /// </summary>
        public static Action<string, bool> OnDeleteProject { get; set; }
        /// <summary>
        /// Removes the project from the managed service by id and name; a false result makes
        /// DeleteProject skip the local removal and report failure.
        /// </summary>
        public static Func<Guid, string, bool> OnDeleteManagedProject { get; set; }

        /// <summary>
        /// Receives the selected projects, the export options, false and a null owner window from
        /// both export commands.
        /// </summary>
        public static Action<ManagedProjectTO[], ExportOptions, bool, Window> ExportProjects { get; set; }
        public Refresh OnRefresh { get; set; }

        /// <summary>
        /// Called with true on the import worker thread before any archive entry is read;
        /// OnStartDataUpdate is always called afterwards in a finally block, so updates resume even
        /// when the import fails or is cancelled.
        /// </summary>
        public static Action<bool> OnStopDataUpdate { get; set; }
        public static Action OnStartDataUpdate { get; set; }
        /// <summary>
        /// Invoked by txtNameLostFocus with the project id and the text typed into the name box.
        /// </summary>
        public static Action<Guid, string> OnRename { get; set; }
        /// <summary>
        /// Asked once for each selected project name; a single false disables the delete command
        /// and the Delete key.
        /// </summary>
        public static Func<string, bool> CanDeleteCallback { get; set; }

        #endregion

        #region Commands

        private void CanExportProjects(object sender, CanExecuteRoutedEventArgs e)
        {
            // Export needs the control to be visible, export to be permitted and at least one
            // selected project.
            e.CanExecute = isReady && ExportVisible && SelectedProjectsCount > 0;
        }

        private void CanExportProjectsAdv(object sender, CanExecuteRoutedEventArgs e)
        {
            // Advanced export is enabled under exactly the same rule as plain export.
            CanExportProjects(sender, e);
        }

        /// <summary>
        /// Returns null when nothing is selected, so both export handlers stop early. If a selected
        /// row matches the open project by display name, that project is saved and, when a managed
        /// project is bound, exported to the service before being added, so the export sees its
        /// latest state.
        /// </summary>
        private List<ManagedProjectTO> PrepareExportProjects()
        {
            if (LocalProjectsList.SelectedItems.Count == 0)
            {
                return null;
            }

            var projects = new List<ManagedProjectTO>();

            foreach (ManagedProjectTO item in LocalProjectsList.SelectedItems)
            {
                if (Project.Current != null && Project.Current.DisplayName.Equals(item.Name))
                {
                    Project.Current.Save(null, null, false, false);
                    if (ManagedProjectServiceFacade.ManagedProject != null)
                    {
                        ManagedProjectServiceFacade.ExportToService(Project.Current, ManagedProjectServiceFacade.ManagedProject);
                    }
                }

                projects.Add(item);
            }

            return projects;
        }

        private void OnExportProjects(object sender, RoutedEventArgs e)
        {
            var projects = PrepareExportProjects();
            if (projects == null)
            {
                return;
            }

            // Plain export uses default options and no owner window.
            ExportProjects(projects.ToArray(), new ExportOptions(), false, null);
        }
        
        private void OnExportProjectsAdv(object sender, RoutedEventArgs e)
        {
            var projects = PrepareExportProjects();
            if (projects == null)
            {
                return;
            }

            // The dialog offers the cache and log choices but hides the project choice and shows
            // no question.
            var uiOptions = new ExportUiOptions()
            {
                ShowProject = false,
                ShowCache = true,
                ShowLog = true,
                Question = false,
                Description = Babl.GetString("AdvancedOptions"),
            };

            // Export runs only if the dialog is confirmed, and the options are read from the
            // dialog after it closes.
            if (ExportDialog.ShowDialog(Application.Current.MainWindow, uiOptions, Babl.GetString("ExportProject")))
            {
                ExportProjects(projects.ToArray(), ExportDialog.Options, false, null);
            }
        }

        private void CanImportProjects(object sender, CanExecuteRoutedEventArgs e)
        {
            // Import also requires that the managed project service is not set to use a remote
            // server.
            e.CanExecute = isReady && ImportVisible && !ManagedProjectServiceSettings.Settings.UseRemoteServer;
        }

        private void OnImportProjects(object sender, RoutedEventArgs e)
        {
            string sourcePath = null;

            var dlg = new OpenFileDialog
            {
                Title = Babl.GetString("Open"),
                FileName = string.Empty,
                DefaultExt = ".zip",
                Filter = Babl.GetString("ZipFiles") + "|*.zip",
            };

            // ShowDialog returns a nullable bool; only true continues, while false or null ends
            // the command without doing anything.
            if (dlg.ShowDialog() == true)
            {
                sourcePath = dlg.FileName;
            }
            else
            {
                return;
            }

            // The progress window's cancel button cancels this source. ImportProjects checks the
            // token after every extracted entry.
            var tokenSource = new CancellationTokenSource();
            CancellationToken token = tokenSource.Token;

            // These arrays are captured on the UI thread before the task starts, because
            // ManagedProjects is a dependency property and can only be read on the dispatcher
            // thread.
            ManagedProjectTO[] projects = ManagedProjects.ToArray();
            InputType[] allInputTypes = InputType.AllInputTypes.ToArray();

            IdrsProgressWindow.Show(Babl.GetString("ImportingProjects"), Babl.GetString("Importing"), () => { tokenSource.Cancel(); });
            // The worker pauses data updates, runs the import and marshals EndImportProjects back
            // to the UI thread. Its finally block closes the progress window and restarts updates
            // on every outcome.
            var task = new Task(() =>
                {
                    try
                    {
                        OnStopDataUpdate(true);
                        string[] projectNames = ImportProjects(sourcePath, projects, allInputTypes, token);
                        Dispatcher.Invoke(

                                () =>
                                    {
                                        EndImportProjects(projectNames);
                                    });
                    }
                    finally
                    {
                        IdrsProgressWindow.Close();
                        OnStartDataUpdate();
                    }
                }
                );

            // The continuation runs only when the task faulted. ThrowIfCancellationRequested
            // inside an unstarted-with-token task makes the task fault rather than cancel, so the
            // continuation filters out cancellation and rethrows any other failure on the UI
            // thread through Dispatcher.Invoke.
            task.ContinueWith(
                (t) =>
                {
                    if (t == null || t.Exception == null)
                    {
                        return;
                    }

                    if (t.Exception.InnerExceptions != null && t.Exception.InnerExceptions.Count > 0)
                    {
                        foreach (Exception innerException in t.Exception.InnerExceptions)
                        {
                            // If any inner exception is a cancellation, the whole failure is
                            // dropped without a report.
                            if (innerException is OperationCanceledException)
                                return; // Just return, no exception or an exception handler handles the problem
                        }
                    }

                    Dispatcher.Invoke(() => { throw t.Exception; });
                }, TaskContinuationOptions.AttachedToParent | TaskContinuationOptions.NotOnRanToCompletion | 
                   TaskContinuationOptions.NotOnCanceled
            );

            // The task starts only after the continuation is attached, so a fault can never be
            // missed.
            task.Start();
        }

        /// <summary>
        /// Entries are grouped by their top-level folder, and a new project name is chosen whenever
        /// that folder differs from the previous entry's, so the archive must keep each folder's
        /// entries together. For example, "Invoice/project.ipsx" unpacks to
        /// Projects/Invoice/project.ipsx. Returns the names in the order they were created; these
        /// are later matched against the list rows to select them.
        /// </summary>
        private string[] ImportProjects(string sourcePath, ManagedProjectTO[] projects, InputType[] allInputTypes, CancellationToken token)
        {
            var buildNames = new List<string>();

            // Each project is unpacked into <data dir>/Projects/<target name>.
            string projectsDataPath = Path.Combine(SystemVariables.GetDataDir(), "Projects");
            
            ZipStorer zip = ZipStorer.Open(sourcePath, FileAccess.Read);
            
            // Parent folder for batch data; an archive's .programdata folders end up here, named
            // by managed project id.
            string batchesPath = Path.Combine(SystemVariables.DefaultRepositoryPath, "LocalProjects", "Batches");

            // Keeps its value across all entries of one folder, and the catch block uses it to
            // delete the most recently created project folder.
            string targetName = string.Empty;
            
            // Starts empty so the first qualifying entry always triggers name selection.
            string previousSourceName = string.Empty;

            try
            {
                try
                {
                    foreach (ZipStorer.ZipFileEntry entry in zip.ReadCentralDir())
                    {
                        // Entries with a ".." path segment are never extracted.
                        if (entry.FilenameInZip.Split('/').Contains("..")) continue;
                        // Splitting with a limit of two separates the top folder from the rest of
                        // the path, which may still contain slashes.
                        string[] folds = entry.FilenameInZip.Split(new[] { '/' }, 2);
                        // Top-level files and bare folder entries, whose remainder is empty, are
                        // skipped.
                        if (folds.Length == 2 && !string.IsNullOrEmpty(folds[1]))
                        {
                            string sourceName = folds[0];
                            if (sourceName != previousSourceName)
                            {
                                int version = 1;
                                targetName = sourceName;
                                // Numbers are appended without a separator until the name is free.
                                // With existing projects Invoice and Invoice1, the loop tries
                                // Invoice1 (version 2), then Invoice2 (version 3), which is free.
                                while (projects.Any(p => p.Name == targetName))
                                {
                                    targetName = sourceName + version;
                                    ++version;
                                }

                                // A version above 1 means a project named sourceName already
                                // exists. The user then chooses: Yes replaces it and keeps the
                                // original name, No keeps the numbered name, and Cancel stops the
                                // import.
                                if (version > 1)
                                {
                                    // This is never null here, because the naming loop only runs
                                    // when a project with exactly this name exists.
                                    ManagedProjectTO p = projects.FirstOrDefault(project => project.Name == sourceName);
                                    int build;
                                    // Only the out build number is used, in the message. It stays
                                    // 0 when the archive's copy cannot be loaded.
                                    CompareProjectBuilds(sourcePath, p.Name, p.Build, out build);

                                    RenvaVel.eMessageBoxResult result = eMessageBoxResult.OK;
                                    // The message box must be shown on the UI thread, and Invoke
                                    // blocks the worker until the user answers.
                                    Dispatcher.Invoke(
                                        () =>
                                            result = CMessageBox.Show(
                                                string.Format(Babl.GetString("DifferentProjectBuilds"), sourceName, p.Build, build),
                                                Babl.GetString("Confirm"), eMessageBoxButton.YesNoCancel, eMessageBoxImage.Question));

                                    // An early return exits through the inner finally, which
                                    // closes the archive, but it skips the folder moves and
                                    // loading below.
                                    if (result == eMessageBoxResult.Cancel)
                                    {
                                        return buildNames.ToArray();
                                    }

                                    if (result == eMessageBoxResult.Yes)
                                    {
                                        //***Remove old project batches before deleting it
                                        Dispatcher.Invoke(() =>
                                        {
                                            // Batches whose ProjectDisplayName equals the old
                                            // project's name are deleted before the project
                                            // itself, and the configuration is then updated and
                                            // synced, all on the UI thread.
                                            foreach (ManagedBatch batch in
                                                ManagedProjectServiceFacade.ProjectManagerService.CurrentConfiguration.ProjectBatches.
                                                    Select(
                                                        t => t).Where(t => t.ProjectDisplayName == p.Name))
                                            {
                                                ManagedProjectServiceFacade.BatchDeleteSync(batch.Id);
                                            }

                                            DeleteProject(p.Id, p.Name);
                                            var configuration = ManagedProjectServiceFacade.ProjectManagerService.CurrentConfiguration;
                                            configuration.ManagedProjects.Update();
                                            configuration.SharedProjects.Update();
                                            configuration.SyncAll(configuration.ManagedProjects, configuration.SharedProjects);
                                        });

                                        // The old project is gone, so the archive folder is
                                        // unpacked under its original name.
                                        targetName = sourceName;
                                    }
                                }

                                // Each archive folder adds exactly one name, which the
                                // post-processing loop and EndImportProjects both rely on.
                                buildNames.Add(targetName);
                                previousSourceName = sourceName;
                            }

                            string projectFolder = Path.Combine(projectsDataPath, targetName);
                            string destination = Path.Combine(projectFolder, folds[1]);
                            // The entry is extracted only if its resolved destination stays inside
                            // the project folder.
                            if (IsWithinDirectory(projectFolder, destination))
                            {
                                zip.ExtractFile(entry, destination);
                            }

                            // A cancellation throws OperationCanceledException into the catch
                            // block below, which deletes the folder currently being filled and
                            // rethrows.
                            token.ThrowIfCancellationRequested();
                        }
                    }
                }
                finally
                {
                    // The archive is closed before its folders are moved, and also on an early
                    // return or an exception.
                    zip.Close();
                }

                // One path is shared by all projects from this archive. Each project's
                // .programdata is moved here and then renamed to the managed project id, so the
                // next project finds the path free again.
                string newCachePath = Path.Combine(batchesPath, "zip_" + Guid.NewGuid().ToString());
                // Suffix for backups of existing folders, made from the archive file name and a
                // timestamp. Path.ChangeExtension replaces only the final extension, so a cache
                // folder "Cache\Invoice" becomes "Cache\Invoice.data.zip-<stamp>" for an archive
                // named data.zip.
                string backupPostfix = Path.GetFileName(sourcePath) + "-" + DateTime.Now.ToString("yyyyMMddHHmmsss");
                foreach (string newName in buildNames)
                {
                    // A .appdata folder replaces the project's cache directory. Any existing cache
                    // is first renamed aside with the backup suffix, and its parent is created if
                    // it is missing.
                    string buildDirectory = Path.Combine(projectsDataPath, newName, ".appdata");

                    if (Directory.Exists(buildDirectory))
                    {
                        string cachePath = SystemVariables.GetCacheDirectory(newName);
                        if (Directory.Exists(cachePath))
                        {
                            Directory.Move(cachePath, Path.ChangeExtension(cachePath, backupPostfix));
                        }

                        var cacheLocalDataPath = Path.GetDirectoryName(cachePath);
                        if (!Directory.Exists(cacheLocalDataPath))
                        {
                            Directory.CreateDirectory(cacheLocalDataPath);
                        }

                        Directory.Move(buildDirectory, cachePath);
                    }

                    // A .programdata folder goes to the shared newCachePath, and it is renamed
                    // after the project is exported.
                    buildDirectory = Path.Combine(projectsDataPath, newName, ".programdata");

                    if (Directory.Exists(buildDirectory))
                    {
                        if (Directory.Exists(newCachePath))
                        {
                            Directory.Move(newCachePath, Path.ChangeExtension(newCachePath, backupPostfix));
                        }

                        var cacheLocalDataPath = Path.GetDirectoryName(newCachePath);
                        if (!Directory.Exists(cacheLocalDataPath))
                        {
                            Directory.CreateDirectory(cacheLocalDataPath);
                        }

                        Directory.Move(buildDirectory, newCachePath);
                    }

                    // Logs go to LocalProjects/Logs/<archive file name>, the same target for every
                    // project in the archive. An existing folder gets the project name added to
                    // its backup suffix, so each project's predecessor gets a distinct backup.
                    buildDirectory = Path.Combine(projectsDataPath, newName, ".logs");

                    if (Directory.Exists(buildDirectory))
                    {
                        string logsPate = Path.Combine(SystemVariables.DefaultRepositoryPath, "LocalProjects", "Logs",
                            Path.GetFileName(sourcePath));

                        if (Directory.Exists(logsPate))
                        {
                            Directory.Move(logsPate, Path.ChangeExtension(logsPate, backupPostfix + "-" + newName));
                        }

                        var logsLocalDataPath = Path.GetDirectoryName(logsPate);
                        if (!Directory.Exists(logsLocalDataPath))
                        {
                            Directory.CreateDirectory(logsLocalDataPath);
                        }

                        Directory.Move(buildDirectory, logsPate);
                    }

                    ZoneCollection.IsImporting = true;
                    Project project = ProjectCollection.Instance.Load(
                        Path.Combine(projectsDataPath, newName, "project.ipsx"), closeIfLoaded: true);
                    ZoneCollection.IsImporting = false;
                    // This exception reaches the catch block, which deletes the folder for the
                    // current targetName and rethrows.
                    if (project == null)
                    {
                        throw new Exception("Unable to open project");
                    }

                    // A numbered copy such as Invoice1 stores its new name inside the project
                    // before saving.
                    project.Properties.Name = newName;
                    project.Save(null, null, quiet: true);

                    // Resolves the modification user to an id string, or null when no such user is
                    // found.
                    string modificationIpsUserId = ProjectManagerHelper.FindUser(project.ModificationIpsUser, string.Empty)?.Id.ToString();

                    // Registers the project with the service. The returned Id names the folder
                    // that receives this project's batch data.
                    ManagedProject managedProject = ManagedProjectServiceFacade.ExportToService(project, null, modificationIpsUserId);
                    
                    if (Directory.Exists(newCachePath))
                    {
                        Directory.Move(newCachePath, Path.Combine(batchesPath, managedProject.Id.ToString()));
                    }

                    ManagedProjectServiceFacade.Log(Babl.GetString("Imported"), managedProject, null);

                    // The migration warning is shown synchronously, so the next project is
                    // processed only after it is dismissed.
                    if (!string.IsNullOrEmpty(project.MigrationReport))
                    {
                        Dispatcher.Invoke(new Func<eMessageBoxResult>(() =>
                        {
                            return CMessageBox.Show(Babl.GetString("OutputsUpdateAfterMigration") + ".\n\n" +
                                            project.MigrationReport, string.Empty, eMessageBoxButton.OK,
                                eMessageBoxImage.Warning);
                        } ));
                    }
                }
            }
            catch(Exception)
            {
                // Only the folder for the latest targetName is removed. Projects already finished
                // from the same archive stay in place.
                if (!string.IsNullOrEmpty(targetName))
                {
                    var unzipTarget = Path.Combine(projectsDataPath, targetName);
                    if (Directory.Exists(unzipTarget))
                    {
                        FileIO.TryDelete(unzipTarget);
                    }
                }
                // Rethrowing faults the task, so the continuation in OnImportProjects either
                // reports the error or ignores it as a cancellation.
                throw;
            }

            return buildNames.ToArray();
        }

        /// <summary>
        /// Extracts only the entries under projectName into a fresh temporary folder, loads its
        /// project.ipsx, and returns true when its build equals currentBuild. Any failure is
        /// swallowed and returns false, with build still 0 unless loading had succeeded. The
        /// temporary folder is deleted in every case.
        /// </summary>
        private bool CompareProjectBuilds(string sourcePath, string projectName, int currentBuild, out int build)
        {
            build = 0;
            string folder = Path.Combine(SystemVariables.TempDir, "Project_" + Guid.NewGuid().ToString());
            try
            {
                var zip = ZipStorer.Open(sourcePath, FileAccess.Read);
                foreach (ZipStorer.ZipFileEntry entry in zip.ReadCentralDir())
                {
                    if (entry.FilenameInZip.Split('/').Contains("..")) continue;
                    string[] entryPath = entry.FilenameInZip.Split(new[] { '/' }, 2);
                    // Entries belonging to other top-level folders, and top-level files, are
                    // ignored.
                    if (entryPath.Length < 2 || entryPath[0] != projectName) continue;
                    string projectFolder = Path.Combine(folder, projectName);
                    string destination = Path.Combine(projectFolder, entryPath[1]);
                    if (!IsWithinDirectory(projectFolder, destination)) continue;
                    zip.ExtractFile(entry, destination);
                }

                var project = new Project();
                project.LoadFrom(Path.Combine(folder, projectName, "project.ipsx"));
                build = project.Build;
                return project.Build == currentBuild;
            }
            catch
            {
            }
            finally
            {
                FileIO.TryDeleteDirectory(folder);
            }

            return false;
        }

        /// <summary>
        /// Both paths are normalised, and a single separator is appended to the base, so
        /// "Projects\Inv" does not match "Projects\Invoice2\a". For example, the base
        /// "Projects\Inv" with the path "Projects\Inv\..\Other\a" resolves to "Projects\Other\a",
        /// which yields false. The comparison ignores case, and the base folder itself also yields
        /// false.
        /// </summary>
        private static bool IsWithinDirectory(string baseDirectory, string path)
        {
            string basePath = Path.GetFullPath(baseDirectory)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }
        
        /// <summary>
        /// Runs on the UI thread after a successful import. It refreshes the view, resyncs the
        /// configuration against a fresh local service, and replaces the selection with the rows
        /// whose names match the imported names, ignoring case.
        /// </summary>
        private void EndImportProjects(string[] importedProjectsNames)
        {
            OnRefresh?.Invoke();
            LocalProjectsList.UnselectAll();

            var configuration = ManagedProjectServiceFacade.ProjectManagerService.CurrentConfiguration;
            var localConfiguration = new ManagedProjectLocalService().ProjectManagerService.CurrentConfiguration;
            configuration.ManagedProjects.Update();
            configuration.SharedProjects.Update();
            configuration.SyncAll(localConfiguration.ManagedProjects, localConfiguration.SharedProjects);

            var items = LocalProjectsList.Items;
            foreach (ManagedProjectTO listItem in items)
            {
                foreach (string name in importedProjectsNames)
                {
                    if (string.Equals(name, listItem.Name, StringComparison.InvariantCultureIgnoreCase))
                    {
                        LocalProjectsList.SelectedItems.Add(listItem);
                    }
                }
            }

            btnOpenProject.Focus();
        }

        private void CanDeleteProjects(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = isReady && DeleteVisible && CanDelete();
        }

        /// <summary>
        /// Returns false when project deletion is switched off globally or nothing is selected.
        /// Otherwise it asks CanDeleteCallback for each non-null row and stops at the first
        /// refusal.
        /// </summary>
        private bool CanDelete()
        {
            if (!SystemVariables.ShowDeleteProject || LocalProjectsList.SelectedItems.Count == 0)
            {
                return false;
            }

            bool canDelete = true;
            foreach (ManagedProjectTO item in LocalProjectsList.SelectedItems)
            {
                if (item != null)
                {
                    canDelete = CanDeleteCallback(item.Name);
                    if (!canDelete)
                    {
                        break;
                    }
                }
            }

            return canDelete;
        }

        private void OnDeleteProjects(object sender, RoutedEventArgs e)
        {
            DeleteProjects();
            btnOpenProject.Focus();
            // Clearing the clipboard also discards any project names placed there by the copy
            // command.
            Clipboard.Clear();
        }

        /// <summary>
        /// The selection is copied into a list first, because deleting projects changes the list's
        /// items and selection. One project gets a confirmation message with its name, while
        /// several get a generic message.
        /// </summary>
        private void DeleteProjects()
        {
            if (LocalProjectsList.SelectedItems.Count == 0)
            {
                return;
            }

            bool currentProjectDeleted = false;
            Guid currentProjectId = Guid.Empty;
            ManagedProject currentProject = ManagedProjectServiceFacade.ManagedProject;
            if (currentProject != null)
            {
                currentProjectId = currentProject.Id;
            }

            var projectsToDelete = new List<ManagedProjectTO>();
            foreach (ManagedProjectTO item in LocalProjectsList.SelectedItems)
            {
                projectsToDelete.Add(item);
            }

            string title = Babl.GetString("ConfirmDeleteTitle");
            string message = projectsToDelete.Count > 1
                ? Babl.GetString("DeleteSelectedProject")
                : string.Format(Babl.GetString("ConfirmDeleteProject"), projectsToDelete[0].Name);

            var messageBox = new CMessageBox(eMessageBoxButton.YesNo, eMessageBoxImage.Question, message, title,
                eMessageBoxResult.Yes, Application.Current.MainWindow, null, null, null, null, false);
            messageBox.ShowDialog();
            if (messageBox.GetResult() != eMessageBoxResult.Yes)
            {
                return;
            }

            IdrsProgressWindow.Show(1000, Babl.GetString("DeletingDot"), Babl.GetString("DeletingDot"), null, null, 100, true);

            // Finds the highest list index among the selected rows.
            int lastSelectedIndex = 0;
            foreach (object item in LocalProjectsList.SelectedItems)
            {
                if (LocalProjectsList.Items.IndexOf(item) > lastSelectedIndex)
                {
                    lastSelectedIndex = LocalProjectsList.Items.IndexOf(item);
                }
            }

            object lastSelectedItem = LocalProjectsList.Items.GetItemAt(lastSelectedIndex);
            object nextSelection = null;
            // When the last selected row is also the final row, the code walks backwards to the
            // nearest unselected row, unless every row is selected. Otherwise it takes the row
            // just after. With five rows and rows 1 and 4 selected, row 3 is chosen; with rows 1
            // and 2 selected, row 3 is chosen.
            if (LocalProjectsList.Items.IndexOf(lastSelectedItem) + 1 == LocalProjectsList.Items.Count)
            {
                if (LocalProjectsList.SelectedItems.Count != LocalProjectsList.Items.Count)
                {
                    int index = lastSelectedIndex - 1;
                    while (nextSelection == null && index >= 0)
                    {
                        if (!LocalProjectsList.SelectedItems.Contains(LocalProjectsList.Items.GetItemAt(index)))
                        {
                            nextSelection = LocalProjectsList.Items.GetItemAt(index);
                        }
                        else
                        {
                            index--;
                        }
                    }
                }
            }
            else
            {
                nextSelection = LocalProjectsList.Items.GetItemAt(lastSelectedIndex + 1);
            }

            foreach (ManagedProjectTO project in projectsToDelete)
            {
                // Projects that OnDeleteManagedProject refuses are skipped and leave
                // currentProjectDeleted unchanged.
                if (project != null && DeleteProject(project.Id, project.Name))
                {
                    currentProjectDeleted = currentProjectId == project.Id;
                }
            }

            // If the open project was removed and rows remain, the first row is selected, unless a
            // precomputed next row is applied right after.
            if (ManagedProjects != null && ManagedProjects.Any() && currentProjectDeleted)
            {
                LocalProjectsList.SelectedIndex = 0;
            }

            if (nextSelection != null)
            {
                LocalProjectsList.SelectedItem = nextSelection;
            }

            IdrsProgressWindow.Close();
        }

        /// <summary>
        /// The service deletion runs first; if it is refused, nothing local is touched and false is
        /// returned. Otherwise the host callback runs, and the project is removed from
        /// ProjectCollection if it is loaded there.
        /// </summary>
        private bool DeleteProject(Guid id, string name)
        {
            if (!OnDeleteManagedProject(id, name))
            {
                return false;
            }

            OnDeleteProject(name, false);
            if (ProjectCollection.Instance.Contains(name))
            {
                ProjectCollection.Instance.Remove(ProjectCollection.Instance.Find(name));
            }

            return true;
        }

        private void CanOpenProject(object sender, CanExecuteRoutedEventArgs e)
        {
            // Open needs exactly one selected project.
            e.CanExecute = SelectedProjectsCount == 1;
        }

        private void OnOpenProject(object sender, RoutedEventArgs e)
        {
            // Opening uses the same save, close and load path as double-clicking a row.
            projectItem_MouseDoubleClick(sender, e);
        }

        #endregion
          }
}
