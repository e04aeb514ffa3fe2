/*
 * Shows one managed batch's details and history log, newest entry first, and binds four batch
 * commands to it: next activity, restart activity, unlock and delete. Whether each command is
 * allowed is worked out by Init from the batch state and the local service's lock checks, then
 * cached in flags that the CanExecute handlers only read. The next and restart handlers lock the
 * batch, update it through the local service and unlock it again. The unlock handler releases the
 * lock. Each of these three then calls Update to recompute the flags and make WPF re-query command
 * states. Delete instead closes the enclosing ContentDialog by accepting it.
 */
namespace IPSxManager
{
    #region Namespaces .NET
    #endregion

    #region Namespaces Others
    #endregion

    #region Namespaces IPSx
    using RenvaVel;
    using IPSxCore;
    using CyvaTixApi;
    using System.Collections.Generic;
    using System.Windows.Controls;
    using System.Windows.Input;

    using WPFLocalizeExtension.Engine;
    #endregion

    /// <summary>
    /// Logique d'interaction pour BatchViewCustomItem.xaml
    /// </summary>
    public partial class BatchViewCustomItem : EditableControl
	{
		#region Members
        /// <summary>
        /// The batch this control displays and acts on. It is also the DataContext, so XAML
        /// bindings read its properties.
        /// </summary>
        private ManagedBatch SelectedBatch;
        /// <summary>
        /// Cached results of the Can* predicates, filled by Init at construction and again by
        /// Update after an action. The CanExecute handlers return these flags without calling the
        /// service.
        /// </summary>
        private bool canNext = false;
        private bool canRestart = false;
        private bool canDelete = false;
        private bool canUnlock = false;
        /// <summary>
        /// Taken from ManagedProjectServiceFacade.LocalService at construction. The restart, unlock
        /// and delete handlers return early when it is null.
        /// </summary>
        private IManagedProjectService localService = null;
		#endregion

		#region Constructor Destructor

        public BatchViewCustomItem(ManagedBatch selectedBatch)
		{
            localService = ManagedProjectServiceFacade.LocalService;
            SelectedBatch = selectedBatch;
            this.DataContext = selectedBatch;
            this.InitializeComponent();

            // Inserting every entry at index 0 reverses the order. For a log A, B, C the list
            // becomes C, B, A, so the last entry in HistoryLog is shown first and the batch's own
            // collection is not reordered.
            List<HistoryLogEntry> HistoryLogSorted = new List<HistoryLogEntry>();
            foreach (HistoryLogEntry historyLog in selectedBatch.HistoryLog)
            {
                HistoryLogSorted.Insert(0, historyLog);
            }
            this.ListLog.ItemsSource = HistoryLogSorted;

            // The flags are computed once here and are refreshed only by Update.
            Init();
            // Each command pairs an Executed handler with a CanExecute handler that only reads its
            // cached flag.
            CommandBindings.Add(new CommandBinding(ProjectManagerCommands.NextActivityCommand, new ExecutedRoutedEventHandler(OnNextActivity), new CanExecuteRoutedEventHandler(CanNextActivity)));
            CommandBindings.Add(new CommandBinding(ProjectManagerCommands.RestartActivityCommand, new ExecutedRoutedEventHandler(OnRestartActivity), new CanExecuteRoutedEventHandler(CanRestartActivity)));
            CommandBindings.Add(new CommandBinding(ProjectManagerCommands.UnlockBatchCommand, new ExecutedRoutedEventHandler(OnUnlockBatch), new CanExecuteRoutedEventHandler(CanUnlockBatch)));
            CommandBindings.Add(new CommandBinding(ProjectManagerCommands.DeleteBatchCommand, new ExecutedRoutedEventHandler(OnDeleteBatch), new CanExecuteRoutedEventHandler(CanDeleteBatch)));
        }			
		#endregion

		#region Private Methods
        /// <summary>
        /// Next is allowed only when the batch has a parent, its current activity is Done and the
        /// service says it can be locked. A null batch gives false.
        /// </summary>
        private bool CanNextActivity(ManagedBatch current)
        {
            if (current != null &&
                current.Parent != null &&
                current.CurrentActivityStatus == ActivityStatus.Done)
            {
                if (localService.CanLockBatch(current.Id))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Restart accepts any status except None, with the same parent and lock checks as Next.
        /// </summary>
        private bool CanRestartActivity(ManagedBatch current)
        {
            if (current != null &&
                current.Parent != null &&
                current.CurrentActivityStatus != ActivityStatus.None)
            {
                if (localService.CanLockBatch(current.Id))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Delete is refused for a null batch, a batch without a parent or a checked-out batch.
        /// Otherwise the service's lock check decides.
        /// </summary>
        private bool CanDeleteBatch(ManagedBatch current)
        {
            if (current == null ||
                current.Parent == null)
            {
                return false;
            }

            if (current.CheckedOut)
            {
                return false;
            }
            return localService.CanLockBatch(current.Id);
        }
        
        /// <summary>
        /// Unlock needs a parent and a non-null Owner. The service's CanUnlockBatch gives the final
        /// answer.
        /// </summary>
        private bool CanUnlockBatch(ManagedBatch current)
		{
            if (current == null ||
                current.Parent == null)
            {
                return false;
            }

            if (current.Owner == null)
            {
                return false;
            }
            return localService.CanUnlockBatch(current.Id);
        }

        private void Init()
        {
            this.canNext = CanNextActivity(SelectedBatch);
            this.canRestart = CanRestartActivity(SelectedBatch);
            this.canDelete = CanDeleteBatch(SelectedBatch);
            this.canUnlock = CanUnlockBatch(SelectedBatch);
        }

        /// <summary>
        /// Without InvalidateRequerySuggested, WPF would keep showing the old enabled states until
        /// it re-queried on its own.
        /// </summary>
        private void Update()
        {
            Init();
            CommandManager.InvalidateRequerySuggested();
        }

        private void CanNextActivity(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.canNext;
        }

        /// <summary>
        /// The batch is advanced first, then locked, written with status None and the current
        /// user's id, and unlocked. If locking fails, an error is shown and Update is skipped, so
        /// the flags stay as they were.
        /// </summary>
        private void OnNextActivity(object sender, ExecutedRoutedEventArgs e)
        {
            ProjectManagerHelper.NextActivity(SelectedBatch);
            if (localService.TryLockBatch(SelectedBatch))
            {
                // The last argument is true here and false in OnRestartActivity. This is the only
                // difference between the two update calls.
                localService.UpdateManagedBatch(SelectedBatch, ActivityStatus.None, ProjectManager.CurrentUser.Id, "", true);
                // A failed unlock is reported, but Update still runs because the batch was already
                // written.
                if (!localService.TryUnlockBatch(SelectedBatch, false))
                {
                    CMessageBox.Show(string.Format(Babl.GetString("UnableUnlockBatch"), SelectedBatch.DisplayName), Babl.GetString("Error"), eMessageBoxButton.OK, eMessageBoxImage.Error);
                }
            }
            else
            {
                CMessageBox.Show(string.Format(Babl.GetString("UnableLockBatch"), SelectedBatch.DisplayName), Babl.GetString("Error"), eMessageBoxButton.OK, eMessageBoxImage.Error);
                return;
            }
            Update();
        }

        private void CanRestartActivity(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.canRestart;
        }

        private void OnRestartActivity(object sender, ExecutedRoutedEventArgs e)
        {
            if (this.localService == null)
            {
                return;
            }

            // This follows the same lock, update and unlock sequence as OnNextActivity, but
            // without advancing the activity first.
            if (localService.TryLockBatch(SelectedBatch))
            {
                localService.UpdateManagedBatch(SelectedBatch, ActivityStatus.None, ProjectManager.CurrentUser.Id, "", false);
                if (!localService.TryUnlockBatch(SelectedBatch, false))
                {
                    CMessageBox.Show(string.Format(Babl.GetString("UnableUnlockBatch"), SelectedBatch.DisplayName), Babl.GetString("Error"), eMessageBoxButton.OK, eMessageBoxImage.Error);
                }
            }
            else
            {
                CMessageBox.Show(string.Format(Babl.GetString("UnableLockBatch"), SelectedBatch.DisplayName), Babl.GetString("Error"), eMessageBoxButton.OK, eMessageBoxImage.Error);
                return;
            }
            Update();
        }

        private void CanUnlockBatch(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.canUnlock;
        }

        /// <summary>
        /// Unlocking first tries a call with false. If that fails, the user is warned that another
        /// application holds the lock and can cancel with No. The call with true then runs whether
        /// or not the first attempt succeeded.
        /// </summary>
        private void OnUnlockBatch(object sender, ExecutedRoutedEventArgs e)
        {
            if (this.localService == null)
            {
                return;
            }

            if (SelectedBatch.Owner == null)
            {
                return;
            }

            if (!this.localService.TryUnlockBatch(SelectedBatch, false))
            {
                if (CMessageBox.Show(Babl.GetString("BatchLockOtherApp"),
                    Babl.GetString("UnlockBatch"),
                    eMessageBoxButton.YesNo, eMessageBoxImage.Warning) == eMessageBoxResult.No)
                {
                    return;
                }
            }

            if (!this.localService.TryUnlockBatch(SelectedBatch, true))
            {
                CMessageBox.Show(string.Format(Babl.GetString("UnableUnlockBatch"), SelectedBatch.DisplayName), Babl.GetString("Error"), eMessageBoxButton.OK, eMessageBoxImage.Error);
            }

            Update();
            SelectedBatch.Update(SelectedBatch);

        }

        private void CanDeleteBatch(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.canDelete;
        }

        /// <summary>
        /// Deletion requires taking the lock first. If locking fails, an error is shown and nothing
        /// is deleted.
        /// </summary>
        private void OnDeleteBatch(object sender, ExecutedRoutedEventArgs e)
        {
            if (this.localService == null)
            {
                return;
            }

            if (!localService.TryLockBatch(SelectedBatch))
            {
                CMessageBox.Show(string.Format(Babl.GetString("UnableLockBatch"), SelectedBatch.DisplayName), Babl.GetString("Error"), eMessageBoxButton.OK, eMessageBoxImage.Error);
                return;
            }
            // RunSynchronously runs the returned task on the calling thread and blocks until it
            // ends, so the dialog is accepted only after the delete call has finished.
            localService.DeleteManagedBatch(SelectedBatch.Id).RunSynchronously();
            // If this control is not hosted inside a ContentDialog, FindAncestor yields null and
            // nothing is closed.
            ContentDialog ownerDialog = Helper.FindAncestor<ContentDialog>(this);
            if (ownerDialog != null)
            {
                ownerDialog.Accept();
            }

        }
		#endregion
	}
}
