/*
 * Keeps the main window in step with the managed project service and moves batches between that
 * service and the local project tree. AutoUpdate is an endless polling loop that blocks on wait
 * handles and posts every UI change through the Dispatcher. _autoUpdate ends the loop, _dataUpdate
 * pauses or resumes its data work, _doProjectNavigatorUpdate picks between refreshing the project
 * lists and refreshing the open project's batches, and _dataUpdateDone reports that a pause has
 * been seen. Open, check-out, check-in and discard first call StopDataUpdate, then do the service
 * work in a started Task. A continuation on that Task hands faults to EndTask.
 */
using IPSx.Api;
using RenvaVel;
using IPSxCore;
using IPSxCore.Exceptions;
using IPSxCore.Expression;
using IPSxDesigner;
using IPSxManager;
using DraneTia;
using CyvaTixApi;
using InputType = CyvaTixApi.InputType;
using System.Windows.Controls.Ribbon;
using NLog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ServiceProcess;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using WPFLocalizeExtension.Engine;

#pragma warning disable CA1416

namespace IPSxRibbon
{
    public partial class MainWindow : RibbonWindow, IProgressListener, IApplication, IEventListener, INotifyPropertyChanged, IHierarchicalDataClipBoardHost, IException
    {
        /// <summary>
        /// Pauses the polling loop in AutoUpdate and cancels the updater's current work. The
        /// _lockUpdateData semaphore keeps two calls from interleaving their resets. With wait true
        /// it polls about once a second, up to 10 times (roughly 10 s), until AutoUpdate signals
        /// _dataUpdateDone. Because the method is async void, callers cannot await it. When wait is
        /// false and the semaphore is free, every step runs before the call returns.
        /// </summary>
        public async void StopDataUpdate(bool wait = false)
        {
            await _lockUpdateData.WaitAsync().ConfigureAwait(continueOnCapturedContext: false);
            // Clear the done signal before pausing, so that only an acknowledgement from after
            // this pause can end the wait loop below.
            if (wait)
                _dataUpdateDone.Reset();
            // Once this is reset, AutoUpdate stops fetching data and sets _dataUpdateDone on its
            // next pass.
            _dataUpdate.Reset();
            // Cancelling makes an update already in progress throw OperationCanceledException,
            // which AutoUpdate catches by setting _dataUpdateDone.
            _updater?.Cancel();
            if (wait)
                for (int maxTries = 10, i = 0; i < maxTries; ++i)
                {
                    // Each try sleeps 900 ms and then waits 100 ms on the event, so one round is
                    // about one second.
                    await Task.Delay(900);
                    if (_dataUpdateDone.WaitOne(100))
                        break;
                }
            _lockUpdateData.Release();
        }

        /// <summary>
        /// A set event switches AutoUpdate to refreshing the managed and shared project lists, at a
        /// 250 ms poll interval.
        /// </summary>
        public void SetProjectNavigatorMode() => _doProjectNavigatorUpdate.Set();

        /// <summary>
        /// A reset event switches AutoUpdate back to per-project batch syncing, at a 1000 ms poll
        /// interval, with status refreshes.
        /// </summary>
        public void SetScanAndDesignMode() => _doProjectNavigatorUpdate.Reset();

        /// <summary>
        /// Callback that the project list Update calls to remove an entry that no longer exists on
        /// the service. A null item is ignored.
        /// </summary>
        public void DeleteData(IHierarchicalData data)
        {
            if (data == null)
                return;
            // The Update calls run on the polling thread, so the removal is redone synchronously
            // on the UI thread before the bound collection changes.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(() => DeleteData(data));
                return;
            }
            data.Parent?.Children.Remove(data);
        }

        /// <summary>
        /// Runs until _autoUpdate is signalled. Each WaitOne on _autoUpdate doubles as the loop's
        /// sleep, so a stop request is noticed within one poll interval. The other events are
        /// checked with a 1 ms timeout, so they act as non-blocking flags.
        /// </summary>
        private void AutoUpdate()
        {
            if (_updater == null)
                return;
            // The configuration is read once, so every pass of the loop syncs into the same
            // ProjectManager instance.
            ProjectManager manager = ManagedProjectServiceFacade.ProjectManagerService.CurrentConfiguration;
            NetworkStatus status = new NetworkStatus();
            bool connected = false;
            if (UseRemoteServer && !ManagedProjectServiceFacade.Offline)
            {
                status.Init("Global\\" + SystemVariables.AssemblyName + "-NetworkStatus:IPS12Server");
                // Starts as the inverse of the real state when remote and online. The first status
                // pass therefore sees a change and writes the connection tooltip at least once.
                connected = !status.Connected;
            }
            while (true)
            {
                try
                {
                    if (_doProjectNavigatorUpdate.WaitOne(1))
                    {
                        // Navigator mode: poll every 250 ms, and leave the loop when _autoUpdate
                        // is signalled.
                        if (_autoUpdate.WaitOne(250))
                            break;
                        // While the data update is paused, keep acknowledging the pause without
                        // touching the service.
                        if (!_dataUpdate.WaitOne(1))
                        {
                            _dataUpdateDone.Set();
                            continue;
                        }
                        // The managed and shared lists are fetched from the service, merged into
                        // the manager's collections (with DeleteData removing stale entries), and
                        // then cross-synced.
                        _updater.UpdateManagedProjects(true);
                        _updater.UpdateSharedProjects();
                        manager.ManagedProjects.Update(_updater.ManagedProjects, DeleteData);
                        manager.SharedProjects.Update(_updater.SharedProjects, DeleteData);
                        manager.SyncAll(_updater.ManagedProjects, _updater.SharedProjects);
                        continue;
                    }
                    // Batch mode: a one-second poll. Status refreshes below run even while the
                    // data update is paused.
                    if (_autoUpdate.WaitOne(1000))
                        break;

                    Dispatcher.BeginInvoke((Action)delegate
                    {
                        ServiceStatusControl.Refresh();
                        NetworkStatusControl.Connected = status.Connected;
                        // The tooltip is rewritten only when a remote server is in use and the
                        // connection state has changed since the last pass.
                        if (!UseRemoteServer || connected == status.Connected)
                            return;
                        if (status.Connected)
                            NetworkStatusControl.ConnectionToolTip = string.Format(Babl.GetString("ConnectedTo"), ManagedProjectServiceSettings.Settings.CurrentServer?.Name);
                        else
                            NetworkStatusControl.ConnectionToolTip = Babl.GetString("Disconnected");
                        // This variable is captured, so each posted delegate sees the state
                        // recorded by the one before it.
                        connected = status.Connected;
                    });

                    Dispatcher.BeginInvoke((Action)delegate
                    {
                        // The activity semaphore is read again on every pass. Any count above zero
                        // marks background activity for the binding, which is notified through
                        // ActivityInProgress.
                        _backgroundActivityCounter.Init(SystemVariables.ActivitySemaphore);
                        ActivityInProgress = _backgroundActivityCounter.Count() > 0;
                        OnPropertyChanged("ActivityInProgress");
                    });

                    // All service work below is skipped while StopDataUpdate's pause is in effect.
                    if (!_dataUpdate.WaitOne(1))
                    {
                        _dataUpdateDone.Set();
                        continue;
                    }
                    ManagedProject managedProject = ManagedProjectServiceFacade.ManagedProject;
                    if (managedProject == null)
                        continue;
                    // Reloads the open project's record from the shared or the managed list,
                    // depending on IsShared. Its ErrorMessage is forwarded to the error display.
                    ManagedProject project = managedProject.IsShared ? _updater.LoadSharedProject(managedProject.Id, _updater.SharedProjects) : _updater.LoadManagedProject(managedProject.Id, _updater.ManagedProjects);
                    managedProject.UpdateBatchesFromService();
                    _managedProjectErrorDispatcher.SetMessage(project.ErrorMessage);
                    // Pulls the service's batch states into the manager's ProjectBatches. The
                    // tree-side collection is what the counts below are read from.
                    manager.SyncManagedBatches(managedProject.Batches, manager.ProjectBatches, false);
                    if (manager.ProjectBatches != null)
                    {
                        // && binds tighter than ||, so a batch counts when it is checked in and
                        // also either ready without a service-authorized current activity, or on
                        // error. Example: a checked-in batch on error counts even if it is not
                        // ready. A checked-out ready batch never counts.
                        BatchReadyCount = manager.ProjectBatches.Count(t => t.CheckedIn && (t.IsReady && t.CurrentActivity?.IsServiceAuthorized != true || t.IsOnError));
                        // A batch that is checked out locally but marked deleted on the service
                        // must be returned. Only the first such batch is handled on a pass.
                        ManagedBatch deletedBatch = manager.ProjectBatches.FirstOrDefault(t => t.CheckedOut && t.ContentState == ContentState.Deleted);
                        if (deletedBatch != null)
                        {
                            // Pausing here keeps the next passes from finding the same batch and
                            // stacking more warnings before the check-in below pauses updates
                            // itself.
                            _dataUpdate.Reset();
                            Dispatcher.BeginInvoke((Action)delegate
                            {
                                Show(string.Format(Babl.GetString("MarkedForDeletion0"), deletedBatch.Name), Babl.GetString("Warning"), eMessageBoxButton.OK, eMessageBoxImage.Hand, eMessageBoxResult.OK);
                                Node itemNode = root.Find(deletedBatch.Id, ItemType.Batch);
                                if (itemNode == null)
                                    return;
                                // The flag false makes DoCheckIn use a plain check-in rather than
                                // a forced one. LastMod is only used for ordering.
                                DoCheckIn(new[] { new Tuple<Node, bool, long>(itemNode, false, deletedBatch.LastMod) });
                            });
                        }
                    }
                    else
                        BatchReadyCount = 0;
                    // The gear shows only in IRISmart mode, and only while some batch has a
                    // started validation that is not on error.
                    ShowProcessGear = SystemVariables.IRISmart() && manager.ProjectBatches != null && manager.ProjectBatches.Any(p => p.CurrentActivity?.IsValidation == true && p.CurrentActivityStatus == ActivityStatus.Started && !p.IsOnError);
                    // Re-evaluates command CanExecute states, since batch states may have changed
                    // without any user input.
                    CommandManager.InvalidateRequerySuggested();
                }
                catch (OperationCanceledException)
                {
                    // A cancel from StopDataUpdate lands here. Signalling done lets a waiting
                    // StopDataUpdate return early.
                    _dataUpdateDone.Set();
                }
                catch (Exception ex)
                {
                    Trace.TraceError(ex.Message);
                    // After an error, back off 250 ms instead of retrying at once, while still
                    // honouring a stop request.
                    if (_autoUpdate.WaitOne(250))
                        break;
                }
            }
        }

        /// <summary>
        /// Maps a tree node to the managed batch whose Id equals the Guid of the node's batch.
        /// Returns null when there is no node, no open managed project, no batch, or no match.
        /// </summary>
        private static ManagedBatch GetManagedBatch(Node node)
        {
            if (node == null)
                return null;

            ManagedProject project = ManagedProjectServiceFacade.ManagedProject;
            if (project == null)
                return null;

            Batch nodeBatch = node.GetBatch();
            if (nodeBatch == null)
                return null;

            ManagedBatch managedBatch = null;
            try
            {
                // The array snapshot of Batches is searched. Any exception while reading it is
                // logged and yields null instead of propagating.
                managedBatch = project.Batches.LockedToArray().FirstOrDefault(m => m.Id == nodeBatch.Guid);
            }
            catch (Exception ex)
            {
                Log.TraceException(ex);
            }
            return managedBatch;
        }

        /// <summary>
        /// Decides whether a batch may be opened locally. It needs at least one activity authorized
        /// for the user or the service, no owner or the current user as owner, and an open project
        /// that has a validation activity.
        /// </summary>
        private static bool CanOpenAndImport(ManagedBatch batch)
        {
            if (batch == null)
                return false;
            if (!batch.ProjectActivities.Any(a => a.IsAuthorized || a.IsServiceAuthorized))
                return false;
            if (batch.Owner != null && batch.Owner != ProjectManager.CurrentUser)
                return false;

            Activity validation = ManagedProjectServiceFacade.ManagedProject?.Validation;
            if (validation == null)
                return false;
            // In an invoice project whose validation is automatic and service-run, a batch whose
            // validation has already started is left to the service.
            if (Project.Current != null && Project.Current.Invoice && validation.IsAutomatic && validation.IsServiceAuthorized && batch.CurrentActivity?.IsValidation == true && batch.CurrentActivityStatus == ActivityStatus.Started)
                return false;

            // Otherwise only an exportation activity in the Locked status blocks opening. Any
            // other activity or status is allowed.
            return batch.CurrentActivity?.IsExportation != true || !(batch.CurrentActivityStatus == ActivityStatus.Locked);
        }

        /// <summary>
        /// Checks a batch out into the tree and returns its node, or null if the node cannot be
        /// found afterwards. In that case no checkout is logged.
        /// </summary>
        private Node BatchCheckOut(IManagedProjectService service, ManagedBatch batch)
        {
            Guid projectId = batch.ProjectRef.Id;
            string projectName = batch.ProjectRef.Name;

            // Runs the checkout on the calling thread, so the node lookup below sees the
            // downloaded batch.
            service.BatchCheckOut(projectId, batch.Id, root).RunSynchronously();

            Node batchNode = root.Find(batch.Id, ItemType.Batch);

            if (batchNode == null)
                return null;

            ItemWithFields itemWithFields = batchNode.GetItemWithFields();
            if (itemWithFields != null && itemWithFields.Fields.Any())
            {
                // Copies the batch fields, plus a CurrentUser entry, into an IPSxNode so that
                // OnDownload handlers can read and change the values.
                IPSxNode ipsxNode = new IPSxNode(IPSxNodeType.Batch, batch.Id, batch.Name, itemWithFields.Kind);
                foreach (Field field in (Collection<Field>)itemWithFields.Fields)
                    ipsxNode.Fields.Add(new IPSxField(field.Name, field.Value));
                if (ProjectManager.CurrentUser != null)
                    ipsxNode.Fields.Add(new IPSxField("CurrentUser", ProjectManager.CurrentUser.Name));
                GlobalContext.SendEvent("OnDownload",  ipsxNode);
                // Writes the handler results back to fields matched by name, ignoring case. Null
                // values, and labels with no field (such as CurrentUser, unless the batch defines
                // it), are skipped.
                foreach (IPSxField ipsxField in ipsxNode.Fields)
                {
                    if (ipsxField.Value != null)
                    {
                        Field field = itemWithFields.Fields.FirstOrDefault(f => string.Equals(f.Name, ipsxField.Label, StringComparison.InvariantCultureIgnoreCase));
                        if (field != null)
                        {
                            // Dates and numbers are formatted with the field's own culture.
                            // Example: a DateTime returned for a Date field becomes text in that
                            // culture's format, not in the thread culture.
                            if (ipsxField.Value is DateTime && (field.Descriptor.Type.BaseType == BaseType.DateTime || field.Descriptor.Type.BaseType == BaseType.Date || field.Descriptor.Type.BaseType == BaseType.Time))
                                field.Value = ((DateTime)ipsxField.Value).ToString(field.Descriptor.Culture.Info);
                            else if (ipsxField.Value is double && (field.Descriptor.Type.BaseType == BaseType.Integer || field.Descriptor.Type.BaseType == BaseType.FloatingPoint || field.Descriptor.Type.BaseType == BaseType.Double || field.Descriptor.Type.BaseType == BaseType.LongInteger || field.Descriptor.Type.BaseType == BaseType.LongReal))
                                field.Value = ((double)ipsxField.Value).ToString(field.Descriptor.Culture.Info);
                            else
                                field.Value = ipsxField.Value.ToString();
                        }
                    }
                }
            }

            service.Log("CheckOut", projectName, batch.Name, batch.CurrentActivityLocalizedName, batch.CurrentActivityStatusDisplayName);

            return batchNode;
        }

        /// <summary>
        /// Opens a managed batch, switching project first if it belongs to another one, and checks
        /// it out when it is still checked in. Heavy work runs in a Task. Faults unlock the batch
        /// and reach EndTask.
        /// </summary>
        private void OpenAndImport(ManagedBatch batch)
        {
            if (batch == null)
                return;

            IManagedProjectService localService = ManagedProjectServiceFacade.LocalService;

            // Resets the service's cancellation state before a new operation, so an earlier cancel
            // does not abort this one.
            localService.InitCancel();

            Guid newProjectId = batch.ProjectRef.Id;
            string projectName = batch.ProjectRef.Name;
            bool loadProject = true;
            ManagedProject managedProject = ManagedProjectServiceFacade.ManagedProject;
            if (managedProject != null)
                loadProject = newProjectId != managedProject.Id;

            bool checkoutBatch = batch.CheckedIn;

            // Only a checked-in batch needs a lock. Failure throws before any project state is
            // changed.
            if (checkoutBatch && !localService.TryLockBatch(batch))
                throw new Exception(string.Format(Babl.GetString("UnableLockBatch"), batch.Name));

            // A validation already started on this batch is archived as user-cancelled before the
            // batch is taken locally.
            if (batch.CurrentActivityStatus == ActivityStatus.Started && batch.CurrentActivity?.IsValidation == true)
                localService.UpdateManagedBatch(batch, ActivityStatus.Archived, ProjectManager.CurrentUser.Id, Babl.GetString("UserCancelled"), false);

            if (loadProject)
            {
                CloseProject(true);
                ManagedProjectServiceFacade.OpenManagedProject(newProjectId, projectName, false);
            }
            else
            {
                CloseApplicationMenu();
                // Same project and the batch is already checked out locally: there is nothing to
                // download, so only the batch view window is closed.
                if (!checkoutBatch)
                {
                    BatchViewCustomItemMainApp.CloseWindow();
                    return;
                }
            }

            ShowOpeningProgress();
            // Called without wait, so the loop may still finish a pass already in progress while
            // loading starts.
            StopDataUpdate();

            Task task = new Task(() =>
            {
                Node batchNode = null;
                try
                {
                    if (loadProject)
                    {
                        IsLoadingProject = true;
                        Task<Project> t = ManagedProjectServiceFacade.LoadManagedProject();
                        t.RunSynchronously();
                        ManagedProjectServiceFacade.EndLoadManagedProject();
                        // A null project means the load failed. The lock taken above is released,
                        // and the user is sent back to the project list.
                        if (t.Result == null)
                        {
                            if (checkoutBatch)
                                localService.TryUnlockBatch(batch, false);
                            MenuOpenProjects(true);
                            return;
                        }
                        OnFinishLoading(t.Result);
                    }

                    if (checkoutBatch)
                    {
                        Dispatcher.BeginInvoke((Action)delegate
                        {
                            // The progress window is shown through the dispatcher because this
                            // code runs on a task thread. It offers cancel through
                            // CancelBatchCheckout.
                            IdrsProgressWindow.Show(Babl.GetString("Downloading"), Babl.GetString("Preparing"), ManagedProjectServiceFacade.CancelBatchCheckout, null, 100, true, false);
                        });
                        batchNode = BatchCheckOut(localService, batch);
                        if (batchNode == null)
                            return;
                    }
                }
                catch (Exception ex)
                {
                    // Unlock the batch and rethrow, so the fault still reaches the EndTask
                    // continuation.
                    if (batch != null)
                        localService.TryUnlockBatch(batch, false);
                    throw;
                }
                finally
                {
                    // Whatever the outcome, the tree is saved to the project cache, the progress
                    // UI is cleared, and the polling loop is resumed.
                    if (Project.Current != null)
                        Storage.Save(root, Project.Current.Cache);
                    BatchViewCustomItemMainApp.CloseWindow();
                    IsLoadingProject = false;
                    HideModalProgress();
                    StartDataUpdate();
                }

                // Navigation happens only after the finally block, so the UI is already unblocked
                // when the node is selected.
                if (batchNode != null)
                    Dispatcher.Invoke(delegate
                    {
                        Goto(batchNode);
                        this.Focus();
                        CommandManager.InvalidateRequerySuggested();
                    });
            });

            // These options leave only the faulted case, so EndTask runs only when the task
            // throws.
            task.ContinueWith(EndTask, TaskContinuationOptions.AttachedToParent | TaskContinuationOptions.NotOnRanToCompletion | TaskContinuationOptions.NotOnCanceled);
            task.Start();
        }

        /// <summary>
        /// Does nothing while the file menu is open. Otherwise the dialog calls DoCheckOut with the
        /// chosen batches.
        /// </summary>
        private void OnCheckOut(object sender, ExecutedRoutedEventArgs e)
        {
            if (isFileMenuOpened)
                return;
            BatchCheckOutControl.ShowDialog(DoCheckOut);
        }

        /// <summary>
        /// Checks out several batches in one task, oldest LastMod first, and then navigates to the
        /// node of the last batch checked out.
        /// </summary>
        private void DoCheckOut(ManagedBatch[] batches)
        {
            ManagedBatch[] orderedBatches = batches.OrderBy(b => b.LastMod).ToArray();
            ManagedProject project = ManagedProjectServiceFacade.ManagedProject;
            IManagedProjectService localService = ManagedProjectServiceFacade.LocalService;
            localService.InitCancel();
            IdrsProgressWindow.Show(Babl.GetString("Downloading"), Babl.GetString("Preparing"), ManagedProjectServiceFacade.CancelBatchCheckout);
            ShowModalProgress();
            StopDataUpdate();

            Task task = new Task(() =>
            {
                Node batchNode = null;
                ManagedBatch currentBatch = null;
                try
                {
                    int progress = 0;
                    int count = orderedBatches.Length;
                    // With one batch the range passed is 0 rather than 1. Otherwise it is the
                    // batch count, and the index goes up per batch.
                    IdrsProgressWindow.Instance.Reset(count > 1 ? count : 0.0);
                    foreach (ManagedBatch batch in orderedBatches)
                    {
                        currentBatch = batch;
                        // Each batch is locked just before its checkout. A failed lock ends the
                        // loop with a user-facing error.
                        if (!localService.TryLockBatch(batch))
                            throw new UserException(Babl.GetString("LockBatchError"));
                        if (batch.CurrentActivityStatus == ActivityStatus.Started && batch.CurrentActivity?.IsValidation == true)
                            localService.UpdateManagedBatch(batch, ActivityStatus.Archived, ProjectManager.CurrentUser.Id, Babl.GetString("UserCancelled"), false);
                        IdrsProgressWindow.Instance.Set(progress++);
                        IdrsProgressWindow.Instance.SetMessage(batch.DisplayName);
                        batchNode = BatchCheckOut(localService, batch);
                    }
                    IdrsProgressWindow.Instance.Set(progress);
                }
                catch (Exception ex)
                {
                    // Only the batch being processed is unlocked on failure. Batches checked out
                    // earlier in the loop stay checked out.
                    if (currentBatch != null)
                        localService.TryUnlockBatch(currentBatch, false);
                    throw;
                }
                finally
                {
                    Storage.Save(root, Project.Current.Cache);
                    HideModalProgress();
                    StartDataUpdate();
                }

                if (batchNode != null)
                    Dispatcher.Invoke(delegate
                    {
                        Goto(batchNode);
                        this.Focus();
                        CommandManager.InvalidateRequerySuggested();
                    });
            });

            task.ContinueWith(EndTask, TaskContinuationOptions.AttachedToParent | TaskContinuationOptions.NotOnRanToCompletion | TaskContinuationOptions.NotOnCanceled);
            task.Start();
        }

        /// <summary>
        /// Checks in tree nodes in order of their LastMod (Item3). Item2 chooses ForceCheckIn over
        /// CheckIn. After each change, the view moves to a neighbouring node.
        /// </summary>
        private void DoCheckIn(Tuple<Node, bool, long>[] items)
        {
            Tuple<Node, bool, long>[] tupleArray = items.OrderBy(i => i.Item3).ToArray();
            ManagedProject managedProject = ManagedProjectServiceFacade.ManagedProject;
            IManagedProjectService localService = ManagedProjectServiceFacade.LocalService;
            localService.InitCancel();
            IdrsProgressWindow.Show(Babl.GetString("Uploading"), Babl.GetString("Preparing"), ManagedProjectServiceFacade.CancelBatchCheckIn);
            ShowModalProgress();
            StopDataUpdate();

            Task task = new Task(() =>
            {
                int progress = 0;
                int count = tupleArray.Length;
                IdrsProgressWindow.Instance.Reset(count > 1 ? count : 0.0);
                foreach (Tuple<Node, bool, long> tuple in tupleArray)
                {
                    LocalCommands set = tuple.Item2 ? LocalCommands.ForceCheckIn : LocalCommands.CheckIn;
                    Node nextSibling = tuple.Item1.GetNextSibling();
                    Node prevSibling = tuple.Item1.GetPrevSibling();
                    Node realParent = tuple.Item1.RealParent;
                    // The node to show after check-in is the next sibling, then the previous one,
                    // then the parent. It is picked before the node leaves the tree.
                    Node edited = nextSibling ?? prevSibling ?? realParent;
                    // Cancellation is reset per item, so cancelling one upload does not also skip
                    // the ones after it.
                    localService.InitCancel();
                    bool changed = false;
                    try
                    {
                        IdrsProgressWindow.Instance.Set(progress++);
                        IdrsProgressWindow.Instance.SetMessage(tuple.Item1.RealDisplayName);
                        changed = CheckIn(set, tuple.Item1, edited, false, false);
                    }
                    finally
                    {
                        // The view is refreshed in finally only when CheckIn reported a change. An
                        // exception still propagates, stops the loop and reaches EndTask.
                        if (changed)
                            Dispatcher.BeginInvoke(() =>
                            {
                                Show(edited, false, false, false);
                                OnPropertyChanged(nameof(Node));
                            });
                    }
                }
                IdrsProgressWindow.Instance.Set(progress);
                localService.InitCancel();
            });
            task.ContinueWith(EndTask, TaskContinuationOptions.AttachedToParent | TaskContinuationOptions.NotOnRanToCompletion | TaskContinuationOptions.NotOnCanceled);
            task.Start();
        }

        /// <summary>
        /// Discards local copies of batches, ordered by LastMod (Item2). A batch the project still
        /// knows is handed back to the service. An unknown batch is deleted there. Either way its
        /// user setting is removed.
        /// </summary>
        private void DoDiscard(Tuple<Node, long>[] items)
        {
            Tuple<Node, long>[] tupleArray = items.OrderBy(i => i.Item2).ToArray();
            ManagedProject managedProject = ManagedProjectServiceFacade.ManagedProject;
            IManagedProjectService localService = ManagedProjectServiceFacade.LocalService;
            localService.InitCancel();
            IdrsProgressWindow.Show(Babl.GetString("Discard"), Babl.GetString("Preparing"), ManagedProjectServiceFacade.CancelBatchCheckIn);
            ShowModalProgress();
            StopDataUpdate();

            Task task = new Task(() =>
            {
                Node node = null;
                int progress = 0;
                int count = tupleArray.Length;
                IdrsProgressWindow.Instance.Reset(count > 1 ? count : 0.0);
                foreach (Tuple<Node, long> tuple in tupleArray)
                {
                    // The node to show afterwards is taken only from the first item's neighbours.
                    if (node == null)
                    {
                        Node nextSibling = tuple.Item1.GetNextSibling();
                        Node prevSibling = tuple.Item1.GetPrevSibling();
                        Node realParent = tuple.Item1.RealParent;
                        node = nextSibling ?? prevSibling ?? realParent;
                    }
                    IdrsProgressWindow.Instance.Set(progress++);
                    IdrsProgressWindow.Instance.SetMessage(tuple.Item1.RealDisplayName);
                    ItemWithFields itemWithFields = tuple.Item1.GetItemWithFields();
                    // Nodes without an item carrying fields are skipped, but they still advance
                    // the progress.
                    if (itemWithFields == null)
                        continue;
                    ManagedBatch batch = managedProject.Batches.LockedToArray().FirstOrDefault(b => b.Id == itemWithFields.Id);
                    // CheckInManagedBatch is called with true here. Ids not found in the project's
                    // batches are deleted on the service instead.
                    if (batch != null)
                        localService.CheckInManagedBatch(batch, true);
                    else
                        localService.DeleteManagedBatch(itemWithFields.Id).RunSynchronously();
                    localService.DeleteUserSetting(itemWithFields.Id).RunSynchronously();
                }
                IdrsProgressWindow.Instance.Set(progress);
                if (node != null)
                    Dispatcher.Invoke(() => Goto(node));
                localService.InitCancel();
            });
            task.ContinueWith(EndTask, TaskContinuationOptions.AttachedToParent | TaskContinuationOptions.NotOnRanToCompletion | TaskContinuationOptions.NotOnCanceled);
            task.Start();
        }

        /// <summary>
        /// Removes a batch from the tree, if present, then deletes it on the service when a lock
        /// can be taken. Afterwards the next sibling, previous sibling or parent is shown.
        /// </summary>
        private void OnDeleteBatch(ManagedBatch managedBatch)
        {
            if (managedBatch == null)
                return;

            IManagedProjectService localService = ManagedProjectServiceFacade.LocalService;
            Node itemToShow = null;
            Node node = root.Find(managedBatch.Id, ItemType.Batch);
            if (node != null)
            {
                itemToShow = node.GetNextSibling() ?? node.GetPrevSibling() ?? node.RealParent;
                // isDeleting is raised only around the tree Delete call.
                isDeleting = true;
                Delete(true, true, false, new[] { node });
                isDeleting = false;
            }

            // A batch that cannot be locked is still removed from the tree but is not deleted on
            // the service.
            if (localService.TryLockBatch(managedBatch))
                localService.DeleteManagedBatch(managedBatch.Id).RunSynchronously();
            if (itemToShow == null)
                return;
            Show(itemToShow, true, true, false, true);
        }

        /// <summary>
        /// Carries out a scan requested through command-line options, once. It is called from the
        /// load continuation, so it marshals itself to the UI thread first.
        /// </summary>
        private void CreateAndScan()
        {
            if (cmdOptions == null || !cmdOptions.Scan)
                return;
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke(new Action(CreateAndScan));
                return;
            }

            // A source folder that exists but holds no files cancels the whole request, and the
            // options stay uncleared.
            if (cmdOptions.Scan && !string.IsNullOrEmpty(cmdOptions.FromFolder) && Directory.Exists(cmdOptions.FromFolder) && !Directory.GetFiles(cmdOptions.FromFolder).Any())
                return;

            if (cmdOptions.NewBatch)
                OnCreate(ItemType.Batch, true);
            else if (cmdOptions.NewDocument)
                OnCreate(ItemType.Document, true);

            // The project's input type is swapped out only for this scan and restored afterwards.
            InputType inputType = Project.Current.InputType;
            if (!string.IsNullOrEmpty(cmdOptions.FromFolder))
            {
                // Folder input deletes files after reading, runs without prompts, and sorts by
                // name or by creation date, as the options ask.
                Project.Current.InputType = new InputType("InputFile", "IRIScanPro5InputFile", "IRIScanPro5InputFile");
                InputFileSettings settings = Project.Current.InputType.Settings as InputFileSettings;
                settings.DeleteAfter = true;
                settings.IsInteractive = false;
                settings.Sorting = cmdOptions.SortByName ? SortMode.SortedByName : SortMode.SortedByCreationDate;
                // The folder is wrapped in quotes so the path expression evaluates to a string
                // literal.
                settings.Filepath.Expression = "\"" + cmdOptions.FromFolder + "\"";
            }
            Scan();
            // Clearing the options makes later calls return at the first check.
            cmdOptions.Clear();
            Project.Current.InputType = inputType;
        }

        /// <summary>
        /// Opens a managed project and loads it with two continuations. The first handles a
        /// successful or null result, and the second handles a fault. Exactly one runs, and the
        /// other ends cancelled. Reporting is muted for the load.
        /// </summary>
        private async void LoadManagedProject(Guid projectId, string projectName)
        {
            if (!ManagedProjectServiceFacade.OpenManagedProject(projectId, projectName, false))
            {
                MenuOpenProjects(true);
                return;
            }

            ManagedProjectServiceFacade.InitCancel();
            IsLoadingProject = true;
            Reporting.Muted = true;
            ShowOpeningProgress();
            Task<Project> getProjectTask = ManagedProjectServiceFacade.LoadManagedProject();
            Task tContinued = getProjectTask.ContinueWith(delegate (Task<Project> t)
            {
                ManagedProjectServiceFacade.EndLoadManagedProject();
                if (t.Result == null)
                {
                    MenuOpenProjects(true);
                    IsLoadingProject = false;
                    HideModalProgress();
                    Application.Current.Dispatcher.Invoke(() => throw new Exception(Babl.GetString("LoadingProjectError")));
                }
                OnFinishLoading(t.Result);
                IsLoadingProject = false;
                Reporting.Muted = false;
                HideModalProgress();
                // Runs the pending command-line scan, if any, once the project is loaded.
                CreateAndScan();
            }, TaskContinuationOptions.AttachedToParent | TaskContinuationOptions.NotOnFaulted | TaskContinuationOptions.NotOnCanceled);

            // Runs only when the load task faulted. It reports the fault through EndTask and
            // clears the loading UI.
            Task tContinued2 = getProjectTask.ContinueWith(delegate (Task<Project> t)
            {
                EndTask(t);
                IsLoadingProject = false;
                HideModalProgress();
            }, TaskContinuationOptions.AttachedToParent | TaskContinuationOptions.NotOnRanToCompletion | TaskContinuationOptions.NotOnCanceled);

            getProjectTask.Start();
            try
            {
                // If the load faulted, the first await throws. tContinued is then cancelled, not
                // faulted, so the fault path is left to tContinued2.
                await getProjectTask;
                await tContinued;
            }
            catch (Exception ex)
            {
                // Only a fault in the success path, such as the null-result exception, is reported
                // here.
                if (tContinued.IsFaulted)
                {
                    EndTask(tContinued);
                    IsLoadingProject = false;
                    HideModalProgress();
                }
            }

            // Awaiting tContinued2 waits for the fault path. After a successful load it is
            // cancelled, and the exception that raises is swallowed.
            try
            {
                await getProjectTask;
                await tContinued2;
            }
            catch (Exception ex)
            { }
        }
    }
}
