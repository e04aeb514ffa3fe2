/*
 * Runs capture flows for the main window, routes application events to subscribers and then to
 * built-in handlers, applies the operation stack to selected images, shows message boxes, and
 * reacts to node events in the tree. Scanning prepares shared state and calls ScanExecute, which
 * drives each input through Begin, Prepare, a RunOnce loop, End and release. PostScanning runs the
 * post-scan Execute and always resets that state, then posts OnFinishScanning to the UI thread.
 * OnCancel sets isStopping and AbortEvent, and the scan loop checks isStopping to abort the flow.
 * Fields such as isStopping, hasError, lastResult and _captureBatches are shared across these
 * methods.
 */
using System.Linq;

namespace IPSxRibbon {
    public partial class MainWindow : System.Windows.Controls.Ribbon.RibbonWindow, RenvaVel.IProgressListener, IPSxCore.IApplication, IPSx.Api.IEventListener, System.ComponentModel.INotifyPropertyChanged, CyvaTixApi.IHierarchicalDataClipBoardHost, IPSxCore.IException {
        public event IPSxCore.AppEventHandler Event;
        /// <summary>
        /// Releases only the flow's context and logs any exception, so a failing cleanup cannot
        /// escape the scan loop. Unlike Free, it has no null check.
        /// </summary>
        private static void FreeContext(IPSxCore.IFlow flow) {
            try {
                flow.FreeContext(false);
            } catch (System.Exception e) {
                IPSxCore.Log.TraceException(e);
            }
        }

        /// <summary>
        /// Releases the whole flow, doing nothing for null and logging any exception instead of
        /// throwing it.
        /// </summary>
        private static void Free(IPSxCore.IFlow flow) {
            if (flow == null) {
                return;
            }
            try {
                flow.Free(false);
            } catch (System.Exception e) {
                IPSxCore.Log.TraceException(e);
            }
        }

        /// <summary>
        /// Saves the tree root into the project cache and resets the shared summary. Then, for each
        /// input node, it runs the same context.Flow through Begin, Prepare, the RunOnce loop and
        /// End, releasing the flow after each input.
        /// </summary>
        private void ScanExecute(CyvaTixApi.ExecutionScanContext context) {
            IPSxCore.Storage.Save(root, CyvaTixApi.Project.Current.Cache);
            IPSxCore.GlobalContext.SharedSummary = new IPSxCore.Summary();
            foreach (IPSxCore.Node input in context.Inputs) {
                CyvaTixApi.ScanFlow flow = context.Flow;
                // AutoCreateDocument is switched off only while Begin runs, and the finally
                // restores it even when Begin throws.
                var autoCreate = IPSxCore.GlobalContext.AutoCreateDocument;
                IPSxCore.GlobalContext.AutoCreateDocument = false;
                var result = false;
                isRescanning = context.IsRescanning;
                var isInputScan = false;
                var abort = false;
                var isFreeing = context.IsFreeing;
                try {
                    result = flow.Begin(context.Output);
                }
                catch (System.Exception e) {
                    hasError = true;
                    // Sets hasError so that End later runs with EndInError. The wrapped exception
                    // carries the localized ErrInitializing text, the flow name and the original
                    // error as its inner exception.
                    Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Send, new System.Windows.Threading.DispatcherOperationCallback(_ => { throw new System.Exception(WPFLocalizeExtension.Engine.Babl.GetString("ErrInitializing") + flow.Name, e); }), null);
                }
                finally {
                    IPSxCore.GlobalContext.AutoCreateDocument = autoCreate;
                }
                // If Begin returned false or threw, the flow is released, fully or only its
                // context depending on IsFreeing. The method then returns, so End is never called
                // and any remaining inputs are not scanned.
                if (!result) {
                    if (isFreeing) {
                        Free(flow);
                    }
                    else {
                        FreeContext(flow);
                    }
                    return;
                }
                try {
                    // When Prepare fails, an OperationCanceledException skips the run loop. The
                    // matching catch below swallows it, so End and release still run.
                    if (!flow.Prepare(input, context.Output, context.InsertPoint, context.IsRescanning, context.IsAttaching, context.Operation)) {
                        throw new System.OperationCanceledException();
                    }
                    flow.Context.Global.ResetExportFlag = IPSxCore.GlobalContext.Instance.ResetExportFlag;
                    flow.Context.Global.ResetFeatureUsage();
                    // The getter is evaluated and its value discarded, so any effect lies in the
                    // getter itself.
                    _ = flow.Context.Global.Variables;
                    // DisableStopScan is reset for every input, and only the scanner-settings
                    // branches below can set it true.
                    DisableStopScan = false;
                    // Simplex is the default, kept when the input settings match none of the three
                    // known types.
                    flow.GlobalContext.Arrangement = IPSxCore.Arrangement.Simplex;
                    var fileSettings = CyvaTixApi.Project.Current.InputType.Settings as DraneTia.InputFileSettings;
                    if (fileSettings != null) {
                        flow.GlobalContext.Arrangement = fileSettings.Arrangement;
                        flow.GlobalContext.MinSize = fileSettings.MinSize;
                        flow.GlobalContext.MaxSize = fileSettings.MaxSize;
                        // For file input, duplex means two sides. The project's bitonal choice is
                        // also written back into the file settings.
                        flow.GlobalContext.Sides = fileSettings.IsDuplex ? 2 : 1;
                        flow.GlobalContext.Duplex = fileSettings.IsDuplex;
                        fileSettings.Bitonal = CyvaTixApi.Project.Current.BitonalInputFile;
                    }
                    var inputScanSettings = CyvaTixApi.Project.Current.InputType.Settings as IPSxCore.InputScanSettings;
                    if (inputScanSettings != null) {
                        isInputScan = flow.IsInputScan;
                        flow.GlobalContext.Arrangement = inputScanSettings.Arrangement;
                        flow.GlobalContext.MinSize = inputScanSettings.MinSize;
                        flow.GlobalContext.MaxSize = inputScanSettings.MaxSize;
                        flow.GlobalContext.Sides = inputScanSettings.Duplex ? 2 : 1;
                        // Sides follows Duplex alone, but the effective Duplex also needs
                        // ForceSimplex off. For example, Duplex=true with ForceSimplex=true gives
                        // Sides=2 and Duplex=false.
                        flow.GlobalContext.Duplex = !inputScanSettings.ForceSimplex && inputScanSettings.Duplex;
                        IPSxCore.GlobalContext.Instance.Duplex = flow.GlobalContext.Duplex;
                        // Set true only when the scanner code starts with "Canon" or "InoTec"
                        // (case-insensitive) and the settings name is exactly "InputScan".
                        DisableStopScan = (inputScanSettings.ScannerCode.StartsWith("Canon", System.StringComparison.InvariantCultureIgnoreCase) || inputScanSettings.ScannerCode.StartsWith("InoTec", System.StringComparison.InvariantCultureIgnoreCase)) && inputScanSettings.Name.Equals("InputScan");
                    }
                    var inputScan32Settings = CyvaTixApi.Project.Current.InputType.Settings as IPSxCore.InputScan32Settings;
                    if (inputScan32Settings != null) {
                        isInputScan = flow.IsInputScan;
                        flow.GlobalContext.Arrangement = inputScan32Settings.Arrangement;
                        flow.GlobalContext.MinSize = inputScan32Settings.MinSize;
                        flow.GlobalContext.MaxSize = inputScan32Settings.MaxSize;
                        flow.GlobalContext.Sides = inputScan32Settings.Duplex ? 2 : 1;
                        flow.GlobalContext.Duplex = !inputScan32Settings.ForceSimplex && inputScan32Settings.Duplex;
                        IPSxCore.GlobalContext.Instance.Duplex = flow.GlobalContext.Duplex;
                        // Same rule as the branch above, but the settings name must be exactly
                        // "InputScan32".
                        DisableStopScan = (inputScan32Settings.ScannerCode.StartsWith("Canon", System.StringComparison.InvariantCultureIgnoreCase) || inputScan32Settings.ScannerCode.StartsWith("InoTec", System.StringComparison.InvariantCultureIgnoreCase)) && inputScan32Settings.Name.Equals("InputScan32");
                    }
                    // In multi-thread flow mode, the flow's sides and duplex values are copied to
                    // the application-wide context as well.
                    if (IPSxCore.SystemVariables.IsMultiThreadFlow) {
                        IPSxCore.GlobalContext.Instance.Sides = flow.GlobalContext.Sides;
                        IPSxCore.GlobalContext.Instance.Duplex = flow.GlobalContext.Duplex;
                    }
                    // The loop runs until the flow stops scanning. The first time isStopping is
                    // seen, Abort is called once, guarded by the abort flag. After that, only
                    // input scans keep calling RunOnce; other flows just repeat the IsScanning
                    // check.
                    do {
                        if (isStopping && !abort) {
                            flow.Abort();
                            abort = true;
                        }
                        if (!isStopping || isInputScan) {
                            flow.RunOnce();
                        }
                    } while (flow.IsScanning);
                }
                catch (System.OperationCanceledException) {
                }
                catch (System.Exception e) {
                    // A UserException is passed on unchanged, and any other exception is wrapped
                    // with the localized ErrRunning text and the flow name. hasError is not set
                    // here.
                    Send(Dispatcher, e is IPSxCore.Exceptions.UserException ? e : new System.Exception(WPFLocalizeExtension.Engine.Babl.GetString("ErrRunning") + flow.Name, e));
                }
                // End is skipped only when the user stopped and no error occurred. EndInError is
                // set for the call and cleared again in the finally.
                if (!isStopping || hasError) {
                    try {
                        IPSxCore.GlobalContext.Instance.EndInError = hasError;
                        flow.End();
                    }
                    catch (System.Exception e) {
                        // Ending errors go through the application dispatcher rather than this
                        // window's dispatcher.
                        Send(System.Windows.Application.Current.Dispatcher, new System.Exception(WPFLocalizeExtension.Engine.Babl.GetString("ErrEnding") + flow.Name, e));
                    }
                    finally {
                        IPSxCore.GlobalContext.Instance.EndInError = false;
                    }
                }
                if (isFreeing) {
                    Free(flow);
                }
                else {
                    FreeContext(flow);
                }
            }
        }

        /// <summary>
        /// Set by OnCancel; AbortEventHandle exposes its native wait handle.
        /// </summary>
        public System.Threading.EventWaitHandle AbortEvent { get; }
        public System.IntPtr AbortEventHandle { get => AbortEvent.Handle; }
        /// <summary>
        /// Calls from other threads are marshalled synchronously to the UI thread, and blank names
        /// are ignored. Subscribers run first, and any exception they throw is stored on the event
        /// rather than rethrown. Built-in handling runs only if no subscriber marked the event
        /// handled. Names are compared case-sensitively.
        /// </summary>
        public void SendEvent(IPSxCore.AppEvent appEvent) {
            if (!CheckAccess()) {
                Dispatcher.Invoke(() => SendEvent(appEvent));
                return;
            }
            var name = appEvent.Name;
            if (string.IsNullOrWhiteSpace(name)) {
                return;
            }
            var e = Event;
            if (e != null) {
                try {
                    e(appEvent);
                }
                catch (System.Exception exception) {
                    appEvent.Exception = exception;
                }
            }
            if (appEvent.IsHandled) {
                return;
            }
            if (name.Equals("restart", System.StringComparison.InvariantCulture)) {
                // A parameter that is not a string reaches Restart as null.
                Restart(appEvent.Parameter as string);
                appEvent.IsHandled = true;
            }
            else if (name.Equals("login", System.StringComparison.InvariantCulture)) {
                // The login and yesno events show fixed texts and store the chosen button in
                // Result.
                appEvent.Result = Show("Login", null, RenvaVel.eMessageBoxButton.OK, RenvaVel.eMessageBoxImage.Hand);
                appEvent.IsHandled = true;
            }
            else if (name.Equals("yesno", System.StringComparison.InvariantCulture)) {
                appEvent.Result = Show("Yes/No", null, RenvaVel.eMessageBoxButton.YesNo, RenvaVel.eMessageBoxImage.Hand);
                appEvent.IsHandled = true;
            }
            else if (name.Equals("message", System.StringComparison.InvariantCulture)) {
                Show(appEvent.Parameter as string, null, RenvaVel.eMessageBoxButton.OK, RenvaVel.eMessageBoxImage.Hand);
                appEvent.IsHandled = true;
            }
            else if (name.Equals("addImageOperations", System.StringComparison.InvariantCulture)) {
                var operationStackSettings = appEvent.Parameter as IPSxCore.Settings as DraneTia.OperationStackSettings;
                // When the flag is set, it is consumed, reset to false, and this one request adds
                // nothing. In every case the event is then marked handled.
                if (operationStackSettings != null && operationStackSettings.SettingsAlreadyAdded) {
                    operationStackSettings.SettingsAlreadyAdded = false;
                }
                else {
                    IPSxDesigner.DesignerHelper.AddImageOperations(appEvent.Parameter as IPSxCore.Settings);
                }
                appEvent.IsHandled = true;
                // The selection and viewer are refreshed only in navigation mode.
                if (IsInNavigationMode) {
                    IPSxCore.NodeSelection.Reload();
                    ImageViewer.Refresh();
                }
            }
            else if (name.Equals("updateOperationStack", System.StringComparison.InvariantCulture)) {
                // The updateOperationStack, applyOperationStack and addBates branches do not mark
                // the event handled.
                if (IsInNavigationMode) {
                    IPSxCore.NodeSelection.Reload();
                    ImageViewer.Refresh();
                }
            }
            else if (name.Equals("applyOperationStack", System.StringComparison.InvariantCulture)) {
                // Re-entry guard: an apply request that arrives while one is running is ignored.
                if (_isApllyingOperationStack) {
                    return;
                }

                _isApllyingOperationStack = true;
                // OnCancel becomes the progress window's cancel action. The project is saved
                // before Edit starts on a background task.
                RenvaVel.IdrsProgressWindow.Show(WPFLocalizeExtension.Engine.Babl.GetString("Processing"), WPFLocalizeExtension.Engine.Babl.GetString("Preparing"), OnCancel, this, 100, true, false);
                SaveProject(CyvaTixApi.Project.Current);
                var task = new System.Threading.Tasks.Task(Edit);
                task.Start();
                // The continuation clears the guard whether Edit completes or faults.
                task.ContinueWith(t => _isApllyingOperationStack = false);
            }
            else if (name.Equals("addBates", System.StringComparison.InvariantCulture)) {
                IPSxDesigner.DesignerHelper.ProjectTree.Tree.ExpandItem(appEvent.Parameter as IPSxCore.Settings);
            }
        }

        /// <summary>
        /// Unlike IsReady, this ignores whether the progress window is visible.
        /// </summary>
        public bool InProgress() {
            return IsLoadingProject || IsScanning || IsExporting;
        }

        /// <summary>
        /// Runs on the background task started by applyOperationStack. For each selected node, each
        /// child page holding an image gets an ImageChange recorded before the operation stack is
        /// applied, so one undo entry covers the whole run. The progress window's maximum is the
        /// node count, not the page count.
        /// </summary>
        private void Edit() {
            var changes = new IPSxCore.ChangeCollection(0);
            RenvaVel.IdrsProgressWindow.Instance.Start(WPFLocalizeExtension.Engine.Babl.GetString("Processing"), IPSxCore.NodeSelection.Nodes.Count);
            var i = 0;
            foreach (var pages in IPSxCore.NodeSelection.Nodes) {
                foreach (var page in pages.Children) {
                    var image = page.Item as IPSxCore.Image;
                    if (image == null) {
                        continue;
                    }
                    var dest = image.PathOnDisk;
                    changes.Add(new IPSxCore.ImageChange(image));
                    var stack = IPSxCore.Image.OperationStack as DraneTia.OperationStackSettings;
                    // Each stack element is logged per page only when the static operation stack
                    // is OperationStackSettings with elements.
                    var elements = stack?.Stack.Elements;
                    if (elements != null) {
                        foreach (var element in elements) {
                            IPSxCore.Reporting.LogData(new IPSxCore.ImageProcessingData(page, element.Settings));
                        }
                    }
                    // Apply may change dest through the ref parameter, for example to a new file
                    // with a different extension.
                    IPSxCore.Image.OperationStack.Apply(image, ref dest);
                    var ext = System.IO.Path.GetExtension(dest);
                    if (!image.Extension.Equals(ext, System.StringComparison.InvariantCultureIgnoreCase)) {
                        // A changed extension switches the node's image type: ".tif" (any case)
                        // gives Tiff, and anything else gives Png. For example, a.jpg becoming
                        // a.png gives Png.
                        image.Node.ImageType = ext.Equals(".tif", System.StringComparison.InvariantCultureIgnoreCase) ? IPSxCore.ImageType.Tiff : IPSxCore.ImageType.Png;
                    }
                    image.Free();
                    image.Update();
                }
                // The post-increment reports 0 for the first node, so after n nodes the last value
                // set is n-1.
                RenvaVel.IdrsProgressWindow.Instance.Set(i++);
            }
            IPSxCore.UndoManager.Add(changes);
            // The progress window is closed and operations reset on the UI thread, after the undo
            // entry is stored.
            Dispatcher.BeginInvoke(new System.Action(OnFinishEdit));
        }

        private void OnFinishEdit() {
            RenvaVel.IdrsProgressWindow.Close();
            Operations.Reset();
        }

        /// <summary>
        /// Unlike SendEvent, this does not switch threads and it logs the event name. It returns
        /// when there are no subscribers, so the built-in "message" box appears only when at least
        /// one subscriber exists and none handled the event.
        /// </summary>
        public void PostEvent(IPSxCore.AppEvent appEvent) {
            var name = appEvent.Name;
            if (string.IsNullOrWhiteSpace(name)) {
                return;
            }
            IPSxCore.Log.TraceInformation("PostEvent " + name);
            var e = Event;
            if (e == null) {
                return;
            }
            try {
                e(appEvent);
            }
            catch (System.Exception exception) {
                appEvent.Exception = exception;
            }
            if (appEvent.IsHandled) {
                return;
            }
            if (!name.Equals("message", System.StringComparison.InvariantCulture)) {
                return;
            }
            Show(appEvent.Parameter as string, null, RenvaVel.eMessageBoxButton.OK, RenvaVel.eMessageBoxImage.Hand);
            appEvent.IsHandled = true;
        }

        /// <summary>
        /// Calls from other threads invoke this method synchronously on the UI thread and then
        /// return lastResult, which that nested call has just stored. A null caption falls back to
        /// the application name.
        /// </summary>
        public RenvaVel.eMessageBoxResult Show(string message, string caption = null, RenvaVel.eMessageBoxButton button = RenvaVel.eMessageBoxButton.OK, RenvaVel.eMessageBoxImage icon = RenvaVel.eMessageBoxImage.Hand, RenvaVel.eMessageBoxResult defaultResult = RenvaVel.eMessageBoxResult.None) {
            if (!CheckAccess()) {
                Dispatcher.Invoke(() => (object)Show(message, caption, button, icon, defaultResult));
                return lastResult;
            }
            if (caption == null) {
                caption = IPSxCore.SystemVariables.ApplicationName;
            }
            lastResult = RenvaVel.CMessageBox.Show(message, caption, button, icon, defaultResult);
            return lastResult;
        }

        /// <summary>
        /// The button, icon and default-result parameters are ignored, so the dialog always has OK
        /// and the Hand icon.
        /// </summary>
        public void ShowError(string message, string caption = null, System.Windows.MessageBoxButton button = System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage icon = System.Windows.MessageBoxImage.Hand, System.Windows.MessageBoxResult defaultResult = System.Windows.MessageBoxResult.None) {
            Show(message, caption, RenvaVel.eMessageBoxButton.OK, RenvaVel.eMessageBoxImage.Hand);
        }

        private void SendAbort() {
            // Broadcasts an "abort" event to plugins, with this window as the sender.
            IPSxCore.PluginManager.SendEvent(new IPSxCore.AppEvent("abort") { Sender = this });
        }

        /// <summary>
        /// Only the first cancel acts, because isStopping stays set. It signals AbortEvent,
        /// notifies plugins and closes the progress window. ScanExecute reads isStopping to abort
        /// the running flow.
        /// </summary>
        private void OnCancel() {
            if (isStopping) {
                return;
            }
            isStopping = true;
            AbortEvent.Set();
            SendAbort();
            RenvaVel.IdrsProgressWindow.Close();
        }

        /// <summary>
        /// Not ready while the progress window is visible, or while a project is loading, scanning
        /// or exporting.
        /// </summary>
        public bool IsReady() {
            if (RenvaVel.IdrsProgressWindow.Instance != null && RenvaVel.IdrsProgressWindow.Instance.IsVisible) {
                return false;
            }
            return !IsLoadingProject && !IsScanning && !IsExporting;
        }

        /// <summary>
        /// Stored in isCanonScanner and set per input by ScanExecute.
        /// </summary>
        public bool DisableStopScan {
            get => isCanonScanner;
            private set => isCanonScanner = value;
        }

        public System.Windows.Media.ImageSource ScanIcon {
            get => _scanIcon;
            private set => _scanIcon = value;
        }

        public bool IsExpress {
            get => _isExpress;

            // Raises PropertyChanged so that bound controls update.
            private set {
                _isExpress = value;
                OnPropertyChanged("IsExpress");
            }
        }

        public bool IsFolder {
            get => _isFolder;

            private set {
                _isFolder = value;
                OnPropertyChanged("IsFolder");
            }
        }

        /// <summary>
        /// The setter pushes the scanning state to the field-set UI, the global context (when it
        /// exists) and the operations tree, and updates drag permission on the tree and the list.
        /// </summary>
        public bool IsScanning {
            get => isScanning;

            private set {
                isScanning = value;
                IPSxDesigner.FieldsetUI.IsScanning = value;
                if (IPSxCore.GlobalContext.Instance != null) {
                    IPSxCore.GlobalContext.Instance.IsScanning = value;
                }
                if (operationsTree != null) {
                    operationsTree.IsScanning = value;
                }
                // && binds before ||, so this means (cut and paste) or reorder. For example,
                // cut=true, paste=false, reorder=false gives no drag, even when not scanning.
                var b = CutPermission && PastePermission || ReorderPermission;
                Tree.AllowDrag = !value && b;
                List.AllowDrag = !value && b;
                OnPropertyChanged("IsScanning");
            }
        }

        public bool ShowProcessGear {
            get => _showProcessGear;
            private set {
                _showProcessGear = value;
                OnPropertyChanged("ShowProcessGear");
            }
        }

        /// <summary>
        /// True for as long as a process thread reference is held.
        /// </summary>
        public bool IsExporting => processThread != null;

        private void OnScanningButton(AutomaticOptions options) {
            if (CyvaTixApi.Project.Current == null) {
                return;
            }
            // A project name that differs case-insensitively from the current one switches
            // projects instead of scanning.
            if (!string.IsNullOrEmpty(options.ProjectName) && !options.ProjectName.Equals(CyvaTixApi.Project.Current.Properties.Name, System.StringComparison.CurrentCultureIgnoreCase)) {
                var view = 0;
                SaveProject(CyvaTixApi.Project.Current);
                // Waits for scan configuration to finish, at most 500 × 10 ms, about 5 seconds,
                // then closes the project anyway.
                while (isScanConfiguring && view < 500) {
                    System.Threading.Thread.Sleep(10);
                    view++;
                }
                CloseProject(true);
                // The match is exact and case-sensitive, so managedProjectTo may be null. The
                // options are copied into cmdOptions before the load starts.
                var managedProjectTo = AllProjects.ToArray().FirstOrDefault(m => string.Equals(m.Name, options.ProjectName));
                if (cmdOptions == null) {
                    cmdOptions = new AutomaticOptions();
                }
                cmdOptions.Copy(options);
                OnLoadingProject(managedProjectTo);
            }
            else {
                if (IsScanning || IsProcessing) {
                    return;
                }
                SetState(MainWindowState.Navigator);
                if (options.Scan) {
                    if (!string.IsNullOrEmpty(options.FromFolder)) {
                        // A folder scan from an existing folder with no top-level files returns
                        // before any batch or document is created.
                        if (System.IO.Directory.Exists(options.FromFolder) && !System.IO.Directory.GetFiles(options.FromFolder).Any()) {
                            return;
                        }
                    }
                }
                if (options.NewBatch) {
                    OnCreate(IPSxCore.ItemType.Batch, true);
                }
                if (options.NewDocument) {
                    OnCreate(IPSxCore.ItemType.Document, true);
                }
                if (options.Scan) {
                    var inputType = CyvaTixApi.Project.Current.InputType;
                    if (!string.IsNullOrEmpty(options.FromFolder)) {
                        // The input type is temporarily replaced with a folder file input that
                        // deletes files after reading, runs without interaction, sorts as
                        // requested and reads from the quoted folder path. The original input type
                        // is restored after the scan.
                        CyvaTixApi.Project.Current.InputType = new CyvaTixApi.InputType("InputFile", "IRIScanPro5InputFile", "IRIScanPro5InputFile");
                        var settings = CyvaTixApi.Project.Current.InputType.Settings as DraneTia.InputFileSettings;
                        settings.DeleteAfter = true;
                        settings.IsInteractive = false;
                        settings.Sorting = options.SortByName ? DraneTia.SortMode.SortedByName : DraneTia.SortMode.SortedByCreationDate;
                        settings.Filepath.Expression = "\"" + options.FromFolder + "\"";
                    }
                    Scan(false);
                    options.Clear();
                    CyvaTixApi.Project.Current.InputType = inputType;
                }
            }
        }

        private static void SendEvent(IPSx.Api.ScriptEventArg arg) {
            // A null core context turns this into a no-op.
            if (IPSxCore.Core.Context == null) {
                return;
            }
            IPSxCore.Core.Context.SendEvent(arg);
        }

        private static void SendEvent(IPSx.Api.ScriptEvent eventType) {
            SendEvent(new IPSx.Api.ScriptEventArg {
                eventType = eventType
            });
        }


        /// <summary>
        /// Announces the start of scanning to scripts, the global context and reporting, clears
        /// undo history and resets hasError. It records the batch of the current selection in
        /// _captureBatches, delays collection notifications and then runs ScanExecute.
        /// </summary>
        private void Scanning(object context) {
            SendEvent(IPSx.Api.ScriptEvent.StartScanning);
            IPSxCore.GlobalContext.SendEvent("StartScanning", null);
            IPSxCore.Reporting.LogData(new IPSxCore.EventData(IPSx.Api.ScriptEvent.StartScanning));
            IPSxCore.UndoManager.Clear();
            hasError = false;
            try {
                _captureBatches.Clear();
                var selected = SelectedItem;
                if (selected != null) {
                    var batch = selected.GetBatch();
                    if (batch != null) {
                        _captureBatches.Add(batch.Node);
                    }
                }
                IPSxCore.ObservableCollectionEx2<IPSxCore.Node>.IsDelayed = true;
                IPSxCore.GlobalContext.Instance.IsExporting = false;
                ScanExecute(context as CyvaTixApi.ExecutionScanContext);
            }
            finally {
                // CompleteAdding runs even when the scan throws, so consumers of the ordered scan
                // tasks see that no more tasks will come.
                IPSxCore.GlobalContext.Instance.OrderedScanTasks.CompleteAdding();
            }
        }

        /// <summary>
        /// On failure, the exception is written to the console, the token source is cancelled if it
        /// is not already, and the exception is rethrown. The finally always undoes the scan state
        /// and posts OnFinishScanning to the UI thread without waiting.
        /// </summary>
        private void PostScanning(object context) {
            var ctx = context as CyvaTixApi.ExecutionContext;
            try {
                Execute(context as CyvaTixApi.ExecutionContext);
            }
            catch (System.Exception exception) {
                System.Console.WriteLine(exception);
                if (_tokenSource != null && !_tokenSource.IsCancellationRequested) {
                    _tokenSource.Cancel();
                }
                throw;
            }
            finally {
                IPSxCore.ObservableCollectionEx2<IPSxCore.Node>.IsDelayed = false;
                if (ctx != null) {
                    ctx.ScanContext.Stop();
                }
                IPSxCore.SystemVariables.IsMultiThreadFlow = false;
                Dispatcher.BeginInvoke(new System.Action(OnFinishScanning));
            }
        }

        /// <summary>
        /// Nodes that are DeviceLabel or Feedback and are added during scanning are dropped before
        /// the UI-thread hop. Other events are marshalled synchronously to the UI thread and then
        /// handled according to the event type and the scanning state.
        /// </summary>
        private void OnNodeEvent(object sender, IPSxCore.NodeEventArgs args) {
            var node = args.Node;
            if (node == null) {
                return;
            }
            if (args.Event == IPSxCore.NodeEvent.Added && IsScanning && (node.Type == IPSxCore.ItemType.DeviceLabel || node.Type == IPSxCore.ItemType.Feedback)) {
                return;
            }
            if (!Dispatcher.CheckAccess()) {
                Dispatcher.Invoke(new System.Action<object, IPSxCore.NodeEventArgs>(OnNodeEvent), sender, args);
                return;
            }
            if (args.Event == IPSxCore.NodeEvent.Added && IsScanning) {
                // isRefreshing is set only around the parent-collection notification.
                isRefreshing = true;
                node.NotifyParentCollectionChanged();
                isRefreshing = false;
                if (node.Type == IPSxCore.ItemType.Batch) {
                    // Batches are compared by reference, so each batch is recorded once in
                    // _captureBatches.
                    if (!_captureBatches.Any(n => node == n)) {
                        _captureBatches.Add(node);
                    }
                    CyvaTixApi.ManagedProjectServiceFacade.UpdateManagedProjectBatch(node);
                }
                Show(node, true, true);
                BringIntoView(node);
            }
            else if (args.Event == IPSxCore.NodeEvent.Created && !IsScanning) {
                if (_isClosing) {
                    return;
                }
                Goto(node, true);
            }
            else if (args.Event == IPSxCore.NodeEvent.DblClick && !IsScanning) {
                if (_isClosing) {
                    return;
                }
                Show(node, false, true, true, true);
            }
            else {
                // The remaining case is a selected DeviceLabel during scanning, which is shown and
                // scrolled into view. Every other event ends here.
                if (args.Event != IPSxCore.NodeEvent.Selected || !IsScanning || node.Type != IPSxCore.ItemType.DeviceLabel) {
                    return;
                }
                Show(node, true, true);
                BringIntoView(node);
            }
        }

        /// <summary>
        /// Scrolls both the tree and the list to the node's item.
        /// </summary>
        private void BringIntoView(IPSxCore.Node node) {
            Tree.BringIntoView(node.Item);
            List.BringIntoView(node.Item);
        }
    }
}
