/*
 * Drives scanning and rescanning for the main window: it picks one input source, runs scan and
 * post-scan flows on background threads, and then tidies up on the UI thread. Scan compiles the
 * project and reduces the enabled inputs to one. It may collect required batch fields, then starts
 * a "Scanning" thread over a hidden stealth batch and a "PostScanning" thread that writes into the
 * chosen output node. Execute runs one flow per input through Begin, Prepare, a RunOnce loop and
 * End. Errors are sent back to the dispatcher thread through Send. OnFinishScanning joins the scan
 * thread, updates managed batches, shows summaries and resets the shared fields that Scan set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using IPSx.Api;
using RenvaVel;
using IPSxCore;
using IPSxCore.Exceptions;
using IPSxDesigner;
using DraneTia;
using CyvaTixApi;
using System.Windows.Controls.Ribbon;
using WPFLocalizeExtension.Engine;
using ExecutionContext = CyvaTixApi.ExecutionContext;
using Image = IPSxCore.Image;
using ImageContract = IPSxCore.Image;

namespace IPSxRibbon;

public partial class MainWindow : RibbonWindow, IProgressListener, IApplication, IEventListener, INotifyPropertyChanged, IHierarchicalDataClipBoardHost, IException
{
    /// <summary>
    /// Executes the specified context.
    /// </summary>
    /// <param name="context">The context.</param>
    private void Execute(ExecutionContext context)
    {
        if (!SystemVariables.IsMultiThreadFlow)
        {
            // In single-thread mode the tree is saved before the flow runs as well as after. In
            // multi-thread mode only the save after the input loop happens.
            Storage.Save(root, Project.Current.Cache);
        }

        // Each run starts with a fresh shared summary. FastLink gets the BOFICP parameter value,
        // which is null when the parameter is missing.
        GlobalContext.SharedSummary = new Summary();
        FastLink.Initialize(Project.Current.Parameters.GetParameter("BOFICP")?.Value);
        if (GlobalContext.Instance.IsScanning)
        {
            // The FastLink print code is mapped into the endorser text only while scanning.
            // OnFinishScanning clears both again.
            GlobalContext.Instance.SetEndorserText(FastLink.PrintCode);//FNS:98795 -Fastlink Code Mapping to endorser field
        }

        foreach (var input in context.Inputs)
        {
            var flow = context.Flow;

            // Automatic document creation is switched off only while Begin runs, and the finally
            // block restores the saved value. Begin therefore never creates documents on its own.
            var autoCreateDocuments = GlobalContext.AutoCreateDocument;
            GlobalContext.AutoCreateDocument = false;
            var started = false;
            isRescanning = context.IsRescanning;
            var isInput = false;
            var isAborted = false;
            var isFreeing = context.IsFreeing;

            try
            {
                started = flow.Begin(context.Output);

                if (started)
                {
                    // Batch variables collected before scanning (see GetRequiredBatchFields) are
                    // copied into the flow's variables and overwrite keys of the same name.
                    if (GlobalContext.Instance.BatchVariables?.Count > 0)
                    {
                        foreach (var kvp in GlobalContext.Instance.BatchVariables)
                        {
                            flow.GlobalContext.Variables[kvp.Key] = kvp.Value;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Cancelling the shared token stops the ordered scan tasks that were created with
                // it in Scan. The check avoids cancelling twice.
                hasError = true;
                if (_tokenSource != null && !_tokenSource.IsCancellationRequested)
                {
                    _tokenSource.Cancel();
                }
                // The wrapped error is thrown inside a synchronous Invoke at Send priority, so it
                // is raised on the dispatcher thread before this worker carries on.
                base.Dispatcher.Invoke(DispatcherPriority.Send, (DispatcherOperationCallback)delegate
                {
                    throw new Exception(Babl.GetString("ErrInitializing") + ((Settings)flow).Name, ex);
                }, null);
            }
            finally
            {
                GlobalContext.AutoCreateDocument = autoCreateDocuments;
            }

            // A flow that did not start is freed and Execute returns. That skips the remaining
            // inputs and the closing Storage.Save.
            if (!started)
            {
                if (isFreeing)
                {
                    Free(flow);

                    return;
                }

                FreeContext(flow);

                return;
            }

            try
            {
                // When Prepare refuses the input, Execute returns at once. End, WriteCounters and
                // the freeing calls below are not reached.
                if (!flow.Prepare(input, context.Output, context.InsertPoint, context.IsRescanning, context.IsAttaching, context.Operation))
                {
                    return;
                }

                flow.Context.Global.ResetExportFlag = GlobalContext.Instance.ResetExportFlag;

                flow.Context.Global.ResetFeatureUsage();

                if (GlobalContext.Instance.IsExporting)
                {
                    Reporting.LogData(new ExportData((input.Type == ItemType.Batch) ? ActivityId.ExportBatches : ActivityId.ExportDocuments, input));
                }

                // The batch and document counters are loaded into the flow's variable collection
                // by reference before the flow runs. WriteCounters persists them after End.
                var variableCollection = flow.Context.Global.Variables;
                Project.Current.GetCounters(ItemType.Batch, ref variableCollection);
                Project.Current.GetCounters(ItemType.Document, ref variableCollection);
                Project.Current.ReadSettingsCounter();

                DisableStopScan = false;

                flow.GlobalContext.Arrangement = Arrangement.Auto;

                // The input-type checks run one after another, so each matching type overwrites
                // the arrangement and size limits. A file input keeps isInput false, which means
                // it stops running once a stop is requested.
                if (Project.Current.InputType.Settings is InputFileSettings inputFileSettings)
                {
                    flow.GlobalContext.Arrangement = inputFileSettings.Arrangement;
                    flow.GlobalContext.MinSize = inputFileSettings.MinSize;
                    flow.GlobalContext.MaxSize = inputFileSettings.MaxSize;
                    // Sides follows the duplex setting alone. The scan types below also let
                    // ForceSimplex clear Duplex: with Duplex on and ForceSimplex on, Sides is 2
                    // but Duplex is false.
                    flow.GlobalContext.Sides = ((!inputFileSettings.IsDuplex) ? 1 : 2);
                    flow.GlobalContext.Duplex = inputFileSettings.IsDuplex;
                    inputFileSettings.Bitonal = Project.Current.BitonalInputFile;
                }

                if (Project.Current.InputType.Settings is InputScanSettings inputScanSettings)
                {
                    isInput = flow.IsInputScan;
                    flow.GlobalContext.Arrangement = inputScanSettings.Arrangement;
                    flow.GlobalContext.MinSize = inputScanSettings.MinSize;
                    flow.GlobalContext.MaxSize = inputScanSettings.MaxSize;
                    flow.GlobalContext.Sides = (inputScanSettings.Duplex ? 2 : 1);
                    flow.GlobalContext.Duplex = !inputScanSettings.ForceSimplex && inputScanSettings.Duplex;
                    GlobalContext.Instance.Duplex = flow.GlobalContext.Duplex;
                    // Stop-scan is disabled only when the scanner code starts with one of two
                    // prefixes, ignoring case, and the input is the plain "InputScan" entry.
                    DisableStopScan = (inputScanSettings.ScannerCode.StartsWith("Canon", StringComparison.InvariantCultureIgnoreCase) || inputScanSettings.ScannerCode.StartsWith("InoTec", StringComparison.InvariantCultureIgnoreCase)) && inputScanSettings.Name.Equals("InputScan");

                    GlobalContext.Instance.SetSystemVariables(inputScanSettings);
                }

                if (Project.Current.InputType.Settings is InputScan32Settings inputScan32Settings)
                {
                    isInput = flow.IsInputScan;
                    flow.GlobalContext.Arrangement = inputScan32Settings.Arrangement;
                    flow.GlobalContext.MinSize = inputScan32Settings.MinSize;
                    flow.GlobalContext.MaxSize = inputScan32Settings.MaxSize;
                    flow.GlobalContext.Sides = (inputScan32Settings.Duplex ? 2 : 1);
                    flow.GlobalContext.Duplex = !inputScan32Settings.ForceSimplex && inputScan32Settings.Duplex;
                    GlobalContext.Instance.Duplex = flow.GlobalContext.Duplex;
                    DisableStopScan = (inputScan32Settings.ScannerCode.StartsWith("Canon", StringComparison.InvariantCultureIgnoreCase) || inputScan32Settings.ScannerCode.StartsWith("InoTec", StringComparison.InvariantCultureIgnoreCase)) && inputScan32Settings.Name.Equals("InputScan32");

                    GlobalContext.Instance.SetSystemVariables(inputScan32Settings);
                }

                // Each pass runs the flow once, and the loop ends when the flow reports it is no
                // longer scanning. While rescanning, the progress shows the document file name and
                // a one-based page number.
                do
                {
                    if (isRescanning)
                    {
                        Progress.SetPageIndex(Path.GetFileName(flow.GetDocumentPath()), flow.GetPage() + 1);
                    }

                    // In single-thread mode a stop request aborts the flow exactly once. isAborted
                    // keeps Abort from being called again on later passes.
                    if (isStopping && !isAborted && !SystemVariables.IsMultiThreadFlow)
                    {
                        flow.Abort();
                        isAborted = true;
                    }

                    // RunOnce keeps going in multi-thread mode, when no stop is requested, or for
                    // scan inputs. A scanner input is therefore drained even after a stop.
                    if ((SystemVariables.IsMultiThreadFlow || !isStopping) || isInput)
                    {
                        flow.RunOnce();
                    }

                    if (!GlobalContext.Instance.IsExporting)
                    {
                        flow.GlobalContext.Page?.InvalidateThumbnail();
                    }

                    if (IsProcessing)
                    {
                        // The conditions are checked again on the UI thread because a stop or
                        // abort may have happened since the outer check. The progress window opens
                        // only while the mouse is over the window and the window is not already
                        // shown.
                        base.Dispatcher.Invoke(delegate
                        {
                            if (IsProcessing && !isStopping && !isAborted && IsMouseOver && !IdrsProgressWindow.Instance.IsVisible)
                            {
                                IdrsProgressWindow.Instance.Show();
                            }
                        });
                    }
                }
                while (flow.IsScanning);
            }
            catch (Exception exx)
            {
                if (_tokenSource != null && !_tokenSource.IsCancellationRequested)
                {
                    _tokenSource.Cancel();
                }

                // User and scanner exceptions reach the UI as they are. Any other exception is
                // wrapped with a localized "ErrRunning" prefix and the flow name.
                if (exx is UserException || exx is ScannerException)
                {
                    Send(base.Dispatcher, exx);
                }
                else
                {
                    Send(base.Dispatcher, new Exception(Babl.GetString("ErrRunning") + ((Settings)flow).Name, exx));
                }
            }

            // End is skipped after a plain user stop. It still runs when an error occurred, with
            // EndInError telling the flow why. EndInError is cleared afterwards even if End
            // throws.
            if (!isStopping || hasError)
            {
                try
                {
                    GlobalContext.Instance.EndInError = hasError;
                    flow.End();
                }
                catch (Exception exxx)
                {
                    if (_tokenSource != null && !_tokenSource.IsCancellationRequested)
                    {
                        _tokenSource.Cancel();
                    }
                    Send(Application.Current.Dispatcher, new Exception(Babl.GetString("ErrEnding") + ((Settings)flow).Name, exxx));
                }
                finally
                {
                    GlobalContext.Instance.EndInError = false;
                }
            }

            // Counters are written for every input that got this far, whether or not End ran.
            Project.Current.WriteCounters();

            if (isFreeing)
            {
                Free(flow);

                continue;
            }

            FreeContext(flow);
        }

        Storage.Save(root, Project.Current.Cache);
    }

    /// <summary>
    /// Reports a worker-thread error. It marks the run as failed, so Execute still calls End during
    /// a stop. It then logs the error and breaks into an attached debugger. BeginInvoke queues the
    /// throw on the given dispatcher without waiting, so the calling thread continues and releases
    /// the item lock.
    /// </summary>
    private void Send(Dispatcher dispatcher, Exception ex)
    {
        hasError = true;
        Log.TraceException(ex);

        if (Debugger.IsAttached)
        {
            Debugger.Break();
        }

        dispatcher.BeginInvoke(DispatcherPriority.Send, (DispatcherOperationCallback)delegate { throw ex; }, null);
        Next.ItemHelper.Locked = false;
    }

    /// <summary>
    /// Called when [finish scanning].
    /// </summary>
    private void OnFinishScanning()
    {
        // Reads _flow and _scanFlow, which Scan set. Those fields are nulled further down, so this
        // method can run only once for each Scan.
        _flow.GlobalContext?.GenerateReport(Project.Current.Path + "\\scanning.html");

        GlobalContext.Instance.Variables.Add(_flow.GlobalContext?.Variables);

        // Removes per-image entries that start with "Image." and end with ".Image". The length
        // test needs at least 12 characters, so "Image.Image" (11) is kept and "Image.1.Image"
        // (13) is removed. ToList takes a snapshot so the keys can be removed while looping.
        foreach (var varName in GlobalContext.Instance.Variables.Keys.Where(x => x.StartsWith("Image.") && x.EndsWith(".Image") && x.Length > 11).ToList())
        {
            GlobalContext.Instance.Variables.Remove(varName);
        }

        Tree.Update();
        List.Update(initializeDataTable: false);

        Field.IsIgnoringValidation = false;
        FieldsetUI.IsInputDisabled = false;

        if (doPause)
        {
            countDownControl.OnFinishScanning();
        }

        // Waits for the scanning thread to finish before the counts, summaries and flows it uses
        // are read or freed.
        scanThread?.Join();
        Speedo.Stop();
        scanThread = null;
        postScanThread = null;

        // A batch whose current activity is capture is marked Completed with its external file
        // count. If the next activity is manual and authorized, it is also moved to
        // WaitingForProcess.
        foreach (var captureBatch in _captureBatches)
        {
            ManagedBatch mb = GetManagedBatch(captureBatch);
            if (mb != null)
            {
                var prevActivity = mb.CurrentActivity;
                var nextActivity = mb.NextActivity;
                
                if (prevActivity.IsCapture)
                {
                    mb.ImageCount = captureBatch.CountExternalFiles();
                    ManagedProjectServiceFacade.UpdateManagedBatch(mb, ActivityStatus.Completed, ProjectManager.CurrentUser.Id, Babl.GetString("Finish"), false);
                    if (nextActivity != null && nextActivity.IsManual && nextActivity.IsAuthorized)
                    {
                        ManagedProjectServiceFacade.UpdateManagedBatch(
                            mb, 
                            ActivityStatus.WaitingForProcess, 
                            ProjectManager.CurrentUser.Id, 
                            "",
                            true);
                    }
                }
            }
        }
        _captureBatches.Clear();
        CommandManager.InvalidateRequerySuggested();

        // Scanned pages come from the post-scan flow's summary. The skipped-image warning uses the
        // scanning flow's summary.
        if (_flow.Summary is { } summary)
        {
            UserSettings.Current.AddScannedPages(summary.ScannedPages);
            Analytics.TrackOperations(Project.Current, summary.ScannedPages);

            if (_scanFlow.Summary.Skipped > 0)
            {
                var caption = string.Format(Babl.GetString("SkippedImages"), _scanFlow.Summary.Skipped);
                CMessageBox.Show(this, caption, Babl.GetString("Warning"), eMessageBoxButton.OK, eMessageBoxImage.Warning);
            }
        }

        var project = Project.Current;
        bool exportStarted = false;
        if (project != null)
        {
            // When auto-learning is on, its wizard replaces the scan summary dialog. The flag is
            // switched off afterwards and exportStarted stays false. Otherwise an automatic export
            // can start only if at least one page was counted.
            if (project.AutoLearning)
            {
                var wizard = new WizardControl(new AutoLearningContext(_flow.Summary, root));
                if (wizard.HasPages)
                {
                    wizard.ShowDialog(800, 660);
                }

                project.AutoLearning = false;
            }
            else if (_flow.Summary is { })
            {
                exportStarted = _flow.Summary.PageCount > 0;
                if (project.ShowScanSummary && !_silentScan)
                {
                    SummaryControl.ShowDialog(_flow.Summary, this);
                }
            }

            Reporting.LogData(new InputSummaryData(_flow.Summary));

            project.ClearFlows();
        }

        IsScanning = false;
        _silentScan = false;
        btnDesigner.IsEnabled = true;
        if (_flow.GlobalContext != null)
        {
            _flow.GlobalContext.IsCancelling = false;
        }

        // The flows are released here, after the summaries above have been read. Nulling _flow and
        // _scanFlow marks the window as idle for the next Scan.
        processingFlow = null;
        _scanFlow.Free();
        _scanFlow = null;
        _flow = null;

        if (Node.StealthMaster.HasChildren())
        {
            Node.StealthMaster.CleanUpChildren();
        }

        UpdateInputs();

        // ExportAll runs only when pages were scanned, auto-learning was off and the project has
        // AutoProcess set.
        if (exportStarted && Project.Current != null && Project.Current.AutoProcess)
        {
            ExportAll();
        }

        SendEvent(ScriptEvent.FinishScanning);
        Reporting.LogData(new EventData(ScriptEvent.FinishScanning));

        // Shows the selected item again unless fields-panel refresh mode is on; in that mode only
        // the details are updated.
        if (!SystemVariables.FieldsPanelRefresh)
        {
            Show(SelectedItem, true);
        }
        else
        {
            UpdateDetails();
        }

        Fields0?.Refresh();
        Fields1?.Refresh();
        Fields2?.Refresh();

        if (Project.Current.AutoSelectInvalid)
        {
            FocusFirstInvalidNode(SelectedItem);
        }

        CommandManager.InvalidateRequerySuggested();

        FastLink.PrintCode = string.Empty;
        GlobalContext.Instance.SetEndorserText(string.Empty);//FNS:98795 -Fastlink Code Mapping to endorser field

        CleanTemporaryScanFolder();
        // Polling of the scanner buttons starts again only for inputs that implement
        // IInputScanSettings.
        if (Project.Current.InputType.Settings is IInputScanSettings settings)
        {
            settings.StartPollingScanButtons();
        }
    }

    /// <summary>
    /// Reuses the countdown dialog while it is still loaded and creates a new one otherwise. Before
    /// showing it, the dialog is bound to the current scan settings and to Scan as its callback.
    /// </summary>
    private void ShowCountDownWindow()
    {
        if (countDownControl == null || !countDownControl.IsLoaded)
        {
            countDownControl = CountDownControl.InitDialog("");
        }

        countDownControl.Init(scanSettings, Scan);
        Dispatcher.Invoke(DispatcherPriority.Normal, new Action(CountDownControl.Show));
    }

    /// <summary>
    /// Returns true only when a project is loaded and generating its data flow, optionally from the
    /// given files, reports no errors. In every failure case the user sees a message.
    /// </summary>
    private bool Compile(string[] files = null)
    {
        Project project = Project.Current;
        if (project == null)
        {
            System.Windows.MessageBox.Show(Babl.GetString("LoadProject"));
            return false;
        }

        project.GenerateDataFlow(files);

        if (!Enumerable.Any(project.Errors))
        {
            return true;
        }

        SummaryControl.ShowErrors(project, this, null, null);

        return false;
    }

    /// <summary>
    /// Scans this instance.
    /// </summary>
    private void Scan()
    {
        Scan(false, false);
    }

    /// <summary>
    /// Scans the specified silent.
    /// </summary>
    /// <param name="silent">if set to <c>true</c> [silent].</param>
    private void Scan(bool silent)
    {
        Scan(false, silent);
    }

    /// <summary>
    /// Scans the specified is attaching.
    /// </summary>
    /// <param name="isAttaching">if set to <c>true</c> [is attaching].</param>
    /// <param name="silent">if set to <c>true</c> [silent].</param>
    /// <param name="files">if not set to <c>null</c> it generates a flow with the files</param>
    private void Scan(bool isAttaching, bool silent, string[] files = null)
    {
        // Every scan started here runs in multi-thread mode, which changes how Execute handles
        // stopping, aborting and saving.
        SystemVariables.ShowLogsForced = false;
        SystemVariables.IsMultiThreadFlow = true;
        if (!Compile(files))
        {
            return;
        }

        SetState(MainWindowState.Navigator);

        btnDesigner.IsEnabled = false;
        expOperations.Visibility = Visibility.Collapsed;
        expProperties.Visibility = Visibility.Collapsed;

        Project project = Project.Current;
        if (project == null)
        {
            System.Windows.MessageBox.Show(Babl.GetString("LoadProject"));
            return;
        }

        GlobalContext.Instance.ResetSummary();
        _flow = project.PostScanning.First();
        _scanFlow = project.ScanningFlow;

        ScanFlow scanning = project.ScanningFlow;
        
        Settings settings = null;
        Settings settingsFinal = null;

        // Picks the input source. settings holds the first Input entry even if it is disabled.
        // settingsFinal holds the first enabled one, and every later enabled entry is disabled, so
        // at most one input stays enabled. Connector entries are looked at only when there is no
        // Input entry at all.
        if (scanning != null)
        {
            foreach (Settings item2 in scanning.EnumerateAllInCategory("Input"))
            {
                if (settings == null)
                {
                    settings = item2;
                }

                if (item2.IsDisabled)
                {
                    continue;
                }

                if (settingsFinal == null)
                {
                    settingsFinal = item2;
                }
                else
                {
                    item2.IsDisabled = true;
                }
            }

            if (settings == null)
            {
                foreach (Settings item3 in scanning.EnumerateAllInCategory("Connector"))
                {
                    if (settings == null)
                    {
                        settings = item3;
                    }

                    if (item3.IsDisabled)
                    {
                        continue;
                    }

                    if (settingsFinal == null)
                    {
                        settingsFinal = item3;
                    }
                    else
                    {
                        item3.IsDisabled = true;
                    }
                }
            }
        }

        if (settings == null)
        {
            CMessageBox.Show(Babl.GetString("NoInputError"), "", eMessageBoxButton.OK, eMessageBoxImage.Hand, eMessageBoxResult.OK);

            return;
        }

        // When no entry is enabled, the user is asked whether to enable the first one. The choice
        // is saved to an encrypted ".scan" file beside the definition, keeping only enabled
        // entries, and then reloaded.
        if (settingsFinal == null)
        {
            if (System.Windows.MessageBox.Show(string.Format(Babl.GetString("NoInputMessage"), settings.Name), Babl.GetString("ScanningSimple"), System.Windows.MessageBoxButton.YesNo) != System.Windows.MessageBoxResult.Yes)
            {
                return;
            }

            settings.IsDisabled = false;
            settingsFinal = settings;

            try
            {
                var fn = Path.ChangeExtension(scanning.DefinitionPath, ".scan");
                scanning.SaveSettings(fn, encrypt: true, saveOnlyEnabled: true);
                if (!File.Exists(fn))
                {
                    return;
                }

                // Loading the settings replaces the objects, so the chosen entry is looked up
                // again by its Guid.
                var selected = settingsFinal.Guid;
                scanning.LoadSettings(fn);
                settingsFinal = scanning.Find(selected);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.ToString());
                return;
            }
        }

        var jpegQuality = project.JpegQuality;
        Image.SetDefaultJpegQuality(jpegQuality);
        settingsFinal.SetOption("jpegQuality", jpegQuality.ToString());
        // The project's JPEG quality becomes the image default and is also passed to the input.
        // The duplex option is copied from the project input type.
        settingsFinal.SetOption("duplex", Project.Current.InputType.Settings.GetOption("duplex"));

        var fileName = "";
        doPause = false;
        if (settingsFinal is InputScanSettings)
        {
            scanSettings = settingsFinal as InputScanSettings;
            Scanner scanner = scanSettings.Scanner;
            if (scanner != null)
            {
                fileName = scanner.Name;
                Reporting.LogData(new InputData(settingsFinal));
            }

            scanSettings.SendOptionsToScanner();
            // The countdown pause is used only when the scan settings allow pausing and the
            // scanning side does not use the feeder.
            doPause = scanSettings.PauseEnabled;
            doPause &= !ScanningSideHelper.FeederEnabled(scanSettings.ScanningSide);
        }

        if (settingsFinal is InputFileSettings inputFileSettings)
        {
            fileName = "Files";
            Reporting.LogData(new InputData(inputFileSettings));
            // Interactive or invalid file inputs open the settings editor. The scan stops if the
            // user cancels the editor or the edited settings still fail validation.
            if (inputFileSettings.IsInteractive || !inputFileSettings.Validate(true))
            {
                if (!EditSettings(settingsFinal))
                {
                    return;
                }

                if (!inputFileSettings.Validate())
                {
                    return;
                }
            }
        }

        SystemVariables.ScannerName = fileName;

        if (doPause)
        {
            ShowCountDownWindow();
            countDownControl.StartScanning();
        }

        Field.IsIgnoringValidation = false;
        FieldsetUI.IsInputDisabled = true;

        hasError = false;
        IsScanning = true;
        isStopping = false;

        // If we are scanning a new batch we may need to collect data
        if (!GetRequiredBatchFields())
        {
            OnFinishScanning();
            return;
        }

        AbortEvent.Reset();
        Speedo.Start();
        Node output = null;
        
        // A selected folder that is not deleted becomes the output only when the scan flow has no
        // Sorting step. A checked-in folder gets a new batch document instead, and that overrides
        // the folder. With neither, the selected item is used.
        if (SelectedFolder is { Node: { IsDeleted: false } node })
        {
            if (_scanFlow.FindByCategory("Sorting") == null)
            {
                output = node;
            }

            if (node.IsCheckedIn)
            {
                output = root.Add(Folder.Create(root, ItemType.Batch, isDocument: true));
                Goto(output, true);
            }
        }

        output ??= SelectedItem;
        
        project.Dispatcher = base.Dispatcher;
        if (project.ShowLogs)
        {
            SummaryControl.ShowLogs(project, this, null, null);
        }

        GlobalContext.TemporaryStorage = false;
        if (!SystemVariables.FieldsPanelRefresh)
        {
            UpdateRightPanel(null);
        }
        var stealthContext = Node.NewScanningContext();
        _tokenSource?.Dispose();
        _tokenSource = new CancellationTokenSource();
        // Scan tasks run on SystemVariables.Threads workers and share the new token, which Execute
        // cancels on any error.
        GlobalContext.Instance.OrderedScanTasks = new OrderedTasks<ImageContract>(SystemVariables.Threads, _tokenSource.Token);
        GlobalContext.StartTime = DateTime.UtcNow;
        scanThread = new Thread(Scanning)
        {
            Name = "Scanning",
            Priority = ThreadPriority.AboveNormal
        };
        
        // The scan thread writes into a hidden Stealth batch holding one document, which is added
        // under the stealth master. OnFinishScanning removes these children. Both threads are STA.
        var stealthMaster = new Batch("Stealth", true);
        stealthMaster.Node.Add(new Document("Stealth", true), singleMode: false);
        
        Node.StealthMaster.Add(stealthMaster);

        scanThread.SetApartmentState(ApartmentState.STA);
        // The stealth document is passed as both output and insert point, so the scan flow never
        // touches the visible tree. The post-scan thread gets the real output and the stealth
        // context.
        scanThread.Start(new ExecutionScanContext(scanning, null, Node.StealthMaster.Children[0].Children[0], Node.StealthMaster.Children[0].Children[0], isRescanning: false, isFreeing: false, isAttaching, CurrentScanMode.Mode, uint.MaxValue));
        
        postScanThread = new Thread(PostScanning)
        {
            Name = "PostScanning",
            Priority = ThreadPriority.AboveNormal
        };
        var postScanning = project.PostScanning.First();
        postScanThread.SetApartmentState(ApartmentState.STA);
        postScanThread.Start(new ExecutionContext(postScanning, null, output, SelectedItem, false, false, isAttaching, CurrentScanMode.Mode, uint.MaxValue, stealthContext));
    }

    /// <summary>
    /// Returns false only when the user cancels the dialog. It returns true when the batch type has
    /// no descriptor, when no field is required before scanning, or when the selected item already
    /// has children.
    /// </summary>
    private bool GetRequiredBatchFields()
    {
        var indexingType = TypesContext.DefaultBatchType;
        // A "Batch.Type" variable chooses the indexing type by name, ignoring case; otherwise the
        // default batch type is used.
        if (GlobalContext.Instance.Variables?.TryGetValue("Batch.Type", out object value) == true)
        {
            indexingType = TypesContext.BatchTypes.LocalFind(value.ToString(), StringComparison.InvariantCultureIgnoreCase);
        }
        var bDescriptor = Project.Current.Batches?.FirstOrDefault(b => b.IndexingType == indexingType);
        if (bDescriptor == null)
        {
            return true;
        }

        var count = bDescriptor.Fields.Count(f => f.IsRequiredBeforeScan);
        if (count == 0)
        {
            return true;
        }

        if (SelectedItem != null && SelectedItem.HasChildren())
        {
            return true;
        }

        GlobalContext.Instance.IsPreScanning = true;
        var batch = new Batch(SelectedItem?.Name);
        batch.IndexingType = indexingType;
        var disabled = FieldsetUI.IsInputDisabled;
        FieldsetUI.IsInputDisabled = false;
        var fieldset = new FieldsetUI(null) { Node = batch.Node };
        // The dialog allows about 100 pixels per required field: 3 fields give 300. A single field
        // would give 100, so MinHeight raises it to 200.
        var dialog = new ContentDialog(
            fieldset,
            Babl.GetString("Fields"),
            ScrollBarVisibility.Auto,
            ScrollBarVisibility.Auto,
            true,
            true,
            true)
        {
            Width = 400,
            Height = count * 100,
            MinHeight = 200
        };
        var result = dialog.ShowDialog();

        // The values are written to the batch variables whether the dialog was accepted or not.
        // Execute copies them into each flow. A null dialog result counts as accepted.
        GlobalContext.Instance.IsPreScanning = false;
        FieldsetUI.IsInputDisabled = disabled;
        GlobalContext.Instance.SetBatchVariables(batch.Kind);

        return result ?? true;
    }

    /// <summary>
    /// Sets the scan mode and scans, or enables the selected input source.
    /// </summary>
    private void OnSetSource(object sender, ExecutedRoutedEventArgs e)
    {
        // A ScanMode parameter applies only to this one scan, and the mode goes back to Append
        // straight after. Any other Settings parameter makes that input the only enabled one,
        // matched by reference.
        if (e.Parameter is ScanMode param)
        {
            CurrentScanMode = param;
            Scan();
            CurrentScanMode = ScanMode.Append;
            return;
        }


        // Sets the parameter as enable and other sources as disabled.
        if (!(e.Parameter is Settings settings))
        {
            return;
        }

        foreach (var input in Inputs)
        {
            input.IsEnabled = ReferenceEquals(input, settings);
        }
    }

    /// <summary>
    /// Called when [scan].
    /// </summary>
    private void OnScan(object sender, ExecutedRoutedEventArgs e)
    {
        Scan(false);
    }

    private void Scan(ScanOperation scanMode)
    {
        // Looks up the first known ScanMode with the given operation. If none matches,
        // CurrentScanMode becomes null.
        CurrentScanMode = ScanMode.All.FirstOrDefault(m => m.Mode == scanMode);
        Scan();
    }

    /// <summary>
    /// Called when [insert after].
    /// </summary>
    private void OnInsertAfter(object sender, ExecutedRoutedEventArgs e)
    {
        Scan(ScanOperation.InsertAfter);
    }

    private void OnInsertBefore(object sender, ExecutedRoutedEventArgs e)
    {
        Scan(ScanOperation.InsertBefore);
    }

    private void OnAttachCmd_Executed(object sender, ExecutedRoutedEventArgs e)
    {
        Scan(true, false);
    }

    /// <summary>
    /// Rescan does not change the multi-thread flag and does not choose an input. It records a
    /// start time so that DeleteNewerFiles and RevertFiles can tell which files the rescan wrote.
    /// </summary>
    private void Rescan(string file)
    {
        SystemVariables.ShowLogsForced = false;
        if (string.IsNullOrWhiteSpace(file))
        {
            return;
        }

        if (!Compile())
        {
            return;
        }

        SetState(MainWindowState.Navigator);

        _startRescan = DateTime.UtcNow;
        IsScanning = true;
        Process(file, true);
    }

    /// <summary>
    /// Works through the tree with children first. For each item it deletes the file and its backup
    /// (the path with "bak" appended, e.g. "p.tif" to "p.tifbak") when they were written at or
    /// after the rescan start. A missing file reports a 1601 write time and is therefore kept.
    /// </summary>
    private void DeleteNewerFiles(Node node)
    {
        if (node.HasChildren())
        {
            foreach (Node child in node.Children)
            {
                DeleteNewerFiles(child);
            }
        }

        try
        {
            var pathOnDisk = node.Item.PathOnDisk;
            if (string.IsNullOrEmpty(pathOnDisk))
            {
                return;
            }

            if (File.GetLastWriteTimeUtc(pathOnDisk) >= _startRescan)
            {
                FileIO.TryDelete(pathOnDisk);
            }

            pathOnDisk += "bak";

            if (File.GetLastWriteTimeUtc(pathOnDisk) >= _startRescan)
            {
                FileIO.TryDelete(pathOnDisk);
            }
        }
        catch (Exception ex)
        {
            Log.TraceException(ex);
        }
    }

    /// <summary>
    /// Works through the tree with children first. When an item's file is missing but its "bak"
    /// backup exists, the backup is moved back into place. Errors are logged and never stop the
    /// walk.
    /// </summary>
    private void RevertFiles(Node node)
    {
        if (node.HasChildren())
        {
            foreach (Node child in node.Children)
            {
                RevertFiles(child);
            }
        }

        try
        {
            var pathOnDisk = node.Item.PathOnDisk;
            if (String.IsNullOrEmpty(pathOnDisk))
            {
                return;
            }

            if (File.Exists(pathOnDisk))
            {
                return;
            }

            var file = pathOnDisk + "bak";

            if (File.Exists(file))
            {
                File.Move(file, pathOnDisk);
            }
        }
        catch (Exception ex)
        {
            Log.TraceException(ex);
        }
    }

}
