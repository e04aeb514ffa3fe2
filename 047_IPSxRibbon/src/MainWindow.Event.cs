/*
 * Drives the main window's project lifecycle: it creates projects through the wizard, optionally
 * seeded from an existing folder, and it opens, loads, saves, saves-as, deletes and exports
 * projects, backups and logs. Opening goes through OpenProject or OnFinishLoading, which load the
 * item cache into root, prune stale batches with UpdateCache and rebuild the ribbon through
 * UpdateProject; UpdateProject also sets ManagedProjectServiceFacade.ProjectOpen. Project.Current,
 * root, _scanFlow/_flow, IsLimitedOnStart and the enabled state and opacity of btnCloseMenu are
 * shared across these methods; together the last two switch a restricted start-up mode on and off.
 * Many methods re-dispatch to the UI thread, because they can be reached from background work, and
 * exports run in a Task that reports back through the dispatcher.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using RenvaVel;
using IPSxCore;
using IPSxCore.Exceptions;
using IPSxDesigner;
using IPSxManager;
using CyvaTixApi;
using System.Windows.Controls.Ribbon;
using WPFLocalizeExtension.Engine;

namespace IPSxRibbon;

partial class MainWindow
{
    /// <summary>
    /// Returns the new project's Properties.Name, or null if SaveConfirm declines or the wizard
    /// does not return true. On cancel, Project.Current and SystemVariables.ProjectName are
    /// restored and newProject is removed from ProjectCollection, so the caller sees the earlier
    /// state.
    /// </summary>
    private string OnCreateProjectFrom(string path = null)
    {
        // Captured before the wizard runs so that the cancel path can restore it.
        var currentProject = Project.Current;

        if (!SaveConfirm())
        {
            return null;
        }

        if (currentProject != null)
        {
            // Persists the current item tree (root) to the current project's cache path before
            // anything else changes it.
            Storage.Save(root, currentProject.Cache);
        }

        Project project = null;

        if (!string.IsNullOrEmpty(path))
        {
            // The template is built with a null collection, unlike newProject below; it serves
            // only as a source for LoadFrom and for the Invoice and AutoLearning flags.
            project = new Project(null, true) { FilePath = Path.Combine(path, "project.ipsx") };
            project.Load(true);
        }

        // Built with ProjectCollection.Instance, which is why the cancel path later removes it
        // from that collection.
        var newProject = new Project(ProjectCollection.Instance, true)
        {
            CreationUserName = ProjectManager.CurrentUser.DisplayName
        };

        if (project != null)
        {
            // LoadFrom reads the template file; Invoice and AutoLearning are then copied from the
            // loaded template object.
            newProject.LoadFrom(project.FilePath);

            newProject.Invoice = project.Invoice;
            newProject.AutoLearning = project.AutoLearning;
        }

        // OnOpenProject asks for reload confirmation only when WizardBased is false, so projects
        // created here get that prompt.
        newProject.WizardBased = false;

        // This is a default name only; the wizard may change it, and the final DisplayName decides
        // which folder the project is saved into.
        newProject.DisplayName = ProjectCollection.Instance.GetUniqueName();

        // The result is nullable, so only an explicit true counts as success; null and false both
        // take the cancel path.
        bool? result = new WizardControl().CreateProject(newProject, 640, 480, this);

        if (result == true)
        {
            Node.Master.ClearChildren();
            Update();

            // The path is <project dir>\<DisplayName>\project.ipsx; for example, a name of
            // "Invoices" gives ...\Invoices\project.ipsx.
            newProject.FilePath = Path.Combine(SystemVariables.GetProjectDir(), newProject.DisplayName, "project.ipsx");
            
            // The save happens before the copy loop below, which writes into the same
            // <DisplayName> folder.
            newProject.Save(null, null, false, false);

            if (!string.IsNullOrEmpty(path))
            {
                // Copy the file(s) to new Project
                foreach (var file in Directory.GetFiles(path))
                {
                    var fileName = Path.GetFileName(file);

                    // Except under no circumstances we copy projects
                    if (Path.GetExtension(file) != ".ipsx" && !string.IsNullOrEmpty(fileName))
                    {
                        // File.Copy without the overwrite flag throws if the target folder already
                        // holds a file of that name.
                        File.Copy(file, Path.Combine(SystemVariables.GetProjectDir(), newProject.DisplayName, fileName));
                    }
                }

                // The loop above copies only the top level of path; the Input subfolder is copied
                // separately, and its target is created first if needed.
                var inputDir = Path.Combine(path, "Input");
                var projectInputDir = Path.Combine(SystemVariables.GetProjectDir(), newProject.DisplayName, "Input");

                if (Directory.Exists(inputDir))
                {
                    if (!Directory.Exists(projectInputDir))
                    {
                        Directory.CreateDirectory(projectInputDir);
                    }

                    FileIO.CopyFiles(inputDir, projectInputDir);
                }
            }
            

            // The old project is closed with save set to true, and only then is the new one saved
            // and handed to SaveProject.
            CloseProject(true);

            SaveProject(newProject, null, true);

            return newProject.Properties.Name;
        }

        Project.Current = currentProject;
        // Falls back to an empty name when no project was open before the wizard.
        SystemVariables.ProjectName = currentProject != null ? currentProject.DisplayName : String.Empty;

        ProjectCollection.Instance.Remove(newProject);

        return null;
    }


    /// <summary>
    /// Replaces the main content with the project navigator popup and simulates a click on
    /// MenuItemOpenProjects. When disableMain is true, the close button is disabled and dimmed to
    /// 0.2 and IsLimitedOnStart is set, so the user has to pick a project; the open and load
    /// handlers undo this.
    /// </summary>
    private void MenuOpenProjects(bool disableMain)
    {
        if (!Dispatcher.CheckAccess())
        {
            Dispatcher.Invoke(() => MenuOpenProjects(disableMain));
            return;
        }

        MainContent.Visibility = Visibility.Hidden;
        PART_Popup.Visibility = Visibility.Visible;
        PART_Popup.Focus();

        if (disableMain)
        {
            btnCloseMenu.IsEnabled = false;
            btnCloseMenu.Opacity = 0.2;
            IsLimitedOnStart = true;
        }

        isFileMenuOpened = true;
        SetProjectNavigatorMode();
        // Raising ClickEvent runs the open-projects item's handlers as if the user had clicked it.
        MenuItemOpenProjects.RaiseEvent(new RoutedEventArgs(MenuItem.ClickEvent));
    }

    private void OnOpenProject(string projectName)
    {
        OnOpenProject(projectName, false);
    }

    /// <summary>
    /// Opens projectName, closing any open project first. If that project is already current, is
    /// not wizard-based and this is not a save-as, the user must confirm the reload; declining
    /// closes the progress window and the menu and returns. Reopening the current project closes it
    /// without saving, so it is reloaded from disk.
    /// </summary>
    private void OnOpenProject(string projectName, bool saveAs)
    {
        btnCloseMenu.IsEnabled = true;
        btnCloseMenu.Opacity = 1;

        // The first open after a limited start applies the deferred user settings and ends
        // initialization.
        if (IsLimitedOnStart)
        {
            ApplyUserSettings();
            _isInitializing = false;
            UserSettings.Current.UpdateFeatures(false);
            IsLimitedOnStart = false;
        }

        bool save = true;
        // Oops trying to open current project, confirm this
        if (Project.Current != null && Project.Current.DisplayName.Equals(projectName))
        {
            if (!Project.Current.WizardBased && !saveAs)
            {
                var caption = Babl.GetString("ConfirmReloadTitle");
                var msg = string.Format(Babl.GetString("ConfirmReload"), projectName);

                // Yes is the default button, and any answer other than Yes cancels the reload.
                if (CMessageBox.Show(this, msg, caption, eMessageBoxButton.YesNo, eMessageBoxImage.Question, eMessageBoxResult.Yes) != eMessageBoxResult.Yes)
                {
                    Dispatcher.Invoke(() =>
                    {
                        IdrsProgressWindow.Close();
                        CloseApplicationMenu();
                    });

                    return;
                }
            }

            save = false;
        }

        // UpdateProject sets ProjectOpen to true, so only a project that was fully opened gets
        // closed here.
        if (ManagedProjectServiceFacade.ProjectOpen)
        {
            Dispatcher.Invoke(() =>
            {
                CloseProject(save);
            });
        }

        OpenProject(projectName);

        // The output format and destination properties depend on Project.Current, so bindings are
        // told to re-read them after the switch.
        OnPropertyChanged("OutputFormat");
        OnPropertyChanged("OutputFormats");
        OnPropertyChanged("OutputDestination");
        OnPropertyChanged("OutputDestinations");

        Refresh();
    }

    /// <summary>
    /// Removes batch nodes from root whose item Guid is not among the batch ids that the local
    /// managed project service reports for the current managed project. Children of any other type
    /// are kept. With no managed project loaded, nothing changes.
    /// </summary>
    private void UpdateCache()
    {
        var currentProject = ManagedProjectServiceFacade.ManagedProject;
        if (currentProject == null)
        {
            return;
        }

        var ids = ((IManagedProjectService)ManagedProjectServiceFacade.LocalService).GetBatchIds(currentProject.Id);

        // Delete batches which not longer exists
        if (root.HasChildren())
        {
            // The children are snapshotted with ToArray because Delete(false) is called while
            // iterating over them.
            foreach (var batch in root.Children.ToArray())
            {
                if (batch.Type == ItemType.Batch && !ids.Any(b => b == batch.Item.Guid))
                {
                    batch.Delete(false);
                }
            }
        }
    }

    /// <summary>
    /// Makes the named project current: it stops scanner polling on the outgoing project, loads the
    /// new one on the UI thread, attaches propertyChangedHandler, picks the scanning flow and the
    /// first post-scanning flow, reloads and prunes the cache, and updates the UI. An AutoLearning
    /// project switches to Navigator, disables the designer button and starts scanning. An unknown
    /// name sets IsLimitedOnStart and throws the localized ProjectNotFoundError.
    /// </summary>
    private void OpenProject(string projectName)
    {
        var project = ProjectCollection.Instance.Find(projectName);

        if (project != null)
        {
            // stop scanner button polling
            ((Project.Current?.InputType.Settings as IInputScanSettings))?.StopPollingScanButtons();

            Project.Current = project;

            if (Dispatcher.CheckAccess())
            {
                project.Load(true);
            }
            else
            {
                Dispatcher.Invoke(new Action(() => project.Load(true)));
            }

            project.PropertyChanged += propertyChangedHandler;
            _scanFlow = project.ScanningFlow;
            // _flow is null when PostScanning is empty.
            _flow = project.PostScanning.FirstOrDefault();

            LoadCache(project.Cache);
            UpdateCache();

            if (Dispatcher.CheckAccess())
            {
                UpdateProject(project);
            }
            else
            {
                Dispatcher.Invoke(new Action(() => UpdateProject(project)));
            }

            if (project.AutoLearning)
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    SetState(MainWindowState.Navigator);
                    btnDesigner.IsEnabled = false;
                    Scan();
                }));
            }

            project.TakeFootprint();
            IsLimitedOnStart = false;

            btnCloseMenu.IsEnabled = true;
            btnCloseMenu.Opacity = 1;
        }
        else
        {
            IsLimitedOnStart = true;

            throw new Exception(string.Format(Babl.GetString("ProjectNotFoundError"), projectName));
        }
    }

    /// <summary>
    /// This overload always loads the project as managed, never as shared, and then leaves
    /// limited-start mode.
    /// </summary>
    private void OnLoadingProject(Guid id, string name)
    {
        LoadManagedProject(id, name);

        IsLimitedOnStart = false;
        btnCloseMenu.IsEnabled = true;
        btnCloseMenu.Opacity = 1;
    }

    /// <summary>
    /// Chooses LoadSharedProject or LoadManagedProject from descriptor.IsShared, after re-invoking
    /// itself on the UI thread if needed. A null descriptor throws the localized NoProjectSelected
    /// message.
    /// </summary>
    private void OnLoadingProject(ManagedProjectTO descriptor)
    {
        if (!Dispatcher.CheckAccess())
        {
            Dispatcher.Invoke(new Action(() => OnLoadingProject(descriptor)));
            return;
        }

        if (descriptor != null)
        {
            if (descriptor.IsShared)
            {
                LoadSharedProject(descriptor.Id, descriptor.Name);
            }
            else
            {
                LoadManagedProject(descriptor.Id, descriptor.Name);
            }

            IsLimitedOnStart = false;
            btnCloseMenu.IsEnabled = true;
            btnCloseMenu.Opacity = 1;
        }
        else
        {
            throw new Exception(Babl.GetString("NoProjectSelected"));
        }
    }

    /// <summary>
    /// Clears the window's item data and points SystemVariables.CacheDirectory at the cache file's
    /// folder even when the file is missing; only an existing file is loaded into root. Load errors
    /// are shown in a message box with the exception text appended and are not rethrown.
    /// </summary>
    private void LoadCache(string filepath)
    {
        Clear();

        SystemVariables.CacheDirectory = Path.GetDirectoryName(filepath);

        if (!File.Exists(filepath))
        {
            return;
        }

        // XOR removes the Properties flag from All, so item properties are left out of
        // serialization while the cache is read.
        Item.Serialization = Serialization.All ^ Serialization.Properties;

        try
        {
            Storage.Load(root, filepath, false);
        }
        catch (Exception e)
        {
            _ = MessageBox.Show(Babl.GetString("ErrorImageCache") + e);
        }
    }

    /// <summary>
    /// Refreshes the window from Project.Current, which must be non-null. It leaves limited-start
    /// mode on the UI thread, picks the flows, rebuilds Inputs, resets AvailableScanModes and
    /// refreshes. Only when isLoadingCache is true does it also load and prune the cache and start
    /// the data update timer.
    /// </summary>
    private void LoadProject(bool isLoadingCache = true)
    {
        Dispatcher.Invoke(new Action(() =>
        {
            IsLimitedOnStart = false;
            btnCloseMenu.IsEnabled = true;
            btnCloseMenu.Opacity = 1;
        }));

        var p = Project.Current;

        _scanFlow = p.ScanningFlow;
        _flow = p.PostScanning.FirstOrDefault();

        // This list must be updated imediatly
        Inputs = _scanFlow.EnumerateAllInCategory("Input").ToList();

        // This plain list is replaced later by UpdateProject with a CompositeCollection that adds
        // the optional menu items.
        AvailableScanModes = ScanMode.All;

        Refresh();

        if (!isLoadingCache)
        {
            return;
        }

        LoadCache(p.Cache);
        UpdateCache();

        // Start data update timer
        StartDataUpdate();
    }


    /// <summary>
    /// Finishes a load in two UI-thread passes. The first pass resets Idrs, loads the project as
    /// current, saves at once if Upgrade is set, binds the project tree, adopts the managed display
    /// name, resets operations, runs LoadProject and UpdateProject, settles script trust and
    /// restarts scanner polling. The second pass selects the first tree item and lays out the
    /// speedometer and document zoom. A null project is ignored.
    /// </summary>
    private void OnFinishLoading(Project project)
    {
        if (project == null)
        {
            return;
        }

        Application.Current.Dispatcher.Invoke(new Action(() =>
        {
            CloseApplicationMenu();

            Idrs.Reset();
            Log.TraceInformation("Loading " + project.Path);


            Project.Current = project;
            Project.Current.Load(true);
            if (Project.Current.Upgrade)
            {
                SaveProject(Project.Current);
            }

            // This will refresh the project tree, since the project will be the same as the tree source
            DesignerHelper.ProjectTree.Source = project;

            var currentProject = ManagedProjectServiceFacade.ManagedProject;

            // For shared projects all clients will use this display name
            if (currentProject != null)
            {
                project.DisplayName = currentProject.DisplayName;
            }

            // Reset all operations (this makes a pass on each operation restoring default values and refreshing from
            ResetOperations();


            // This is needed to force Datacontext reload for the current project, and update search manager in case someone clicked somewhere sice load start
            if (Project.Current != null)
            {
                Project.Current.UpdateDataContext();
            }

            LoadProject();
            UpdateProject(project);


            // With no managed project, or no stored answer for its id, the user is asked; Yes
            // validates the scripts, and a managed project stores the answer under its id.
            // Otherwise a stored Yes is reused, and Refactor runs in every case.
            if (!Project.Current.ScriptsValidated())
            {
                var validation = false;

                // This will be true for managed project, so we will always need and answer
                if (currentProject == null || !Project.Current.ScriptAnswered(currentProject.Id.ToString()))
                {
                    // Save response for managed project
                    if (CMessageBox.Show(this, Babl.GetString("UntrustedScriptQuestion"), Babl.GetString("UntrustedScriptQuestionTitle") + " " + Project.Current.DisplayName, eMessageBoxButton.YesNo, eMessageBoxImage.Question) == eMessageBoxResult.Yes)
                    {
                        Project.Current.ValidateScripts();
                        validation = true;
                    }
                    else
                    {
                        validation = false;
                    }

                    if (currentProject != null)
                    {
                        Project.Current.ScriptsWriteResponse(currentProject.Id.ToString(), validation);
                    }
                }
                else if (Project.Current.ScriptResponse(currentProject.Id.ToString()))
                {
                    Project.Current.ValidateScripts();
                }

                Project.Current.Refactor();
            }

            // restart scanner button polling
            ((Project.Current.InputType.Settings as IInputScanSettings))?.StartPollingScanButtons();
        }));

        Application.Current.Dispatcher.Invoke(new Action(() =>
        {
            if (DesignerHelper.ProjectTree.Tree.Items.Count > 0)
            {
                DesignerHelper.SelectItem(DesignerHelper.ProjectTree.Tree.Items[0] as IHierarchicalData);
            }

            if (Project.Current.AutoSelectInvalid)
            {
                FocusFirstInvalidNode(SelectedItem);
            }

            // SpeedometerSize indexes SpeedMeterSize. In SpeedometerLocation, bit 0 picks the side
            // and values up to 1 mean top: 0 is top-left, 1 top-right, 2 bottom-left and 3
            // bottom-right.
            Speedo.Width = SpeedMeterSize[Project.Current.SpeedometerSize];
            Speedo.HorizontalAlignment = ((Project.Current.SpeedometerLocation & 1) == 0) ? HorizontalAlignment.Left : HorizontalAlignment.Right;
            Speedo.VerticalAlignment = Project.Current.SpeedometerLocation <= 1 ? VerticalAlignment.Top : VerticalAlignment.Bottom;

            Speedo.AutoDisplay = Project.Current.ShowSpeedometer;
            // The speedometer is visible only if the project enables it, the user has not hidden
            // it and the window is not in Designer state.
            Speedo.Visibility = (Speedo.AutoDisplay && !UserSettings.Current.HideSpeedo && _state != MainWindowState.Designer) ? Visibility.Visible : Visibility.Hidden;

            rbnSpeed.IsChecked = Project.Current.ShowSpeedometer;

            SetState(_state);
            UpdateViews();

            // Document zoom is shown only when no scan is running and exactly one node, a batch,
            // is selected.
            var showDocZoom = !isScanning && NodeSelection.Nodes.Count == 1 && NodeSelection.SelectedNode.Type == ItemType.Batch;

            DocZoom.Visibility = boolToVisibility(showDocZoom);


        }));
    }

    /// <summary>
    /// Clears the output views, closes the menu, rebuilds Inputs and the scan-mode menu, and
    /// refreshes inputs, outputs, permissions and commands. It then records the project as
    /// LastProject, binds the project tree and sets ProjectOpen, which OnOpenProject checks. It
    /// relies on the caller having set _scanFlow first.
    /// </summary>
    private void UpdateProject(Project project)
    {
        // Clear outputs
        Tree.Root = null;
        List.Root = null;

        // Collapse the menu (this one is done already at another places, but is not enough)
        CloseApplicationMenu();
        
        Update();

        //// Update inputs (this will allow inputs to be updated, when user will select an other project
        Inputs = _scanFlow.EnumerateAllInCategory("Input").ToList();

        // The first entry is a container holding the scan modes, and the optional menu items are
        // appended after it.
        var items = new CompositeCollection(6) { new CollectionContainer { Collection = ScanMode.All } };

        // Add additional RibbonMenuItems to AvailableScanModes
        if (IsBundleVersion)
        {
            items.Add(new RibbonMenuItem
            {
                ImageSource = TryFindResource("MetroSettingsImage") as ImageSource,
                Header = Babl.GetString("Settings"),
                DataContext = Commands.ScannerSettings,
                Command = Commands.ScannerSettings.Command,
                CanAddToQuickAccessToolBarDirectly = false
            });
        }

        if (SystemVariables.ShowInsertBefore)
        {
            items.Add(new RibbonMenuItem
            {
                Header = Babl.GetString("InsertBefore"),
                Command = ScannerCommands.InsertBefore,
                CanAddToQuickAccessToolBarDirectly = false
            });
        }

        if (SystemVariables.ShowInsertAfter)
        {
            items.Add(new RibbonMenuItem
            {
                Header = Babl.GetString("InsertAfter"),
                Command = ScannerCommands.InsertAfter,
                CanAddToQuickAccessToolBarDirectly = false
            });
        }

        if (SystemVariables.ShowAttach)
        {
            items.Add(new RibbonMenuItem
            {
                Header = Babl.GetString("Attach"),
                Command = ScannerCommands.Attach,
                CanAddToQuickAccessToolBarDirectly = false
            });
        }

        AvailableScanModes = items;

        MenuItemSaveProject.IsEnabled = true;

        UpdateInputs();
        UpdateOutputs();

        UpdatePermissions();
        UpdateCommands();

        UserSettings.Current.LastProject = project.Properties.Name;

        DesignerHelper.ProjectTree.Source = project;

        // Makes WPF re-query CanExecute on all commands now that the project has changed.
        CommandManager.InvalidateRequerySuggested();

        ManagedProjectServiceFacade.ProjectOpen = true;
        UpdateTitle();
    }


    /// <summary>
    /// Besides answering CanExecute for Save, this handler enables the designer button only while
    /// nothing is scanning or processing.
    /// </summary>
    private void CanSave(object sender, CanExecuteRoutedEventArgs e)
    {
        btnDesigner.IsEnabled = !IsScanning && !IsProcessing;

        e.CanExecute = Project.Current != null && IsReady();
    }

    private void OnSave(object sender, ExecutedRoutedEventArgs e)
    {
        CloseApplicationMenu();

        SaveProject(Project.Current);
    }

    /// <summary>
    /// Save-as uses a fixed 450 by 170 dialog. On OK it renames the project, copies the managed
    /// project's activities, writes the counters and saves into a cloned folder. It then clears
    /// undo, exports the project to the service as a new entry and reloads it by id, so further
    /// work targets the copy.
    /// </summary>
    private void OnSaveAs(object sender, ExecutedRoutedEventArgs e)
    {
        var sav = new SaveAsControl(Project.Current);
        var dlg = new ContentDialog(sav, Babl.GetString("SaveAs"),
            ScrollBarVisibility.Auto, ScrollBarVisibility.Auto, true,
            true, true, false, null, true)
        {
            Width = 450,
            Height = 170,
            ResizeMode = ResizeMode.NoResize
        };

        var result = dlg.ShowDialog();

        if (result != true)
        {
            return;
        }

        Project.Current.DisplayName = sav.DisplayName;

        var currentProject = ManagedProjectServiceFacade.ManagedProject;

        // A managed project is being saved as, so we will keep all acitivity from compolente one
        if (currentProject != null)
        {
            Project.Current.Activities = currentProject.Activities.Clone(null);
        }

        Project.Current.WriteCountersLocal();

        // When saving as, we will clone the project in order for the new project to contain the resources (scripts, custom operations) from the old project
        Project.Current.SaveAs(CloneProject(sav.DisplayName) + @"\project.ipsx");

        UndoManager.Clear();

        // Export the current project with new name, and dont' overwrite service shared version
        var newService = ManagedProjectServiceFacade.ExportToService(Project.Current, null, null);

        // Load the newlly save project to make sure we are working only with that project
        OnLoadingProject(newService.Id, Project.Current.DisplayName);
    }

    private static bool CanDeleteProject(string projectName)
    {
        return true;
    }

    /// <summary>
    /// Deletes &lt;data&gt;\Projects\&lt;name&gt; and, unless preserveCache is set,
    /// &lt;data&gt;\Cache\&lt;name&gt;; the project is closed first, without saving, if it is
    /// current. Only when the cache is also deleted and no project is current does it disable the
    /// close button at 0.3 opacity and enter limited mode.
    /// </summary>
    private void OnDeleteProject(string projectName, bool preserveCache)
    {
        if (Project.Current != null && Project.Current.DisplayName.Equals(projectName))
        {
            Dispatcher.Invoke(new Action(() =>
            {
                // The user has selected it's current opended project to be deleted
                // In order to do this successfully, we need to close this current project
                CloseProject(false);
            }));
        }

        var targetDir = Path.Combine(SystemVariables.GetDataDir(), "Projects", projectName);

        if (Directory.Exists(targetDir))
        {
            TryDeleteDirectory(new DirectoryInfo(targetDir));
        }

        if (preserveCache)
        {
            return;
        }

        targetDir = Path.Combine(SystemVariables.GetDataDir(), "Cache", projectName);

        if (Directory.Exists(targetDir))
        {
            TryDeleteDirectory(new DirectoryInfo(targetDir));
        }

        if (Project.Current != null)
        {
            return;
        }

        btnCloseMenu.IsEnabled = false;
        btnCloseMenu.Opacity = 0.3;
        IsLimitedOnStart = true;
    }


    /// <summary>
    /// Project and cache export are offered only while a managed project is loaded, while the log
    /// is always offered; the chosen options go to OnExportCurrent with openLast set to false.
    /// </summary>
    private void ExportDiagData(Window owner)
    {
        var canExportLog = ManagedProjectServiceFacade.ManagedProject != null;

        var opts = new ExportUiOptions
        {
            ShowProject = canExportLog,
            ShowCache = canExportLog,
            ShowLog = true,
            Question = false,
            Description = Babl.GetString("ExportOptions")
        };

        if (!ExportDialog.ShowDialog(owner, opts, Babl.GetString("ExportDiagData")))
        {
            return;
        }

        OnExportCurrent(ExportDialog.Options, false, owner);
    }

    /// <summary>
    /// Ignores UserException, ScannerException and events with no string parameter. Otherwise it
    /// shows an error box with the parameter text and ExportDiagData as a callback. Errors while
    /// showing the box are swallowed, so IsHandled is still set.
    /// </summary>
    private void OnExceptionEvent(AppEvent appEvent)
    {
        var exception = appEvent.Exception;

        if (exception is UserException || exception is ScannerException)
        {
            return;
        }

        var param = appEvent.Parameter as string;

        if (string.IsNullOrEmpty(param))
        {
            return;
        }

        try
        {
            CMessageBox.Show(null, ExportDiagData, this, param, true, Babl.GetString("Error"), eMessageBoxButton.OK, eMessageBoxImage.Error, eMessageBoxResult.None);
        }
        catch
        {
        }

        appEvent.IsHandled = true;
    }

    public event ExceptionEventHandler ExceptionEvent;

    /// <summary>
    /// Passes only events named "exception", matched case-insensitively, to ExceptionEvent
    /// subscribers on the UI thread. A subscriber's exception is stored in appEvent.Exception
    /// instead of propagating.
    /// </summary>
    public void SendExceptionEvent(AppEvent appEvent)
    {
        if (!CheckAccess())
        {
            Dispatcher.Invoke(new Action(() => SendExceptionEvent(appEvent)));
            return;
        }

        // Not sure what other events can be fired to us, but we only want exception-type events
        var name = appEvent.Name;

        // A null, blank or differently named event returns without reaching any subscriber.
        if (string.IsNullOrWhiteSpace(name) ||
            !string.Equals(name, "exception", StringComparison.InvariantCultureIgnoreCase))
        {
            return;
        }

        var handler = ExceptionEvent;

        if (handler == null)
        {
            // Nothing's listening, so we can't do anything at all
            return;
        }

        try
        {
            handler.Invoke(appEvent);
        }
        catch (Exception exc)
        {
            appEvent.Exception = exc;
        }
    }

    /// <summary>
    /// With options.Project set, it looks up the current managed project's descriptor in
    /// CurrentConfiguration.AllProjects by Id and throws NoProjectError if none matches. Otherwise
    /// current stays null, and only logs can be exported.
    /// </summary>
    public void OnExportCurrent(ExportOptions options, bool openLast, Window owner)
    {
        ManagedProjectTO current = null;

        if (options.Project)
        {
            // This is the relative project folder name without full path
            var currentProject = ManagedProjectServiceFacade.ManagedProject;
            var configuration = ManagedProjectServiceFacade.ProjectManagerService.CurrentConfiguration;

            if (currentProject != null && configuration.AllProjects != null && configuration.AllProjects.Any())
            {
                current = configuration.AllProjects
                    .FirstOrDefault(t => t.Id == currentProject.Id);
            }

            if (current == null)
            {
                throw new Exception(Babl.GetString("NoProjectError"));
            }
        }

        OnExportProject(current, options, openLast, owner);
    }

    public void OnExportProject(ManagedProjectTO current, ExportOptions options, bool openLast, Window owner)
    {
        // A null descriptor becomes a null array, which makes OnExportProjects skip the project
        // archive.
        var projects = current != null ? new[] { current } : null;

        OnExportProjects(projects, options, openLast, owner);
    }

    /// <summary>
    /// Creates an archive with the project files using the format {Project.Name}_{Project.Build}.Zip.
    /// The Zip file will be stored inside BackupDir.
    /// </summary>
    /// <param name="project">The project to export.</param>
    public void OnExportBackup(ManagedProjectTO project)
    {
        var tokenSource = new CancellationTokenSource();
        var token = tokenSource.Token;

        var backupDir = SystemVariables.BackupDir;

        if (!Directory.Exists(backupDir))
        {
            _ = Directory.CreateDirectory(backupDir);
        }

        // The zip is written to a temp file and moved into BackupDir only after StoreFiles
        // returns; for example, project "Demo" with build 12 ends up as Demo_12.Zip.
        var tempName = Path.GetTempFileName();
        ZipStorer zip = null;
        // Stays true if Create or StoreFiles throws, in which case the finally block deletes the
        // temp file once a zip was opened.
        var deleteTemp = true;

        try
        {
            // Create the zip archive with project and data files
            zip = ZipStorer.Create(tempName);

            StoreFiles(Path.Combine(SystemVariables.GetDataDir(), "Projects", project.Name), project.Name, zip, token);

            deleteTemp = false;
        }
        finally
        {
            if (zip != null)
            {
                zip.Close();

                if (deleteTemp)
                {
                    _ = FileIO.TryDelete(tempName);
                }
            }
        }

        if (deleteTemp)
        {
            return;
        }

        var fileName = $"{project.Name}_{project.Build}.Zip";
        var finalName = Path.Combine(backupDir, fileName);

        // After the zip file has been created, move it to a backupdir
        _ = FileIO.TryMove(tempName, finalName, false, true, 10);
    }

    /// <summary>
    /// Shows a cancellable progress window and modal state, then runs the export on a background
    /// Task. The Task first archives the projects, named after the first descriptor, with the cache
    /// per options, and then the logs if requested. Each archive is finished on the UI thread by
    /// EndExport, and the progress UI is hidden in finally.
    /// </summary>
    public void OnExportProjects(ManagedProjectTO[] projects, ExportOptions options, bool openLast, Window owner)
    {
        var tokenSource = new CancellationTokenSource();
        var token = tokenSource.Token;

        // The cancel callback cancels the token that DoExportProjects and DoExportLogs receive.
        IdrsProgressWindow.Show(Babl.GetString("Exporting"), Babl.GetString("Exporting"), () => tokenSource.Cancel(), owner, 100, true, false);

        ShowModalProgress();
        CMessageBox.ShowModal(owner);

        var job = new Task(() =>
        {
            try
            {
                Log.TraceInformation("OnExportProjects");

                var backupDir = SystemVariables.BackupDir;

                if (!Directory.Exists(backupDir))
                {
                    _ = Directory.CreateDirectory(backupDir);
                }

                string tempName;
                string fileName;

                // Create a temp file first, and the move it into a folder, to make sure
                // no restarting will make this file disapear after it has been created.

                if (projects != null && projects.Any())
                {
                    fileName = projects.First().Name;
                    tempName = DoExportProjects(projects, options.Cache, token);

                    Log.TraceInformation("OnExportProjects: project {0}", fileName);

                    Dispatcher.Invoke(new Action(() =>
                    {
                        EndExport(tempName, fileName);
                    }));
                }

                if (options.Log != LogType.None)
                {
                    // The log archive name is the application name plus " Logs - " and a
                    // yyyyMMdd_HHmmss timestamp.
                    fileName = SystemVariables.ApplicationName + " Logs - " + DateTime.Now.ToString("yyyyMMdd_HHmmss");
                    tempName = DoExportLogs(options.Log == LogType.Live, token);

                    Log.TraceInformation("OnExportProjects: log {0}", fileName);

                    Dispatcher.Invoke(new Action(() =>
                    {
                        EndExport(tempName, fileName);
                    }));
                }
            }
            finally
            {
                Log.TraceInformation("OnExportProjects: done");

                CMessageBox.HideModal(owner);

                HideModalProgress();
                IdrsProgressWindow.Close();
            }
        });

        // No continuation condition is given, so EndTask runs whether the job succeeded or
        // faulted, and OpenLastOrDefault follows only when openLast is true.
        _ = job.ContinueWith(t =>
        {
            EndTask(t);

            if (openLast)
            {
                OpenLastOrDefault();
            }
        }, TaskContinuationOptions.AttachedToParent);

        // The Task was created with its constructor and does nothing until Start is called.
        job.Start();
    }

    /// <summary>
    /// Runs an executable hidden and blocks the calling thread until it exits. It returns true only
    /// for exit code 0; a cancelled token kills a still-running process and returns false.
    /// </summary>
    private static bool GetExeOutput(string fileName, string arguments, string workingDir, CancellationToken token)
    {
        var tcs = new TaskCompletionSource<bool>();

        var process = new Process
        {
            EnableRaisingEvents = true,
            StartInfo =
            {
                UseShellExecute = false,
                FileName = fileName,
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Hidden,
                Arguments = arguments,
                WorkingDirectory = workingDir
            }
        };

        // EnableRaisingEvents must be set for Exited to fire; TrySetResult lets Exited and
        // cancellation race without throwing.
        process.Exited += (sender, args) => tcs.TrySetResult(process.ExitCode == 0);

        _ = process.Start();

        // If the token is already cancelled, Register runs the callback at once, after the process
        // has already started.
        _ = token.Register(() =>
        {
            try
            {
                if (!process.HasExited)
                {
                    process.Kill();
                }

                _ = tcs.TrySetResult(false);
            }
            catch (Exception exception)
            {
                Log.TraceException(exception);
            }
        });

        // Blocks until Exited or the cancellation callback completes the task.
        return tcs.Task.Result;
    }
}
