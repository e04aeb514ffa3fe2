/*
 * Runs export, discard, rescan and data-flow processing for the main window's batch tree. Export
 * and Discard sort the selected nodes into distinct batches and check each against its managed
 * workflow state, asking the user for confirmation where needed. Exportable batches go through
 * PrivateExport, which builds the export flow, and then through Process, which sets up the input
 * plugin, marks batches as processing and starts the STA thread that runs Processing. Processing
 * either hard-deletes nodes or executes the flow, and always queues OnFinishProcessing on the
 * dispatcher. OnFinishProcessing can start a second, final export pass, then sets each managed
 * batch's status, deletes exported batches and resets the shared fields (_final, _nodes,
 * processingFlow, hasError, isStopping, nodesToProcess, emptyBatches).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Input;
using IPSx.Api;
using RenvaVel;
using IPSxCore;
using IPSxDesigner;
using DraneTia;
using CyvaTixApi;
using System.Windows.Controls.Ribbon;
using WPFLocalizeExtension.Engine;
using ExecutionContext = CyvaTixApi.ExecutionContext;
using FieldsetUI = IPSxDesigner.FieldsetUI;
using MessageBox = System.Windows.MessageBox;
using PluginManager = IPSxCore.PluginManager;
using ProjectManager = CyvaTixApi.ProjectManager;
using Settings = IPSxCore.Settings;

namespace IPSxRibbon
{
    public partial class MainWindow : RibbonWindow, IProgressListener, IApplication, IEventListener,
        INotifyPropertyChanged, IHierarchicalDataClipBoardHost, IException
    {
        /// <summary>
        /// Rebuilds the tree from the project cache. Files newer than the cache are removed first,
        /// while root still has its children. A missing file during loading or RevertFiles is only
        /// logged, so root can be left partly loaded or empty.
        /// </summary>
        private void Revert()
        {
            DeleteNewerFiles(root);
            root.ClearChildren();

            try
            {
                // RevertFiles runs only if the load completes without throwing.
                Storage.Load(root, Project.Current.Cache, false);
                RevertFiles(root);
            }
            catch (FileNotFoundException f)
            {
                Log.TraceException(f, Babl.GetString("Reverting"));
            }
        }

        /// <summary>
        ///     Export selected items (batch, folder or page)
        /// </summary>
        private void Export(List<Node> nodes, DataFlow flow)
        {
            // The nodes are passed on so Process works on them rather than on the current
            // selection. The null stream makes Process choose "All", because this is not a rescan.
            GlobalContext.TemporaryStorage = true;
            Process(flow, false, null, nodes);

        }


        /// <summary>
        /// Exports in up to two passes. When this is not the final call and any output type has an
        /// enabled "Delete" operation, _final is false, so the flow is generated as non-final.
        /// OnFinishProcessing later sees !_final and calls back here with final = true. Example:
        /// one output type with an enabled Delete gives a first pass with _final false, then a
        /// second pass with _final true.
        /// </summary>
        private void PrivateExport(List<Node> nodes, bool final = false)
        {
            _final = true;

            if (!final &&
                Project.Current.OutputTypes.Any(t => t.Operations.Any(o => o.Name == "Delete" && o.IsEnabled)))
            {
                _final = false;
            }

            // Kept so OnFinishProcessing can run the final pass on the same nodes.
            _nodes = nodes;

            // The flow is generated relative to the folder that holds the project file.
            var path = Path.GetDirectoryName(Project.Current.FilePath);
            var project = Project.Current;
            if (project == null)
            {
                return;
            }

            if (project.OutputTypes.Count <= 0)
                return;

            // Generation fills project.Errors and project.Exportation, which are both checked
            // below.
            project.GenerateDataFlowForExportation(path, _final);

            if (project.Errors.Count > 0)
            {
                SummaryControl.ShowErrors(project, this);
                return;
            }

            var flows = project.Exportation.ToList();
            // Processing needs exactly one export flow; zero or several flows end the export
            // without a message.
            if (flows.Count != 1)
            {
                return;
            }

            if (project.ShowLogs)
            {
                SummaryControl.ShowLogs(project, this);
            }

            Export(nodes, flows.First());
        }


        private void OnExportAll(object o, ExecutedRoutedEventArgs e)
        {
            ExportAll();
        }


        /// <summary>
        ///     Export all items in the root item path
        /// </summary>
        private void ExportAll()
        {
            // Only the root's direct children are passed; Export resolves each one to its batch.
            Export(ItemPath.Root.Children);
        }

        /// <summary>
        ///     Export items selected
        /// </summary>
        /// <param name="nodes">Nodes</param>
        private void Export(IEnumerable<Node> nodes)
        {
            // The summary and emptyBatches are reset so that ShowBatchErrors, called after
            // processing, reports only this run.
            GlobalContext.Instance.ResetSummary();
            var weCanExport = new List<Node>();
            var weCanNotExport = new List<Node>();
            emptyBatches.Clear();
            DeleteSettings.First = true;
            // Sorts each batch into one of two lists: weCanExport (export now) or weCanNotExport
            // (check in through DoCheckIn). Empty batches go to emptyBatches, and batches without
            // a managed batch are skipped. A batch that passes the activity checks but can neither
            // export nor submit is dropped without a message.
            foreach (var item in nodes)
            {
                var batch = item.GetBatch();
                if (batch == null)
                {
                    continue;
                }
                var batchNode = batch.Node;

                if (!batchNode.HasPages())
                {
                    emptyBatches.Add(batchNode);
                    continue;
                }

                // Several selected pages or folders of one batch resolve to the same batch node,
                // so it is handled only once.
                if (weCanExport.Contains(batchNode) || weCanNotExport.Contains(batchNode))
                {
                    continue;
                }

                ManagedBatch mb = GetManagedBatch(batchNode);
                if (mb == null)
                {
                    continue;
                }

                if (mb.NextActivity != null)
                {
                    // The next step is a validation this user cannot do by hand, so the batch is
                    // checked in rather than exported.
                    if (mb.NextActivity.IsValidation &&
                        (mb.NextActivity.IsAutomatic || !mb.NextActivity.IsAuthorized))
                    {
                        weCanNotExport.Add(batchNode);
                        continue;
                    }

                    if (mb.NextActivity.IsValidation && mb.NextActivity.IsManual)
                    {
                        // With a manual validation next, the batch is checked in unless the
                        // project's exportation activity is manual and authorized. First throws if
                        // the project has no exportation activity.
                        if (mb.ProjectActivities.First(x => x.IsExportation).IsAutomatic ||
                            !mb.ProjectActivities.First(x => x.IsExportation).IsAuthorized)
                        {
                            weCanNotExport.Add(batchNode);
                            continue;
                        }
                    }
                }

                if (mb.CanExport())
                {
                    weCanExport.Add(batchNode);
                }
                else if (mb.CanSubmit())
                {
                    weCanNotExport.Add(batchNode);
                }
            }

            // someInvalids is not reset between batches. Once set, it stays true for every later
            // batch in the loop and for the export check below.
            var someInvalids = false;
            var confirmationTitle = Babl.GetString("Confirm") + " " + Babl.GetString("ActivityValidation");
            // Each entry holds the batch node, whether to update its lock time, and the managed
            // batch's LastMod read at decision time.
            var newEntries = new List<Tuple<Node, bool, long>>();
            foreach (var node in weCanNotExport)
            {
                var updateLockTime = false;
                var mngBatch = GetManagedBatch(node);
                if (mngBatch == null)
                {
                    // The first loop already skipped batches with no managed batch, so this only
                    // throws if the lookup now fails.
                    throw new Exception(Babl.GetString("ManagedBatchNodeError"));
                }

                var currActivity = mngBatch.CurrentActivity;

                // In non-strict mode, a finished or capture current activity means the batch is
                // treated as being at its next activity. The lock time is updated only if that
                // activity exists and is either not a validation or a manual, authorized
                // validation.
                if (!SystemVariables.StrictIndexValidation)
                {
                    if (mngBatch.CurrentActivityStatus == ActivityStatus.Finished ||
                        mngBatch.CurrentActivity?.IsCapture == true)
                    {
                        currActivity = mngBatch.NextActivity;
                        updateLockTime = currActivity != null && (!currActivity.IsValidation ||
                                         currActivity.IsManual && currActivity.IsAuthorized);
                    }
                }

                var editingAuthorizedManual =
                    currActivity != null && currActivity.IsValidation && currActivity.IsAuthorized &&
                    currActivity.IsManual;

                // A batch marked for deletion shows a warning and skips the invalid-document
                // prompt below. Through the else branch it is still queued for check-in, with
                // updateLockTime false.
                if (mngBatch.ContentState == ContentState.MarkForDeleting)
                {
                    Show(Babl.GetString("MarkedForDeletion"), Babl.GetString("Warning"), eMessageBoxButton.Ok,
                        eMessageBoxImage.Error);
                    editingAuthorizedManual = false;
                }

                // This is the activity that follows currActivity. A manual, authorized validation
                // keeps editingAuthorizedManual true only when the following activity is automatic
                // or unauthorized.
                var editingAuthorizedAutomatic = mngBatch.ProjectActivities
                    .NextActivity(currActivity);

                if (editingAuthorizedManual)
                {
                    editingAuthorizedManual = editingAuthorizedAutomatic.IsAutomatic ||
                                              !editingAuthorizedAutomatic.IsAuthorized;
                }

                if (node.IsInvalid || node.HasChildren() && node.Children.Any(child => child.IsInvalid))
                {
                    someInvalids = true;
                }

                // Invalid documents at an editable validation step: strict mode warns and leaves
                // the batch out. Otherwise Yes queues it with the computed lock-time flag, and No
                // drops it.
                if (editingAuthorizedManual && someInvalids)
                {
                    if (SystemVariables.StrictIndexValidation)
                    {
                        Show(Babl.GetString("ExportInvalidDocuments"), confirmationTitle, eMessageBoxButton.Ok,
                            eMessageBoxImage.Warning, eMessageBoxResult.Ok);
                        continue;
                    }
                    else
                    {
                        // ask user if want to fix
                        if (Show(Babl.GetString("ExportInvalidDocumentsQuestion"), confirmationTitle,
                                eMessageBoxButton.YesNo, eMessageBoxImage.Question,
                                eMessageBoxResult.Yes) ==
                            eMessageBoxResult.Yes)
                        {
                            newEntries.Add(new Tuple<Node, bool, long>(node, updateLockTime, mngBatch.LastMod));
                        }
                    }
                }
                else
                {
                    // Check-in without a lock-time update.
                    newEntries.Add(new Tuple<Node, bool, long>(node, false, mngBatch.LastMod));
                }
            }

            if (weCanExport.Count > 0)
            {
                if (weCanExport.Any(node => node.IsInvalid ||
                      (node.HasChildren() && node.Children.Any(n => n.IsInvalid))))
                {
                    someInvalids = true;
                }

                // This return and the one below also skip DoCheckIn, so the batches queued in
                // newEntries are not checked in either.
                if (someInvalids)
                {
                    if (SystemVariables.StrictIndexValidation)
                    {
                        Show(Babl.GetString("ExportInvalidDocuments"), confirmationTitle, eMessageBoxButton.Ok,
                            eMessageBoxImage.Warning, eMessageBoxResult.Ok);
                        return;
                    }
                    else
                    {
                        // ask user if want to fix
                        if (Show(Babl.GetString("ExportInvalidDocumentsQuestion"), confirmationTitle,
                                eMessageBoxButton.YesNo, eMessageBoxImage.Question,
                                eMessageBoxResult.Yes) !=
                            eMessageBoxResult.Yes)
                        {
                            return;
                        }
                    }
                }

                // Selects the first exportable batch in the UI before export starts.
                Show(weCanExport.First(), true, true, false, false);
                // PrivateExport starts the processing thread and returns. DoCheckIn below
                // therefore runs while the export is still in progress, not after it finishes.
                PrivateExport(weCanExport);
            }

            if (newEntries.Count > 0)
            {
                DoCheckIn(newEntries.ToArray());
            }
        }

        /// <summary>
        /// Mirrors Export: each distinct non-empty batch that has a managed batch and reports
        /// CanDiscard is confirmed one at a time. Batches that cannot be discarded are dropped
        /// without a message.
        /// </summary>
        private void Discard(IEnumerable<Node> nodes)
        {
            GlobalContext.Instance.ResetSummary();
            DeleteSettings.First = true;
            var weCanDelete = new List<Node>();
            emptyBatches.Clear();
            foreach (var item in nodes)
            {
                var batch = item.GetBatch();
                if (batch == null)
                {
                    continue;
                }

                var batchNode = batch.Node;

                if (!batchNode.HasPages())
                {
                    emptyBatches.Add(batchNode);
                    continue;
                }

                if (weCanDelete.Contains(batchNode))
                {
                    continue;
                }

                ManagedBatch mb = GetManagedBatch(batchNode);
                if (mb == null)
                {
                    continue;
                }

                if (mb.CanDiscard())
                {
                    weCanDelete.Add(batchNode);
                }
            }

            var confirmationTitle = Babl.GetString("Confirm") + " " + Babl.GetString("Discard");
            var newEntries = new List<Tuple<Node, long>>();
            foreach (var item in weCanDelete)
            {
                var mngBatch = GetManagedBatch(item);
                if (mngBatch == null)
                {
                    throw new Exception(Babl.GetString("ManagedBatchNodeError"));
                }

                // Being marked for deletion only produces a warning; the discard question is still
                // asked.
                if (mngBatch.ContentState == ContentState.MarkForDeleting)
                {
                    Show(Babl.GetString("MarkedForDeletion"), Babl.GetString("Warning"), eMessageBoxButton.Ok,
                        eMessageBoxImage.Error);
                }

                if (Show(Babl.GetString("DiscardBatchQuestion"), confirmationTitle,
                        eMessageBoxButton.YesNo, eMessageBoxImage.Question,
                        eMessageBoxResult.Yes) == eMessageBoxResult.Yes)
                {
                    // LastMod is captured when the user confirms, and passed with the node to
                    // DoDiscard.
                    newEntries.Add(new Tuple<Node, long>(item, mngBatch.LastMod));
                }
            }

            if (newEntries.Count > 0)
            {
                DoDiscard(newEntries.ToArray());
            }
        }


        /// <summary>
        /// Builds one message with a line per empty batch; for example, two empty batches give two
        /// formatted lines in a single error box. Dispatcher.Invoke shows the box on the UI thread
        /// and waits until it closes.
        /// </summary>
        private void ShowBatchErrors()
        {
            if (!emptyBatches.Any())
            {
                return;
            }

            StringBuilder message = new StringBuilder();
            var format = Babl.GetString("BatchEmptyError0");
            foreach (var batch in emptyBatches)
            {
                message.AppendLine(string.Format(format, batch.Name));
            }

            Dispatcher.Invoke(new Action(() =>
            {
                Show(message.ToString(), Babl.GetString("Error"), eMessageBoxButton.Ok,
                    eMessageBoxImage.Error);
            }));
        }

        /// <summary>
        ///     Execute when the user clicked on export button
        /// </summary>
        private void OnExport(object o, ExecutedRoutedEventArgs e)
        {
            // Nothing runs in the designer.
            if (IsInDesignMode)
            {
                return;
            }

            var selectedNodes = SelectedItems;
            if (selectedNodes == null || !selectedNodes.Any())
            {
                return;
            }

            // Focus moves to the process button during export and back to the window afterwards.
            btnProcess.Focus();

            Export(selectedNodes);

            Focus();
        }


        /// <summary>
        ///     Execute when the user clicked on discard button
        /// </summary>
        private void OnDiscard(object o, ExecutedRoutedEventArgs e)
        {
            if (IsInDesignMode)
            {
                return;
            }

            var selectedNodes = SelectedItems;
            if (selectedNodes == null || !selectedNodes.Any())
            {
                return;
            }

            Discard(selectedNodes);
        }

        /// <summary>
        ///     Load the data flow stored in the given file and process it
        /// </summary>
        /// <param name="file">Data flow file, or "revert"</param>
        /// <param name="isRescanning">
        ///     TRUE if it's the rescanning process
        ///     FALSE if it's the normal export
        /// </param>
        /// <param name="stream">Image stream</param>
        private void Process(string file, bool isRescanning = false, string stream = null)
        {
            // The special value "revert", in any letter case, reloads the tree from the cache
            // instead of running a flow.
            if (file.Equals("revert", StringComparison.InvariantCultureIgnoreCase))
            {
                Revert();
                return;
            }

            // The flow's settings come from a sibling ".config" file. Relative names are resolved
            // with Project.GetConfigPath; for example, "Export.flow" becomes
            // GetConfigPath("Export.config").
            DataFlow flow = new DataFlow(file);
            file = Path.ChangeExtension(file, ".config");
            if (!Path.IsPathRooted(file))
            {
                file = Project.GetConfigPath(file);
            }

            // If the settings fail to load, a message naming the config path is shown and nothing
            // is processed.
            if (!flow.LoadSettings(file))
            {
                MessageBox.Show(Babl.GetString("CannotLoad") + file);
                return;
            }

            Process(flow, isRescanning, stream, null);
        }

        /// <summary>
        ///     Do the given flow on the input folder {inputPath}
        ///     The user don't have any possibility to select the input file
        ///     while using this method
        /// </summary>
        /// <param name="flow">Data flow</param>
        /// <param name="isRescanning">
        ///     TRUE if it's the rescanning process
        ///     FALSE if it's the normal export
        /// </param>
        private void Process(DataFlow flow, bool isRescanning, string stream, List<Node> nodes = null)
        {
            // OnFinishProcessing re-enables the designer button and sends the matching finish
            // event.
            btnDesigner.IsEnabled = false;
            SendEvent(isRescanning ? ScriptEvent.StartScanning : ScriptEvent.StartProcessing);
            Reporting.LogData(new EventData(isRescanning ? ScriptEvent.StartScanning : ScriptEvent.StartProcessing));
            var selectedItem = SelectedItem;
            if (selectedItem == null)
            {
                return;
            }

            var project = Project.Current;
            if (stream == null)
            {
                // The stream becomes the input plugin's "imageType" option: "Auto" for rescans and
                // "All" otherwise, unless a value is given.
                stream = isRescanning ? "Auto" : "All";
            }

            // Without the InputStorage plugin factory, nothing is processed.
            var pluginFactory = PluginManager.GetFactory("InputStorage");
            if (pluginFactory == null)
            {
                return;
            }

            var inputSettings = flow.FindByCategory("Input");
            // For a rescan, every input plugin (or, if there is none, every connector plugin) not
            // made by the InputStorage factory is replaced with fresh InputStorage settings, so
            // the flow reads the stored pages. inputSettings ends as the last replacement, or as
            // the first plugin found if none were replaced.
            if (isRescanning)
            {
                if (inputSettings == null)
                {
                    inputSettings = flow.FindByCategory("Connector");
                    var connectors = flow.EnumerateAllInCategory("Connector").ToArray();
                    foreach (var inputSetting in connectors)
                    {
                        if (inputSetting.Factory != pluginFactory)
                        {
                            inputSettings = pluginFactory.CreateSettings();
                            flow.Replace(inputSetting, inputSettings);
                        }
                    }
                }
                else
                {
                    var inputSettingsInput = flow.EnumerateAllInCategory("Input").ToArray();
                    foreach (var inputSetting in inputSettingsInput)
                    {
                        if (inputSetting.Factory != pluginFactory)
                        {
                            inputSettings = pluginFactory.CreateSettings();
                            flow.Replace(inputSetting, inputSettings);
                        }
                    }
                }
            }


            // A flow with no input gets one at position 0, so it runs before every other plugin.
            if (inputSettings == null)
            {
                inputSettings = pluginFactory.CreateSettings();
                if (inputSettings != null)
                {
                    flow.InsertPlugin(0, inputSettings);
                }
            }

            if (inputSettings != null)
            {
                inputSettings.SetOption("imageType", stream);
            }

            if (isRescanning)
            {
                _startRescan = DateTime.UtcNow;
                // Saves the tree to the same cache that Revert reloads from.
                Storage.Save(root, project.Cache);
            }

            Progress.Reset(ProgressPhase.First);

            IdrsProgressWindow.Listener = this;
            // The progress window is shown only for normal processing; rescans run without it.
            if (!isRescanning)
            {
                IdrsProgressWindow.Show(Babl.GetString("Processing"), Babl.GetString("Preparing"), OnCancel, this);
            }

            // These fields are shared with the worker thread and OnFinishProcessing. AbortEvent is
            // reset so an earlier cancel does not stop this run, and validation and input stay
            // disabled until the run finishes.
            processingFlow = flow;
            hasError = false;
            isStopping = false;
            AbortEvent.Reset();
            Field.IsIgnoringValidation = true;
            FieldsetUI.IsInputDisabled = true;
            var ancestr = selectedItem.GetAncestor(ItemType.Batch);

            Node actualNode = null;
            // A rescan through a sorting plugin works on a detached root that holds a new batch
            // with the same name, which adopts the original batch's children. actualNode keeps the
            // original batch for the execution context and for its Capture status.
            if (isRescanning && flow.FindByCategory("Sorting") != null)
            {
                var newRootholder = new RootFolder(".", false).Node;
                newRootholder.Add(new Batch(ancestr.Name, false))
                    .AdoptChildren(ancestr);
                actualNode = ancestr;
                ancestr = newRootholder;

                ManagedProjectServiceFacade.UpdateManagedBatch(GetManagedBatch(actualNode),
                    ActivityStatus.Processing, ProjectManager.CurrentUser.Id, Babl.GetString("ActivityStatusInProgress"),
                    "Capture", false);
            }

            processThread = new Thread(Processing) { Name = "Processing" };
            // The worker runs in a single-threaded apartment, which components created on that
            // thread may require.
            processThread.SetApartmentState(ApartmentState.STA);
            if (nodes == null)
            {
                nodes = SelectedItems.ToList();
            }
            //fix agrupamiento invlaido: 
            var newNodes = new List<Node>();
            // Each node is reduced to its batch, duplicates are removed and nodes with no batch
            // are dropped. For example, two pages of batch B plus B itself give [B].
            foreach (var node in nodes)
            {
                Node batchAux;
                if (node.Type != ItemType.Batch)
                {
                    batchAux = node.GetAncestor(ItemType.Batch);
                }
                else
                {
                    batchAux = node;
                }

                if (batchAux != null)
                {
                    if (!newNodes.Contains(batchAux))
                    {
                        newNodes.Add(batchAux);
                    }
                }
            }

            nodes = newNodes;
            // A rescan always processes only the ancestor batch, or the detached holder built
            // above.
            if (isRescanning && ancestr != null)
            {
                nodes = new List<Node> { ancestr };
            }

            // For a normal export, each managed batch is marked as processing in its Exportation
            // activity.
            if (!isRescanning && !isPrinting)
            {
                foreach (var node in nodes)
                {
                    var mngBatch = GetManagedBatch(node);
                    if (mngBatch != null)
                    {
                        ManagedProjectServiceFacade.UpdateManagedBatch(mngBatch,
                            ActivityStatus.Processing, ProjectManager.CurrentUser.Id,
                            Babl.GetString("ActivityStatusInProgress"), "Exportation", true);
                    }
                }
            }

            // OnFinishProcessing reads nodesToProcess to set each batch's final status.
            nodesToProcess = nodes;

            processThread.Start(new ExecutionContext(processingFlow, nodes, actualNode, null, isRescanning, false, ScanOperation.Processing));
        }

        /// <summary>
        /// If the first export pass was non-final, this starts the final pass right away and
        /// returns, so all cleanup waits until that pass finishes. Clearing _nodes afterwards is
        /// possible because Process has already copied the batches into its own list before
        /// starting the thread.
        /// </summary>
        private void OnFinishProcessing()
        {
            if (!_final && _nodes != null)
            {
                _final = true;
                PrivateExport(_nodes, true);
                _nodes.Clear();
                return;
            }

            Field.IsIgnoringValidation = false;
            FieldsetUI.IsInputDisabled = false;
            btnDesigner.IsEnabled = true;
            processThread = null;

            IdrsProgressWindow.Close();
            if (GlobalContext.Instance != null)
            {
                GlobalContext.Instance.IsScanning = false;
                GlobalContext.Instance.IsExporting = false;
            }

            // This reads the isRescanning field, not the parameter of Process.
            if (isRescanning)
            {
                Tree.Update();
                List.Update(false);
            }

            Analytics.TrackEventNumeric("Output", "Workstation",
                processingFlow.Summary.ProcessedPages);

            Node nodeToSelect = null;
            var project = Project.Current;
            if (!isPrinting && nodesToProcess != null && nodesToProcess.Any())
            {
                foreach (var node in nodesToProcess)
                {
                    if (node.Item.Type == ItemType.Batch)
                    {
                        var mngBatch = GetManagedBatch(node);
                        if (mngBatch != null)
                        {
                            // A batch counts as exported when it is flagged exported and each
                            // child is exported, has no children, has no pages, or has only pages
                            // that are deleted or have a deleted side.
                            var exported = node.IsExported &&
                                           node.Children != null && node.Children.All(n => n.IsExported ||
                                               n.Children == null ||
                                               (n.Children != null && (n.Children.All(page => page.IsDeleted || page.HasDeletedSide) || n.Children.Count == 0)));
                            var deleteOnExport = project.DeleteBatchOnExport || SystemVariables.DeleteBatchOnExport;
                            // Only a normal run that was not stopped and had no error deletes the
                            // exported batch locally. It is deleted on the server only if the lock
                            // is taken, and the selection moves to the next sibling, else the
                            // previous sibling, else the parent.
                            if (!isRescanning && !isStopping && (deleteOnExport && exported != false && !hasError))
                            {
                                isDeleting = true;
                                Delete(true, true, false, new[] { node });
                                isDeleting = false;
                                if (ManagedProjectServiceFacade.TryLockBatch(mngBatch))
                                {
                                    ManagedProjectServiceFacade.BatchDeleteSync(mngBatch.Id);
                                }
                                nodeToSelect = node.GetNextSibling() ?? (node.GetPrevSibling() ?? node.RealParent);
                            }
                            else
                            {
                                // Status defaults to Error. An export without errors sets Finished
                                // if the batch was exported, otherwise Pause with an empty
                                // message.
                                var status = ActivityStatus.Error;
                                var message = Babl.GetString("Error");
                                if (!isRescanning)
                                {
                                    if (!hasError)
                                    {
                                        if (node.IsExported)
                                        {
                                            status = ActivityStatus.Finished;
                                            message = Babl.GetString("Finish");
                                        }
                                        else
                                        {
                                            status = ActivityStatus.Pause;
                                            message = "";
                                        }
                                    }

                                    ManagedProjectServiceFacade.UpdateManagedBatch(mngBatch,
                                        status, ProjectManager.CurrentUser.Id, message, false);
                                }
                                else
                                {
                                    // A completed rescan finishes the Capture activity. If the
                                    // next activity is manual and authorized, the batch is then
                                    // paused so it waits for the user.
                                    if (!isStopping && !hasError)
                                    {
                                        ManagedProjectServiceFacade.UpdateManagedBatch(mngBatch,
                                            ActivityStatus.Finished, ProjectManager.CurrentUser.Id,
                                            Babl.GetString("Finish"), "Capture", false);

                                        var nextActivity = mngBatch.NextActivity;
                                        if (nextActivity != null)
                                        {
                                            if (nextActivity.IsManual && nextActivity.IsAuthorized)
                                            {
                                                ManagedProjectServiceFacade.UpdateManagedBatch(mngBatch,
                                                    ActivityStatus.Pause, ProjectManager.CurrentUser.Id, "", true);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A stopped rescan without errors pauses with "Stopped";
                                        // with errors it keeps the Error status.
                                        if (!hasError)
                                        {
                                            status = ActivityStatus.Pause;
                                            message = Babl.GetString("Stopped");
                                        }

                                        ManagedProjectServiceFacade.UpdateManagedBatch(mngBatch,
                                            status, ProjectManager.CurrentUser.Id, message, "Capture", false);
                                    }
                                }
                            }
                        }
                    }
                }

                nodesToProcess.Clear();
            }

            if (!isPrinting)
            {
                // The HTML report is written as export.html in the project path.
                processingFlow.GlobalContext.GenerateReport(Project.Current.Path + "\\export.html");
                Reporting.LogData(new ExportSummaryData(processingFlow.Summary));
            }

            // The empty-batch errors, summary dialog and saved-page count appear only after a
            // clean, normal run.
            if (!isPrinting && !isRescanning && !isStopping && !hasError)
            {
                ShowBatchErrors();

                if (ShowExportSummary)
                {
                    SummaryControl.ShowDialog(processingFlow.Summary, this);
                }

                UserSettings.Current.AddExportedPages(processingFlow.Summary.SavedPages);
            }

            // Resets the flows and mode flags so the next Process call starts clean.
            project?.ClearFlows();
            processingFlow = null;
            _flow = null;
            _scanFlow = null;
            isPrinting = false;
            IsScanning = false;
            if (nodeToSelect != null)
            {
                Show(nodeToSelect, true, true, false, true);
            }

            CommandManager.InvalidateRequerySuggested();
            UpdatePermissions();
            UpdateCommands();
            // After the final pass, _nodes is emptied so no further pass is triggered.
            if (_final)
            {
                _nodes?.Clear();
            }
            SendEvent(isRescanning ? ScriptEvent.FinishScanning : ScriptEvent.FinishProcessing);
            Reporting.LogData(new EventData(isRescanning ? ScriptEvent.FinishScanning : ScriptEvent.FinishProcessing));
        }

        /// <summary>
        /// Runs on the processing thread. Discard and Delete operations hard-delete the inputs and
        /// end through FinalizeDelete; every other operation executes the flow and ends through
        /// OnFinishProcessing.
        /// </summary>
        private void Processing(object parameter)
        {
            // The thread parameter must be an ExecutionContext; anything else makes ctx null.
            var ctx = parameter as ExecutionContext;
            if (ctx.Operation == ScanOperation.Discard || ctx.Operation == ScanOperation.Delete)
            {
                var changes = new ChangeCollection(0);
                IdrsProgressWindow.Instance.Start(Babl.GetString("Preparing"), ctx.Inputs.Count());
                foreach (var node in ctx.Inputs)
                {
                    NodeSelection.Remove(node);
                    HardDeleteChange change;
                    if (ctx.Operation == ScanOperation.Delete)
                    {
                        // Only Delete wires the managed deleting and restored callbacks; Discard
                        // passes no callback.
                        change = new HardDeleteChange(node, delete_ManagedDeleting);
                        change.Restored += new HardDeleteChange.DeleteAndRestoredEventHandler(delete_ManagedRestored);
                    }
                    else
                    {
                        change = new HardDeleteChange(node, null);
                    }

                    // The script event depends on the node type: batch, page or folder (sent as a
                    // document).
                    if (node.Type == ItemType.Batch)
                    {
                        Core.SendEvent(node, ScriptEvent.DeleteBatch);
                    }
                    else if (node.Type == ItemType.Page)
                    {
                        Core.SendEvent(node, ScriptEvent.DeletePage);
                    }
                    else if (node.Type == ItemType.Folder)
                    {
                        Core.SendEvent(node, ScriptEvent.DeleteDocument);
                    }

                    change.Output = ctx.Output;
                    changes.Add(change);
                }

                // The changes are registered with the undo manager before Redo applies them, so
                // the whole deletion can be undone as one step.
                UndoManager.Add(changes);

                var i = 0;
                foreach (var item in changes)
                {
                    IdrsProgressWindow.Instance.Set(i++);
                    IdrsProgressWindow.Instance.SetMessage(item.Description);
                    item.Redo();
                }


                Dispatcher.BeginInvoke(new Action(() =>
                {
                    FinalizeDelete(ctx);
                }));

                return;
            }

            processingFlow = ctx.Flow;
            ScanningContext safetybox = null;
            // A scanning context is created only when the flow has an image processing plugin, and
            // it is stopped in the finally block.
            if (processingFlow.FindByCategory("ImageProcessing") != null)
            {
                safetybox = Node.NewScanningContext();
            }

            hasError = false;
            try
            {
                if (!ctx.IsRescanning)
                {
                    GlobalContext.Instance.IsExporting = true;
                }

                if (Project.Current != null)
                {
                    GlobalContext.Instance.ResetExportFlag = Project.Current.ResetExportFlag;
                }

                // The finally block queues OnFinishProcessing on the UI thread even when Execute
                // throws, so the UI is always restored. The exception still propagates on this
                // thread.
                Execute(ctx);
            }
            finally
            {
                safetybox?.Stop();
                Dispatcher.BeginInvoke(new Action(OnFinishProcessing));
            }
        }

        private void OnStop(object sender, ExecutedRoutedEventArgs e)
        {
            OnCancel();
        }

        /// <summary>
        /// Returns false for null settings, an unknown plugin, or a Configure call that throws; the
        /// exception is logged and the user sees a message naming the settings.
        /// </summary>
        private bool EditSettings(Settings settings)
        {
            if (settings == null)
                return false;
            Plugin plugin = PluginManager.GetPlugin(settings.Factory);
            if (plugin == null)
                return false;
            bool configured = false;
            try
            {
                configured = plugin.Configure(this, settings);
            }
            catch (Exception ex)
            {
                Log.TraceException(ex);
                MessageBox.Show(string.Format(Babl.GetString("ConfigSettingsError"), settings.Name));
            }

            return configured;
        }

        private void OnScannerSelect(object sender, ExecutedRoutedEventArgs e)
        {
            // The scanner selection dialog opens only when the project's input is a scanner.
            if (!(Project.Current.InputType.Settings is InputScanSettings))
            {
                return;
            }

            ShowUserInterface("Select", true);
        }


        /// <summary>
        /// Shows an error and returns false when no project is loaded.
        /// </summary>
        private bool CheckProject()
        {
            if (Project.Current != null)
            {
                return true;
            }

            MessageBox.Show(Babl.GetString("LoadProjectError"));
            return false;
        }
    }
}
