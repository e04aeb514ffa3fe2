/*
 * Shows one managed batch in the main application and binds unlock and resend commands to it.
 * Unlike the batch view item, its CanExecute handlers evaluate the batch state on every query
 * instead of caching flags, so Update only asks WPF to re-query. Resend goes through the static
 * ManagedProjectServiceFacade, while unlock uses the local service. The static members are shared
 * by every instance: the open-and-import callbacks used on double-click, and a ContentDialog that
 * CloseWindow accepts.
 */
namespace IPSxManager
{
    #region Namespaces .NET
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;
    using System.Windows.Input;
    #endregion

    #region Namespaces Others
    #endregion

    #region Namespaces IPSx
    using RenvaVel;
    using IPSxCore;
    using CyvaTixApi;

    using WPFLocalizeExtension.Engine;
    #endregion

    /// <summary>
    /// Logique d'interaction pour BatchViewCustomItemMainApp.xaml
    /// </summary>
    public partial class BatchViewCustomItemMainApp : EditableControl
    {
        #region Members
        private ManagedBatch SelectedBatch;
        /// <summary>
        /// Static, so it is shared by all instances. Each constructor clears it, so a dialog
        /// assigned before another instance is created is lost.
        /// </summary>
        public static ContentDialog parent;
        /// <summary>
        /// Both callbacks are set from outside. HandleDoubleClick calls them without null checks,
        /// so both must be assigned before a double-click.
        /// </summary>
        public static Action<ManagedBatch> OpenAndImportCallback { get; set; }
        public static Func<ManagedBatch, bool> CanOpenAndImportCallback { get; set; }

        private IManagedProjectService localService = null;

        #endregion

        #region Constructor Destructor

        public BatchViewCustomItemMainApp(ManagedBatch selectedBatch)
        {
            localService = ManagedProjectServiceFacade.LocalService;
            SelectedBatch = selectedBatch;
            this.DataContext = selectedBatch;
            this.InitializeComponent();
            parent = null;
            CommandBindings.Add(new CommandBinding(ProjectManagerCommands.UnlockBatchCommand, new ExecutedRoutedEventHandler(OnUnlockBatch), new CanExecuteRoutedEventHandler(CanUnlockBatch)));
            CommandBindings.Add(new CommandBinding(ProjectManagerCommands.ResendBatchCommand, new ExecutedRoutedEventHandler(OnResendBatch), new CanExecuteRoutedEventHandler(CanResendBatch)));
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Resend is enabled only for a non-null batch that has at least one authorized project
        /// activity, is checked in and has status Rejected. For example, a checked-in Rejected
        /// batch with no authorized activity stays disabled. For a null batch, CanExecute is left
        /// at its default of false.
        /// </summary>
        private void CanResendBatch(object sender, CanExecuteRoutedEventArgs e)
        {
            ManagedBatch current = SelectedBatch;
            if (current == null)
            {
                return;
            }
            // This is always true at this point because null returned above. The checks below can
            // only narrow it.
            e.CanExecute = (current != null);
            bool hasAuthorizedActivity = false;
            foreach (Activity activity in current.ProjectActivities)
            {
                if (activity.IsAuthorized)
                {
                    hasAuthorizedActivity = true;
                    break;
                }
            }
            if (!hasAuthorizedActivity)
            {
                e.CanExecute = false;
            }
            else
            {
                if (e.CanExecute)
                {
                    e.CanExecute = current.CheckedIn;
                }
                if (e.CanExecute)
                {
                    e.CanExecute = current.CurrentActivityStatus == ActivityStatus.Rejected;
                }
            }
        }

        /// <summary>
        /// Checked-out state and Rejected status are checked again because the batch may have
        /// changed since CanExecute ran. The batch is then locked, reset to status None with the
        /// current user's id and unlocked.
        /// </summary>
        private void OnResendBatch(object sender, ExecutedRoutedEventArgs e)
        {
            ManagedBatch current = SelectedBatch;
            if ((current == null) || current.CheckedOut)
            {
                return;
            }
            if (current.CurrentActivityStatus != ActivityStatus.Rejected)
            {
                return;
            }
            // If the lock cannot be taken, an error is shown and the batch is left unchanged.
            if (!ManagedProjectServiceFacade.TryLockBatch(current))
            {
                CMessageBox.Show(string.Format(Babl.GetString("UnableLockBatch"), current.DisplayName), Babl.GetString("Error"), eMessageBoxButton.OK, eMessageBoxImage.Error);
                return;
            }
            ManagedProjectServiceFacade.UpdateManagedBatch(current, ActivityStatus.None, ProjectManager.CurrentUser.Id, "", false);
            if (!ManagedProjectServiceFacade.TryUnlockBatch(current, false))
            {
                CMessageBox.Show(string.Format(Babl.GetString("UnableUnlockBatch"), current.DisplayName), Babl.GetString("Error"), eMessageBoxButton.OK, eMessageBoxImage.Error);
            }
            this.Update();
            SelectedBatch.Update(SelectedBatch);
        }

        /// <summary>
        /// Dispatcher.Invoke runs the check on the UI thread and blocks the caller until it
        /// finishes, so this can be called from any thread. It does nothing if no dialog is set or
        /// the dialog is not visible.
        /// </summary>
        public static void CloseWindow()
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                if (parent != null && parent.IsVisible)
                {
                    parent.Accept();
                }
            });
        }

        /// <summary>
        /// No flags are cached here, so a re-query is enough to refresh the command states.
        /// </summary>
        private void Update()
		{
			CommandManager.InvalidateRequerySuggested();
		}

		private void CanUnlockBatch(object sender, CanExecuteRoutedEventArgs e)
		{
			// This is evaluated on every re-query. It needs the Administrate permission, a
			// checked-out batch and at least one image.
			e.CanExecute = SecurityManager.HasPermissions(new[] { "Administrate" }) && SelectedBatch != null && SelectedBatch.CheckedOut && SelectedBatch.ImageCount > 0;
		}

		private void OnUnlockBatch(object sender, ExecutedRoutedEventArgs e)
		{
            if (SelectedBatch == null)
            {
                return;
            }

            if (this.localService == null)
            {
                return;
            }

            // This is the same two-step unlock as the batch view item. The warning can cancel the
            // unlock, and the call with true runs whether or not the first attempt succeeded.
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
        #endregion

        /// <summary>
        /// The open-and-import callback runs only when the gate callback returns true for this
        /// batch.
        /// </summary>
        protected void HandleDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (CanOpenAndImportCallback(SelectedBatch))
            {
                OpenAndImportCallback(SelectedBatch);
            }
        }
    }
}
