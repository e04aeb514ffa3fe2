/*
 * A WPF dashboard lists the batches of the selected Dashboard and lets the user filter, sort,
 * delete, unlock, inspect and move them between activities. The dashboard's full AllBatches
 * collection is the source, and Items holds only the batches that pass every column filter;
 * collection, property and filter-popup events feed UpdateFilter, which adds or removes single
 * batches so Items follows the filters. Column headers cycle the list's sort through ascending,
 * descending and none. The static SelectedBatch, set when the list selection changes, drives the
 * CanExecute checks and handlers of the routed commands bound in the constructor.
 */
using RenvaVel;
using IPSxCore;
using CyvaTixApi;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Engine = WPFLocalizeExtension.Engine;

namespace IPSxManager
{
    public partial class DashboardView : UserControl
    {
        /// <summary>
        /// Sort state of the one column currently sorted; None means the list shows the collection
        /// in its own order.
        /// </summary>
        private enum SortDirection
        {
            None,
            Ascending,
            Descending
        }

        /// <summary>
        /// Filtered subset of Batches shown in the list; UpdateFilter and OnCollectionChanged keep
        /// it matching IsVisible, and Contains checks stop a batch from being added twice.
        /// </summary>
        private readonly ObservableCollectionEx<ManagedBatch> _items = new ObservableCollectionEx<ManagedBatch>();

        public ObservableCollectionEx<ManagedBatch> Items
        {
            get { return _items; }
        }

        /// <summary>
        /// Static, so it is shared by every DashboardView instance; the constructor resets it and
        /// BatchList_SelectionChanged sets it.
        /// </summary>
        public static ManagedBatch SelectedBatch;

        private readonly IManagedProjectService _localService;

        private Dashboard _dashboard;

        /// <summary>
        /// Full, unfiltered batch collection; null when no Dashboard was selected, and then the
        /// constructor and UpdateFilter throw on it.
        /// </summary>
        private ObservableCollectionEx<ManagedBatch> Batches
        {
            get
            {
                if (_dashboard == null)
                    return null;
                return _dashboard.AllBatches;
            }
        }

        public Dashboard Dashboard
        {
            get { return _dashboard; }
        }

        /// <summary>
        /// sortDirection is shared by all columns, so a click on a new header first resets the old
        /// one to None, and the new header then starts at Ascending.
        /// </summary>
        private string sortProperty;
        private SortDirection sortDirection = SortDirection.None;
        private GridViewColumnHeader lastHeaderClicked;

        /// <summary>
        /// Value lists for the name, project and user filters are rebuilt from the current batches
        /// by UpdateEnumFilter whenever their popup opens.
        /// </summary>
        private List<EnumItem> _displayNameFilters = new List<EnumItem>();
        private List<EnumItem> _projectDisplayNameFilters = new List<EnumItem>();
        private readonly DateFilter _dateFilter = new DateFilter();

        /// <summary>
        /// Fixed list that is never rebuilt; IsVisibleActivity matches the Value of these entries
        /// against CurrentActivityName.
        /// </summary>
        private List<EnumItem> _activityFilters = new List<EnumItem>
        {
            new EnumItem(Engine.Babl.GetString("ActivityCapture"), "Capture"),
            new EnumItem(Engine.Babl.GetString("ActivityValidation"), "Validation"),
            new EnumItem(Engine.Babl.GetString("ActivityExportation"), "Exportation"),
        };

        /// <summary>
        /// Fixed list; IsVisibleActivityStatus matches these entries against
        /// CurrentActivityStatusName.
        /// </summary>
        private List<EnumItem> _activityStatusFilters = new List<EnumItem>
        {
            new EnumItem(Engine.Babl.GetString("ActivityStatusReady"), "Ready"),
            new EnumItem(Engine.Babl.GetString("ActivityStatusOnError"), "OnError"),
            new EnumItem(Engine.Babl.GetString("ActivityStatusCompleted"), "Completed"),
            new EnumItem(Engine.Babl.GetString("ActivityStatusInProgress"), "InProgress"),
            new EnumItem(Engine.Babl.GetString("ActivityStatusDiscarded"), "Discarded"),
        };

        private List<EnumItem> _activityStatusUserFilters = new List<EnumItem>();

        public DashboardView()
        {
            InitializeComponent();
            SelectedBatch = null;
            _localService = ManagedProjectServiceFacade.LocalService;

            // ProjectManagerHelper.SelectedData must be a Dashboard here, since the subscriptions
            // below dereference Batches.
            _dashboard = ProjectManagerHelper.SelectedData as Dashboard;
            DataContext = this;

            CommandBindings.Add(new CommandBinding(ProjectManagerCommands.UnlockBatchCommand, OnUnlockBatch, CanUnlockBatch));
            CommandBindings.Add(new CommandBinding(ProjectManagerCommands.MoveToValidationCommand, OnMoveToValidation, CanMoveToValidation));
            CommandBindings.Add(new CommandBinding(ProjectManagerCommands.MoveToExportCommand, OnMoveToExport, CanMoveToExport));
            CommandBindings.Add(new CommandBinding(RenvaVel.Commands.Delete.Command, OnDelete, CanDelete));
            CommandBindings.Add(new CommandBinding(RenvaVel.Commands.History.Command, OnEdit, CanEdit));
            
            FilterPopup.FilterPopupChangedEvent += FilterPopupChanged;
            Batches.ItemPropertyChanged += OnItemPropertyChanged;
            Batches.CollectionChanged += OnCollectionChanged;
            Loaded += OnLoaded;
        }

        /// <summary>
        /// With updateCounters false the call does nothing.
        /// </summary>
        public void Refresh(bool updateCounters)
        {
            if (updateCounters)
            {
                Pie.Refresh();
            }
        }

        /// <summary>
        /// Re-evaluates every batch, used after the filters change or the view loads.
        /// </summary>
        private void UpdateFilter()
        {
            foreach (var batch in Batches)
                UpdateFilter(batch);
        }

        private void UpdateFilter(ManagedBatch batch)
        {
            // Property and collection events can come from other threads; Dispatcher.Invoke reruns
            // the call on the UI thread and waits for it, because Items is bound to the list.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    UpdateFilter(batch);
                }));
                return;
            }

            // Header icons are refreshed on every call, even for a null sender, before the null
            // check.
            SetHeaderIcons();

            if (batch == null)
                return;

            // Adds the batch when it passes the filters and is missing, removes it when it fails
            // and is present, and leaves Items unchanged otherwise.
            if (IsVisible(batch))
            {
                if (!Items.Contains(batch))
                {
                    Items.Add(batch);
                }
            }
            else if (Items.Contains(batch))
            {
                Items.Remove(batch);
            }
        }

        public void OnItemPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            UpdateFilter(sender as ManagedBatch);
        }

        public void OnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs args)
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(new Action(() => OnCollectionChanged(sender, args)));
                return;
            }

            // A Replace change carries both lists, so the new batch is added before the old one is
            // removed.
            if (args.NewItems != null)
            {
                foreach (var batch in args.NewItems.Cast<ManagedBatch>())
                {
                    // New batches join Items only when they pass the current filters; removed
                    // batches leave Items whether or not they were shown.
                    if (IsVisible(batch))
                        _items.Add(batch);
                }
            }

            if (args.OldItems != null)
            {
                foreach (var batch in args.OldItems.Cast<ManagedBatch>())
                    _items.Remove(batch);
            }
        }

        public void OnLoaded(object sender, RoutedEventArgs e)
        {
            UpdateFilter();
        }
        #region Sorting

        /// <summary>
        /// Each click on the same header cycles None, Ascending, Descending, None; clicks on the
        /// padding header are ignored.
        /// </summary>
        private void OnColumnHeaderClick(object sender, RoutedEventArgs e)
        {
            var columnHeader = e.OriginalSource as GridViewColumnHeader;

            if (columnHeader == null || columnHeader.Role == GridViewColumnHeaderRole.Padding)
                return;

            // Resets the previous column's arrows and sortDirection to None, so the cycle below
            // restarts at Ascending for the new column.
            if (lastHeaderClicked != null && columnHeader != lastHeaderClicked)
            {
                Sort(lastHeaderClicked, SortDirection.None);
            }

            SortDirection direction;

            if (sortDirection == SortDirection.None)
            {
                direction = SortDirection.Ascending;
            }
            else if (sortDirection == SortDirection.Ascending)
            {
                direction = SortDirection.Descending;
            }
            else
            {
                direction = SortDirection.None;
            }

            Sort(columnHeader, direction);
        }

        private void Sort(GridViewColumnHeader columnHeader, SortDirection direction)
        {
            string propertyName;
            // The sort key is the binding path of the column when it has one, else its header
            // text, else "Name"; DisplayMemberBinding must be a Binding for the cast to succeed.
            var binding = columnHeader.Column.DisplayMemberBinding;
            if (binding != null)
            {
                propertyName = ((Binding)binding).Path.Path;
            }
            else
            {
                propertyName = columnHeader.Column.Header as string;
            }

            if (propertyName == null)
                propertyName = "Name";

            SortBy(propertyName, direction);


            // The header template must define Path elements named ArrowUp and ArrowDown, because
            // both are used without null checks.
            var contentPresenter = Utilities.FindVisualChild<ContentPresenter>(columnHeader);

            var arrowUp = (System.Windows.Shapes.Path)columnHeader.Column.HeaderTemplate.FindName("ArrowUp", contentPresenter);
            var arrowDown = (System.Windows.Shapes.Path)columnHeader.Column.HeaderTemplate.FindName("ArrowDown", contentPresenter);


            // Ascending shows the ArrowDown path and Descending the ArrowUp path; None hides both.
            if (direction == SortDirection.Ascending)
            {
                arrowUp.Visibility = Visibility.Hidden;
                arrowDown.Visibility = Visibility.Visible;
            }
            else if (direction == SortDirection.Descending)
            {
                arrowDown.Visibility = Visibility.Hidden;
                arrowUp.Visibility = Visibility.Visible;
            }
            else
            {
                arrowDown.Visibility = Visibility.Hidden;
                arrowUp.Visibility = Visibility.Hidden;
            }

            lastHeaderClicked = columnHeader;
          
        }

        private void SortBy(string property, SortDirection direction)
        {
            this.sortProperty = property;
            this.sortDirection = direction;
            // Starts at Ascending so that None has a value too, but for None no description is
            // added below.
            ListSortDirection listSortDirection = ListSortDirection.Ascending;
            if (this.sortDirection == SortDirection.Ascending)
            {
                listSortDirection = ListSortDirection.Ascending;
            }
            else if (this.sortDirection == SortDirection.Descending)
            {
                listSortDirection = ListSortDirection.Descending;
            }
            // Clearing first leaves at most one sort description, so only the last clicked column
            // orders the list.
            this.BatchList.Items.SortDescriptions.Clear();
            if (direction != SortDirection.None && !String.IsNullOrEmpty(property))
            {
                this.BatchList.Items.SortDescriptions.Add(new SortDescription(property, listSortDirection));
            }
        }


        /// <summary>
        /// Walks up the visual tree from the clicked filter button until it reaches the header that
        /// contains it, or returns null at the root.
        /// </summary>
        private static GridViewColumnHeader GetColumnHeader(DependencyObject element)
        {
            while (element != null)
            {
                var result = element as GridViewColumnHeader;

                if (result != null)
                    return result;

                element = VisualTreeHelper.GetParent(element);
            }

            return null;
        }

        #endregion

        /// <summary>
        /// Each IsVisible* check passes every batch when all entries are checked, and also when the
        /// list is empty, since All is true for an empty list; otherwise the batch's value must
        /// equal a checked entry. Example: with only Ready checked among the statuses, a batch
        /// whose status is OnError is hidden.
        /// </summary>
        private bool IsVisibleDisplayName(ManagedBatch batch)
        {
            if (_displayNameFilters.All(filter => filter.IsChecked))
                return true;

            return _displayNameFilters.Any(filter => filter.IsChecked && filter.Value == batch.DisplayName);
        }

        private bool IsVisibleProjectDisplayName(ManagedBatch batch)
        {
            if (_projectDisplayNameFilters.All(filter => filter.IsChecked))
                return true;

            return _projectDisplayNameFilters.Any(filter => filter.IsChecked && filter.Value == batch.ProjectDisplayName);
        }

        private bool IsVisibleActivity(ManagedBatch batch)
        {
            if (_activityFilters.All(filter => filter.IsChecked))
                return true;

            return _activityFilters.Any(filter => filter.IsChecked && filter.Value == batch.CurrentActivityName);
        }

        private bool IsVisibleActivityStatus(ManagedBatch batch)
        {
            if (_activityStatusFilters.All(filter => filter.IsChecked))
                return true;

            return _activityStatusFilters.Any(filter => filter.IsChecked && filter.Value == batch.CurrentActivityStatusName);
        }

        private bool IsVisibleActivityStatusUser(ManagedBatch batch)
        {
            if (_activityStatusUserFilters.All(filter => filter.IsChecked))
                return true;

            return _activityStatusUserFilters.Any(filter => filter.IsChecked && filter.Value == batch.CurrentActivityStatusUserName);
        }

        /// <summary>
        /// Items that are not ManagedBatch always pass; a batch must pass the date check and all
        /// five value filters, and a true result from the date filter hides the batch.
        /// </summary>
        private bool IsVisible(object item)
        {
            var batch = item as ManagedBatch;

            if (batch == null)
                return true;

            return !_dateFilter.Filter(batch.CurrentActivityStart) &&
                IsVisibleDisplayName(batch) &&
                IsVisibleProjectDisplayName(batch) &&
                IsVisibleActivity(batch) &&
                IsVisibleActivityStatus(batch) &&
                IsVisibleActivityStatusUser(batch);
        }

        /// <summary>
        /// Colours the first Path inside the first Button of the header; the PrimaryColorBrush
        /// resource must be findable, or FindResource throws.
        /// </summary>
        private void SetHeaderIcon(GridViewColumnHeader header, bool enabled)
        {
            if (header == null)
                return;

            var filterButton = Utilities.FindVisualChild<Button>(header);
            if (filterButton == null)
                return;

            var path = Utilities.FindVisualChild<System.Windows.Shapes.Path>(filterButton);
            if (path == null)
                return;

            path.Fill = enabled ? (Brush)FindResource("PrimaryColorBrush") : Brushes.LightGray;
        }

        /// <summary>
        /// An icon is highlighted when its filter narrows the list, that is when at least one entry
        /// is unchecked or the date filter is not All.
        /// </summary>
        private void SetHeaderIcons()
        {
            SetHeaderIcon(HeaderDisplayName, _displayNameFilters.Any(filter => !filter.IsChecked));
            SetHeaderIcon(HeaderProjectDisplayName, _projectDisplayNameFilters.Any(filter => !filter.IsChecked));
            SetHeaderIcon(HeaderDate, !_dateFilter.All);
            SetHeaderIcon(HeaderActivity, _activityFilters.Any(filter => !filter.IsChecked));
            SetHeaderIcon(HeaderActivityStatus, _activityStatusFilters.Any(filter => !filter.IsChecked));
            SetHeaderIcon(HeaderActivityStatusUser, _activityStatusUserFilters.Any(filter => !filter.IsChecked));
        }

        public void FilterPopupChanged(object sender)
        {
            UpdateFilter();
        }


        /// <summary>
        /// Syncs the filter entries with the values now present and keeps the user's checks.
        /// isWhiteList is true when some entry is unchecked, and new values then get the flag
        /// false, otherwise true. Example: entries A checked and B unchecked, values B and C: A is
        /// dropped, B keeps its state and C is added with false.
        /// </summary>
        private void UpdateEnumFilter(ref List<EnumItem> items, IEnumerable<string> values)
        {
            var isWhiteList = items.Any(item => !item.IsChecked);

            var itemsToBeRemoved = items
                .Where(item => values.All(value => value != item.Value))
                .ToList();

            foreach (var item in itemsToBeRemoved)
                items.Remove(item);

            foreach (var value in values)
            {
                if (items.All(item => item.Value != value))
                    items.Add(new EnumItem(value, !isWhiteList));
            }
        }

        /// <summary>
        /// Dispatches on the header's Name, which must match the names below; a header with any
        /// other name opens nothing.
        /// </summary>
        private void FilterButton_Click(object sender, RoutedEventArgs e)
        {
            var columnHeader = GetColumnHeader(sender as DependencyObject);
            if (columnHeader == null || columnHeader.Name == null)
                return;

            if (columnHeader.Name == "HeaderDate")
            {
                // The date column has its own popup overload working on the DateFilter object.
                FilterPopup.Show(sender as UIElement, _dateFilter);
                return;
            }

            if (columnHeader.Name == "HeaderDisplayName")
            {
                var values = new List<string>();
                // Where is evaluated lazily, so each batch is checked against the values gathered
                // so far; names X, Y, X give the distinct list X, Y in first-seen order.
                foreach (var batch in Batches.Where(batch => values.All(v => batch.DisplayName != v)))
                    values.Add(batch.DisplayName);

                UpdateEnumFilter(ref _displayNameFilters, values);
                FilterPopup.Show(sender as UIElement, ref _displayNameFilters);
                return;
            }

            if (columnHeader.Name == "HeaderProjectDisplayName")
            {
                var values = new List<string>();
                foreach (var batch in Batches.Where(batch => values.All(v => batch.ProjectDisplayName != v)))
                    values.Add(batch.ProjectDisplayName);

                UpdateEnumFilter(ref _projectDisplayNameFilters, values);
                FilterPopup.Show(sender as UIElement, ref _projectDisplayNameFilters);
                return;
            }

            if (columnHeader.Name == "HeaderActivity")
            {
                // Activity and status use the fixed lists, so they are shown without being synced
                // to the current batches.
                FilterPopup.Show(sender as UIElement, ref _activityFilters);
                return;
            }

            if (columnHeader.Name == "HeaderActivityStatus")
            {
                FilterPopup.Show(sender as UIElement, ref _activityStatusFilters);
                return;
            }

            if (columnHeader.Name == "HeaderActivityStatusUser")
            {
                var values = new List<string>();
                foreach (var batch in Batches.Where(batch => values.All(v => batch.CurrentActivityStatusUserName != v)))
                    values.Add(batch.CurrentActivityStatusUserName);

                UpdateEnumFilter(ref _activityStatusUserFilters, values);
                FilterPopup.Show(sender as UIElement, ref _activityStatusUserFilters);
                return;
            }
        }

        #region Delete

        private void BatchList_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Edit();
        }

        private void Edit()
        {
            if (BatchList.SelectedItem == null)
                return;

            var batch = BatchList.SelectedItem as ManagedBatch;

            if (batch == null)
                return;

            // Opens the selected batch in a modal 600 by 300 dialog owned by the main window; the
            // call blocks until the dialog closes.
            var item = new BatchViewCustomItem(batch);

            var dialog = new ContentDialog(item, batch.DisplayName)
            {
                Owner = Application.Current.MainWindow,
                WindowStyle = WindowStyle.None,
                ResizeMode = ResizeMode.NoResize,
                Width = 600,
                Height = 300
            };
            dialog.ShowDialog();
        }

        private void BatchList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Delete)
                return;

            // Marks the key as handled so that later handlers of the routed event don't also
            // process the Delete key.
            e.Handled = true;
            DeleteBatch();
        }

        private void DeleteBatch()
        {
            if (BatchList.SelectedItem == null)
                return;

            // A single batch gets a message naming it through its ToString; several batches get a
            // generic message and an OkCancel button for the locked-batch warnings below.
            var button = eMessageBoxButton.Ok;
            var message = String.Format(Engine.Babl.GetString("ConfirmDeleteBatch0"), BatchList.SelectedItem);

            if (BatchList.SelectedItems.Count > 1)
            {
                button = eMessageBoxButton.OkCancel;
                message = Engine.Babl.GetString("ConfirmDeleteBatches");
            }

            // The confirmation itself always offers Ok and Cancel; anything but Ok aborts before
            // any deletion.
            if (CMessageBox.Show(message, Engine.Babl.GetString("ConfirmDeleteTitle"), eMessageBoxButton.OkCancel, eMessageBoxImage.Question) != eMessageBoxResult.Ok)
                return;

            // A snapshot of the selection, so the loop does not depend on SelectedItems while
            // deletions change the batches.
            var items = new ManagedBatch[BatchList.SelectedItems.Count];
            BatchList.SelectedItems.CopyTo(items, 0);

            foreach (var item in items)
            {
                // Locked batches are skipped with a warning; with several selected, Cancel on that
                // warning stops the remaining deletions, but earlier ones stay done.
                if (ProjectManagerHelper.CanDeleteBatch(item))
                    ProjectManagerHelper.DeleteBatch(item);
                else if (CMessageBox.Show(Engine.Babl.GetString("ErrorBatchIsLocked"), Engine.Babl.GetString("BatchDeletionError"), button, eMessageBoxImage.Warning) == eMessageBoxResult.Cancel)
                    return;
            }
        }

        private void CanDelete(object sender, CanExecuteRoutedEventArgs e)
        {
            // Checked-out batches can't be deleted through the command.
            e.CanExecute = SelectedBatch != null && !SelectedBatch.CheckedOut;
        }

        private void OnDelete(object sender, ExecutedRoutedEventArgs e)
        {
            DeleteBatch();
        }

        private void BatchList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A cleared or non-batch selection resets SelectedBatch so that every command handler
            // sees null and disables itself.
            var batch = BatchList.SelectedItem as ManagedBatch;

            if ( batch == null )
            {
                SelectedBatch = null;
                return;
            }

            // The batch's project is made the managed project before SelectedBatch is set.
            ManagedProjectServiceFacade.SetManagedProject(batch.ProjectRef);
            SelectedBatch = batch;
        }

        #endregion

        #region History

        private void CanEdit(object sender, CanExecuteRoutedEventArgs e)
        {
            // CanExecute starts false and is only set true for exactly one selected batch.
            if (SelectedBatch != null && BatchList.SelectedItems.Count == 1)
                e.CanExecute = true;
        }

        private void OnEdit(object sender, ExecutedRoutedEventArgs e)
        {
            Edit();
        }

        #endregion

        #region Unlock

        private void CanUnlockBatch(object sender, CanExecuteRoutedEventArgs e)
        {
            // Unlock is offered only for a single checked-out batch.
            e.CanExecute = SelectedBatch != null && SelectedBatch.CheckedOut && (BatchList.SelectedItems.Count == 1);
        }

        private void OnUnlockBatch(object sender, ExecutedRoutedEventArgs e)
        {
            if (SelectedBatch == null)
                return;

            if (_localService == null)
                return;
            // The call with false decides whether the warning about another application holding
            // the lock is shown.
            var unlockedWithoutForce = _localService.TryUnlockBatch(SelectedBatch, false);
            // When the normal unlock fails, the user must confirm before the forced unlock below
            // is tried.
            if (!unlockedWithoutForce)
            {
                if (CMessageBox.Show(Engine.Babl.GetString("BatchLockOtherApp"), Engine.Babl.GetString("UnlockBatch"), eMessageBoxButton.OkCancel, eMessageBoxImage.Warning) == eMessageBoxResult.Cancel)
                    return;
            }

            // The forced unlock runs even after a successful first attempt; failure only shows an
            // error.
            if (!_localService.TryUnlockBatch(SelectedBatch, true))
                CMessageBox.Show(String.Format(Engine.Babl.GetString("UnableUnlockBatch"), SelectedBatch.DisplayName), Engine.Babl.GetString("Error"), eMessageBoxButton.Ok, eMessageBoxImage.Error);

            // Asks WPF to re-query CanExecute, since the lock state that gates delete, unlock and
            // move has changed.
            CommandManager.InvalidateRequerySuggested();
            SelectedBatch.Update(SelectedBatch);
        }
        #endregion

        #region MoveToActivity

        /// <summary>
        /// Lock, update, unlock: if the lock can't be taken the batch is left unchanged and nothing
        /// is shown. The update sets the status Ready, the current user, the comment and the target
        /// activity.
        /// </summary>
        private void MoveToActivity(ManagedBatch batch, string activity, string comment)
        {
            if (batch == null)
                return;

            if (_localService == null)
                return;

            if (!_localService.TryLockBatch(batch))
                return;
            // Only the activity changes: the batch keeps its content state, as the other moves
            // of a batch (022's Switch, the resend) keep it.
            _localService.UpdateManagedBatch(batch, ActivityStatus.Ready, ProjectManager.CurrentUser.Id, comment, activity, false);
            // The unlock is forced because this view took the lock itself in TryLockBatch above.
            if (!_localService.TryUnlockBatch(batch, true))
                CMessageBox.Show(String.Format(Engine.Babl.GetString("UnableUnlockBatch"), SelectedBatch.DisplayName), Engine.Babl.GetString("Error"), eMessageBoxButton.Ok, eMessageBoxImage.Error);
        }

        /// <summary>
        /// Checks in order: no batch, checked out, or now in a capture activity gives false. A
        /// ready batch already in the target activity may be resent unless its ContentState is
        /// Error. Otherwise capture is never a target, validation always is, and exportation only
        /// when the current activity is an exportation one. Example: a batch in Exportation with
        /// status OnError isn't ready, so the last rule lets it move to Exportation again.
        /// </summary>
        private bool CanMoveToActivity(ManagedBatch batch, string activity)
        {
            if (batch == null)
                return false;

            if (batch.CheckedOut)
                return false;

            if (batch.CurrentActivity?.IsCapture == true)
                return false;

            if (String.Equals(batch.CurrentActivityName, activity, StringComparison.InvariantCultureIgnoreCase) && batch.IsReady)
                return batch.ContentState != ContentState.Error;

            if (String.Equals(activity, "capture", StringComparison.InvariantCultureIgnoreCase))
                return false;

            if (String.Equals(activity, "validation", StringComparison.InvariantCultureIgnoreCase))
                return true;

            if (String.Equals(activity, "exportation", StringComparison.InvariantCultureIgnoreCase))
                return batch.CurrentActivity?.IsExportation == true;

            return false;
        }

        private void CanMoveToValidation(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanMoveToActivity(SelectedBatch, "Validation");
        }

        /// <summary>
        /// Re-querying after the move updates the command buttons for the batch's new activity and
        /// status.
        /// </summary>
        private void OnMoveToValidation(object sender, ExecutedRoutedEventArgs e)
        {
            MoveToActivity(SelectedBatch, "Validation", "Moved to validation activity");
            CommandManager.InvalidateRequerySuggested();
        }

        private void CanMoveToExport(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanMoveToActivity(SelectedBatch, "Exportation");
        }

        private void OnMoveToExport(object sender, ExecutedRoutedEventArgs e)
        {
            MoveToActivity(SelectedBatch, "Exportation", "Moved to export activity");
            CommandManager.InvalidateRequerySuggested();
        }

        #endregion
    }
}
