/*
 * Code-behind for a WPF view that lists managed batches. It mirrors the shared AllBatches
 * collection into a filtered Items collection that the list binds to. It keeps that copy in sync
 * through collection and item property-change events, and re-filters every batch when a filter
 * popup changes. Column headers drive sorting, which cycles none, ascending and descending through
 * the list's SortDescriptions, and they open per-column filter popups whose checked values
 * IsVisible combines with a date filter. Routed commands act on the selection, locking and
 * unlocking batches through the project service facade and the local service, while opening,
 * importing and the removal itself are handed to static callbacks set from outside the class.
 */
using RenvaVel;
using IPSxCore;
using CyvaTixApi;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using WPFLocalizeExtension.Engine;

namespace IPSxManager
{
    #region public

    public partial class BatchesViewMainApp
    {
        public static Action<Guid, string> OpeningCallback { get; set; }

        /// <summary>
        /// Static hooks shared by every instance of the view; the open-and-import command and a
        /// double-click both hand the selected batch, or null when nothing is selected, to
        /// OpenAndImportCallback.
        /// </summary>
        public static Action<ManagedBatch> OpenAndImportCallback { get; set; }

        /// <summary>
        /// Decides whether open-and-import is enabled; when it is unassigned, CanOpenAndImport
        /// reports false.
        /// </summary>
        public static Func<ManagedBatch, bool> CanOpenAndImportCallback { get; set; }

        /// <summary>
        /// Invoked by DeleteBatch for each selected batch that UnlockBatch managed to release; the
        /// removal itself happens in this callback.
        /// </summary>
        public static Action<ManagedBatch> OnDeleteBatch { get; set; }

        public static Action CloseCallBack { get; set; }

        public BatchesViewMainApp()
        {
            InitializeComponent();
            // UnlockBatch goes through this local service; if it is null, every unlock attempt
            // returns false and DeleteBatch deletes nothing.
            _localService = ManagedProjectServiceFacade.LocalService;

            // Binding to this instance lets the XAML reach the public Items collection.
            DataContext = this;

            // Each binding pairs a command with its handler and its CanExecute check; WPF calls
            // the check to enable or disable the matching controls.
            CommandBindings.Add(new CommandBinding(ProjectManagerCommands.UnlockBatchCommand, OnUnlockBatch, CanUnlockBatch));
            CommandBindings.Add(new CommandBinding(RenvaVel.Commands.History.Command, OnEdit, CanEdit));
            CommandBindings.Add(new CommandBinding(RenvaVel.Commands.Delete.Command, OnDelete, CanDelete));
            CommandBindings.Add(new CommandBinding(RenvaVel.Commands.OpenProjectAndImportBatchCommand, OnOpenAndImport, CanOpenAndImport));
            CommandBindings.Add(new CommandBinding(ProjectManagerCommands.ResendBatchCommand, OnResendBatch, CanResendBatch));


            // Any change in a filter popup re-runs filtering over all batches.
            FilterPopup.FilterPopupChangedEvent += FilterPopupChanged;

            // Subscribes to the shared collection as it exists at construction: a property change
            // on a batch re-tests just that batch, while additions and removals are mirrored into
            // Items.
            Batches.ItemPropertyChanged += OnItemPropertyChanged;
            Batches.CollectionChanged += OnCollectionChanged;

            // Header icons need the visual tree, so they are first painted once the view has
            // loaded.
            Loaded += OnLoaded;
        }
        #endregion

        #region properties

        /// <summary>
        /// Sort states cycled by header clicks: None, then Ascending, then Descending, then back to
        /// None.
        /// </summary>
        private enum SortDirection
        {
            None = 0,
            Ascending = 1,
            Descending = 2
        }

        private readonly IManagedProjectService _localService;

        /// <summary>
        /// Current sort column and direction; OnColumnHeaderClick reads sortDirection to pick the
        /// next state, and lastHeaderClicked is the header whose arrows are cleared when another
        /// column is clicked.
        /// </summary>
        private string sortProperty;
        private SortDirection sortDirection;
        private GridViewColumnHeader lastHeaderClicked;

        /// <summary>
        /// Full, unfiltered batch list of the current configuration, read anew on each access.
        /// </summary>
        private ObservableCollectionEx<ManagedBatch> Batches => ManagedProjectServiceFacade.ProjectManagerService.CurrentConfiguration.AllBatches;

        /// <summary>
        /// Filtered subset shown by the view; batches are added or removed one by one as their
        /// visibility changes, and the list is not rebuilt.
        /// </summary>
        public ObservableCollectionEx<ManagedBatch> Items => _items;

        private readonly ObservableCollectionEx<ManagedBatch> _items = new ObservableCollectionEx<ManagedBatch>();

        /// <summary>
        /// Per-column value filters: the display name, project and user lists are rebuilt from the
        /// current batches each time their popup opens, while the activity and status lists are
        /// fixed.
        /// </summary>
        private List<EnumItem> _displayNameFilters = new List<EnumItem>();
        private List<EnumItem> _projectDisplayNameFilters = new List<EnumItem>();
        private readonly DateFilter _dateFilter = new DateFilter();

        /// <summary>
        /// The first value is localized display text; the second is what IsVisibleActivity compares
        /// with CurrentActivityName.
        /// </summary>
        private List<EnumItem> _activityFilters = new List<EnumItem>()
        {
            new EnumItem(Babl.GetString("ActivityCapture"), "Capture"),
            new EnumItem(Babl.GetString("ActivityValidation"), "Validation"),
            new EnumItem(Babl.GetString("ActivityExportation"), "Exportation")
        };

        /// <summary>
        /// The second value of each entry is compared with CurrentActivityStatusName in
        /// IsVisibleActivityStatus.
        /// </summary>
        private List<EnumItem> _activityStatusFilters = new List<EnumItem>()
        {
            new EnumItem(Babl.GetString("ActivityStatusReady"), "Ready"),
            new EnumItem(Babl.GetString("ActivityStatusOnError"), "OnError"),
            new EnumItem(Babl.GetString("ActivityStatusCompleted"), "Completed"),
            new EnumItem(Babl.GetString("ActivityStatusInProgress"), "InProgress"),
            new EnumItem(Babl.GetString("ActivityStatusDiscarded"), "Discarded"),
        };

        private List<EnumItem> _activityStatusUserFilters = new List<EnumItem>();

        #endregion

        #region Event callbacks

        /// <summary>
        /// Re-tests every batch in the full collection against the current filters.
        /// </summary>
        private void UpdateFilter()
        {
            foreach (ManagedBatch batch in Batches)
            {
                UpdateFilter(batch);
            }
        }

        private void UpdateFilter(ManagedBatch batch)
        {
            // When called from another thread, the call is re-run synchronously on the dispatcher
            // thread, so Items and the header icons are only changed there.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(() => { UpdateFilter(batch); });
                return;
            }

            // Icons are refreshed even for a null batch, which is what OnItemPropertyChanged
            // passes when the sender is not a ManagedBatch.
            SetHeaderIcons();
            if (batch == null)
            {
                return;
            }

            // The Contains checks keep Items free of duplicates and make repeated calls harmless:
            // a visible batch already shown is left alone, and a hidden one that is not shown is
            // ignored.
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
            // Only visible new batches enter Items; removed batches are taken out whether or not
            // they were shown.
            if (args.NewItems != null)
            {
                foreach (ManagedBatch batch in args.NewItems.Cast<ManagedBatch>())
                {
                    if (IsVisible(batch))
                    {
                        _items.Add(batch);
                    }
                }
            }
            if (args.OldItems != null)
            {
                foreach (ManagedBatch batch in args.OldItems.Cast<ManagedBatch>())
                {
                    _items.Remove(batch);
                }
            }
        }

        public void OnLoaded(object sender, RoutedEventArgs e)
        {
            SetHeaderIcons();
        }

        private void CanResendBatch(object sender, CanExecuteRoutedEventArgs e)
        {
            // CanExecute starts false, so each early return leaves the command disabled: either
            // nothing is selected or the batch has no authorized activity.
            if (!(BatchList.SelectedItem is ManagedBatch batch))
            {
                return;
            }

            if (!batch.ProjectActivities.Any(activity => activity.IsAuthorized))
            {
                return;
            }

            // Resending is offered only for a checked-in batch whose current activity is in error.
            e.CanExecute = batch.CheckedIn && batch.CurrentActivityStatus == ActivityStatus.OnError;
        }

        private void OnResendBatch(object sender, ExecutedRoutedEventArgs e)
        {
            if (!(BatchList.SelectedItem is ManagedBatch batch))
            {
                return;
            }

            // Execution repeats its own state checks apart from CanResendBatch: a checked-out
            // batch, or one not in error, is left alone.
            if (batch.CheckedOut)
            {
                return;
            }

            if (batch.CurrentActivityStatus != ActivityStatus.OnError)
            {
                return;
            }

            // The status change is made under a lock. A failed lock stops before any update, while
            // a failed unlock only reports the error after the status has already been set to
            // Ready for the current user.
            bool locked = ManagedProjectServiceFacade.TryLockBatch(batch);
            if (!locked)
            {
                RenvaVel.CMessageBox.Show(string.Format(Babl.GetString("UnableLockBatch"), batch.DisplayName), Babl.GetString("Error"), eMessageBoxButton.Ok, eMessageBoxImage.Stop);
                return;
            }

            // il faut que l'activity soit en état ready car c'est le manager qui gère la ressoumission quand il en détecte une
            ManagedProjectServiceFacade.UpdateManagedBatch(batch, ActivityStatus.Ready, ProjectManager.CurrentUser.Id, "", false);
            bool unlocked = ManagedProjectServiceFacade.TryUnlockBatch(batch, false);
            if (!unlocked)
            {
                RenvaVel.CMessageBox.Show(string.Format(Babl.GetString("UnableUnlockBatch"), batch.DisplayName), Babl.GetString("Error"), eMessageBoxButton.Ok, eMessageBoxImage.Stop);
            }
        }

        private void CanOpenAndImport(object sender, CanExecuteRoutedEventArgs e)
        {
            // Disabled when no predicate is assigned; the predicate itself receives null when
            // nothing is selected.
            e.CanExecute = CanOpenAndImportCallback != null && CanOpenAndImportCallback(BatchList.SelectedItem as ManagedBatch);
        }

        private void OnOpenAndImport(object sender, ExecutedRoutedEventArgs e)
        {
            if (OpenAndImportCallback != null)
            {
                OpenAndImportCallback(BatchList.SelectedItem as ManagedBatch);
            }
        }

        private void CanDelete(object sender, CanExecuteRoutedEventArgs e)
        {
            // Requires the Delete permission and that every selected batch passes CanDeleteBatch,
            // and the first refusal disables the command. With an empty selection the permission
            // alone decides, and OnDelete then returns at once.
            e.CanExecute = SecurityManager.HasPermissions("Delete");
            if (!e.CanExecute)
            {
                return;
            }

            foreach (object item in BatchList.SelectedItems)
            {
                if (!ProjectManagerHelper.CanDeleteBatch(item as ManagedBatch))
                {
                    e.CanExecute = false;
                    return;
                }
            }
        }

        private void OnDelete(object sender, ExecutedRoutedEventArgs e)
        {
            if (BatchList.SelectedItem == null)
            {
                return;
            }

            string title;
            string message;
            // Two or more selected batches get a count message, so three selected fills the
            // placeholder with 3; a single batch is formatted from the batch object itself.
            if (BatchList.SelectedItems.Count > 1)
            {
                title = Babl.GetString("MultipleDeleteTitle");
                message = string.Format(Babl.GetString("MultipleDelete"), BatchList.SelectedItems.Count);
            }
            else
            {
                title = Babl.GetString("ConfirmDeleteTitle");
                message = string.Format(Babl.GetString("DeleteFormatString"), BatchList.SelectedItem);
            }
            // Yes is passed as the default result, and anything other than an explicit Yes
            // cancels.
            if (RenvaVel.CMessageBox.Show(message, title, eMessageBoxButton.YesNo, eMessageBoxImage.Question, eMessageBoxResult.Yes) != eMessageBoxResult.Yes)
            {
                return;
            }

            // Batches are released first; DeleteBatch then unlocks each one again and deletes only
            // those whose unlock succeeds.
            UnLockBatches();
            DeleteBatch();
        }

        private void OnColumnHeaderClick(object sender, RoutedEventArgs e)
        {
            if (!(e.OriginalSource is GridViewColumnHeader columnHeader))
            {
                return;
            }

            // The padding header fills the space right of the last column and has no column to
            // sort.
            if (columnHeader.Role == GridViewColumnHeaderRole.Padding)
            {
                return;
            }

            // reset du tri sur l'item précédent
            if (lastHeaderClicked != null && columnHeader != lastHeaderClicked)
            {
                Sort(lastHeaderClicked, SortDirection.None);
            }

            // The next state follows the cycle. Resetting the previous header set sortDirection to
            // None, so a newly clicked column starts at Ascending. Clicking Date three times gives
            // Ascending, Descending, None; clicking Date and then Name gives Ascending on each.
            SortDirection direction;
            if (sortDirection == SortDirection.None)
            {
                direction = SortDirection.Ascending;
            }
            else
            {
                direction = sortDirection == SortDirection.Ascending ? SortDirection.Descending : SortDirection.None;
            }

            Sort(columnHeader, direction);
        }

        private void Sort(GridViewColumnHeader columnHeader, SortDirection direction)
        {
            string property;

            // The sort key is the column's binding path, else its header text, else Name; a column
            // bound to Path=DisplayName sorts on DisplayName.
            if (columnHeader.Column.DisplayMemberBinding != null)
            {
                property = ((System.Windows.Data.Binding)columnHeader.Column.DisplayMemberBinding).Path.Path;
            }
            else
            {
                property = columnHeader.Column.Header as string;
            }

            if (property == null)
            {
                property = "Name";
            }

            SortBy(property, direction);

            // Arrows exist only in templated headers, and lastHeaderClicked is only recorded here,
            // so a click on an untemplated header is not kept for a later reset.
            if (columnHeader.Column.HeaderTemplate != null)
            {
                ContentPresenter presenter = Utilities.FindVisualChild<ContentPresenter>(columnHeader);
                Path up = (Path)columnHeader.Column.HeaderTemplate.FindName("ArrowUp", presenter);
                Path down = (Path)columnHeader.Column.HeaderTemplate.FindName("ArrowDown", presenter);

                if (direction == SortDirection.Ascending)
                {
                    down.Visibility = Visibility.Collapsed;
                    up.Visibility = Visibility.Visible;
                }
                else if (direction == SortDirection.Descending)
                {
                    up.Visibility = Visibility.Collapsed;
                    down.Visibility = Visibility.Visible;
                }
                else
                {
                    up.Visibility = Visibility.Collapsed;
                    down.Visibility = Visibility.Collapsed;
                }

                lastHeaderClicked = columnHeader;
            }
        }

        /// <summary>
        /// Records the state, then replaces any sort on the list's view. None or an empty property
        /// leaves the items unsorted; otherwise a single SortDescription is applied. The local
        /// direction defaults to Ascending but is only used when a sort is added.
        /// </summary>
        private void SortBy(string property, SortDirection direction)
        {
            sortProperty = property;
            sortDirection = direction;

            ListSortDirection sortDirectionLocal = System.ComponentModel.ListSortDirection.Ascending;

            if (sortDirection == SortDirection.Ascending)
            {
                sortDirectionLocal = System.ComponentModel.ListSortDirection.Ascending;
            }
            else if (sortDirection == SortDirection.Descending)
            {
                sortDirectionLocal = System.ComponentModel.ListSortDirection.Descending;
            }

            BatchList.Items.SortDescriptions.Clear(); //Remove any existing sort first
            if (sortDirection != SortDirection.None && !string.IsNullOrEmpty(property))
            {
                BatchList.Items.SortDescriptions.Add(new SortDescription(property, sortDirectionLocal));
            }
        }

        /// <summary>
        /// The click sender lies inside a header, so walking up the visual parents finds the owning
        /// header; the walk returns null if there is none.
        /// </summary>
        private static GridViewColumnHeader GetColumnHeader(System.Windows.DependencyObject element)
        {
            // Find the header. If it isn't the element passed in, 
            // walk up the tree to find the header.
            while (element != null)
            {
                if (element is GridViewColumnHeader header)
                {
                    return header;
                }
                element = System.Windows.Media.VisualTreeHelper.GetParent(element);
            }
            return null;
        }

        /// <summary>
        /// When every entry is checked nothing is hidden, and this includes an empty list, since
        /// All is then true. Otherwise only a batch whose DisplayName matches a checked entry
        /// passes: with A checked and B unchecked, batches named A show, while B and any unlisted
        /// name are hidden.
        /// </summary>
        private bool IsVisibleDisplayName(ManagedBatch batch)
        {
            if (_displayNameFilters.All(filter => filter.IsChecked))
            {
                return true;
            }

            // si on a des valeurs non cochés :
            return _displayNameFilters.Any(filter => filter.IsChecked && filter.Value == batch.DisplayName);
        }

        /// <summary>
        /// Same rule as IsVisibleDisplayName, applied to ProjectDisplayName.
        /// </summary>
        private bool IsVisibleProjectDisplayName(ManagedBatch batch)
        {
            // si tout est coché
            if (_projectDisplayNameFilters.All(filter => filter.IsChecked))
            {
                return true;
            }

            // si on a des valeurs non cochés :
            return _projectDisplayNameFilters.Any(filter => filter.IsChecked && filter.Value == batch.ProjectDisplayName);
        }

        /// <summary>
        /// Same rule, matching CurrentActivityName against the fixed activity entries.
        /// </summary>
        private bool IsVisibleActivity(ManagedBatch batch)
        {
            // si tout est coché
            if (_activityFilters.All(filter => filter.IsChecked))
            {
                return true;
            }

            // si on a des valeurs non cochés :
            return _activityFilters.Any(filter => filter.IsChecked && filter.Value == batch.CurrentActivityName);
        }

        /// <summary>
        /// Same rule, matching CurrentActivityStatusName against the fixed status entries.
        /// </summary>
        private bool IsVisibleActivityStatus(ManagedBatch batch)
        {
            // si tout est coché
            if (_activityStatusFilters.All(filter => filter.IsChecked))
            {
                return true;
            }

            // si on a des valeurs non cochés :
            return _activityStatusFilters.Any(filter => filter.IsChecked && filter.Value == batch.CurrentActivityStatusName);
        }

        /// <summary>
        /// Same rule, matching CurrentActivityStatusUserName against the user entries built when
        /// that popup opens.
        /// </summary>
        private bool IsVisibleActivityStatusUser(ManagedBatch batch)
        {
            // si tout est coché
            if (_activityStatusUserFilters.All(filter => filter.IsChecked))
            {
                return true;
            }

            // si on a des valeurs non cochés :
            return _activityStatusUserFilters.Any(filter => filter.IsChecked && filter.Value == batch.CurrentActivityStatusUserName);
        }

        /// <summary>
        /// Non-batch items are always shown. The date filter is tested first and hides the batch
        /// when Filter returns true; the column filters must then all pass, and &amp;&amp; stops at
        /// the first that fails.
        /// </summary>
        private bool IsVisible(object item)
        {
            if (!(item is ManagedBatch batch))
            {
                return true;
            }

            if (_dateFilter.Filter(batch.CurrentActivityStart))
            {
                return false;
            }

            return IsVisibleDisplayName(batch)
                && IsVisibleProjectDisplayName(batch)
                && IsVisibleActivity(batch)
                && IsVisibleActivityStatus(batch)
                && IsVisibleActivityStatusUser(batch);
        }

        /// <summary>
        /// Each missing step (header, button or path) ends quietly, so a call made before the
        /// header templates exist changes nothing. Otherwise the button is made visible and its
        /// icon gets the theme brush when the column filter is active, or light grey when it is
        /// not.
        /// </summary>
        private void SetHeaderIcon(GridViewColumnHeader header, bool enabled)
        {
            if (header == null)
            {
                return;
            }
            Button button = Utilities.FindVisualChild<Button>(header);
            if (button == null)
            {
                return;
            }

            button.Visibility = Visibility.Visible;
            Path path = Utilities.FindVisualChild<Path>(button);
            if (path == null)
            {
                return;
            }

            path.Fill = enabled ? (Brush)FindResource("PrimaryColorBrush") : Brushes.LightGray;
        }

        /// <summary>
        /// A column counts as filtered when any of its entries is unchecked, or, for dates, when
        /// the date filter is not in its All state.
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

        #endregion

        #region filter
        public void FilterPopupChanged(object sender)
        {
            UpdateFilter();
        }

        /// <summary>
        /// Syncs a filter list with the values now present while keeping the user's choices:
        /// entries whose value vanished are removed and missing values are appended. New entries
        /// are built with true when every prior entry was checked, false otherwise, and an empty
        /// list counts as all checked. The list is passed by ref and changed in place.
        /// </summary>
        private void UpdateEnumFilter(ref List<EnumItem> items, IEnumerable<string> values)
        {
            bool state = items.Any(item => !item.IsChecked);

            // suppression des items obsolètes
            IEnumerable<EnumItem> itemsToRemove = items.Where(item => values.All(value => value != item.Value));
            // ToList copies the lazy query, so the list is not changed while it is being
            // enumerated.
            foreach (EnumItem item in itemsToRemove.ToList())
            {
                items.Remove(item);
            }

            // ajout des items manquants
            foreach (string value in values)
            {
                if (items.All(item => item.Value != value))
                {
                    items.Add(new EnumItem(value, !state));
                }
            }
        }

        private void FilterButton_Click(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader header = GetColumnHeader(sender as System.Windows.DependencyObject);

            if (header == null)
            {
                return;
            }

            // Headers are matched by their XAML names. The date, activity and status popups reuse
            // their existing filters, while the other popups are first refreshed from the current
            // batches.
            if (header.Name == "HeaderDate")
            {
                FilterPopup.Show(sender as System.Windows.UIElement, _dateFilter);
            }
            else if (header.Name == "HeaderDisplayName")
            {
                List<string> values = new List<string>();
                // The Where predicate is evaluated lazily while values grows in the loop body, so
                // each name is added only once; names A, B, A yield the values A and B.
                foreach (ManagedBatch batch in Batches.Where(batch => values.All(v => batch.DisplayName != v)))
                {
                    values.Add(batch.DisplayName);
                }

                UpdateEnumFilter(ref _displayNameFilters, values);
                FilterPopup.Show(sender as System.Windows.UIElement, ref _displayNameFilters);
            }
            else if (header.Name == "HeaderProjectDisplayName")
            {
                List<string> values = new List<string>();
                foreach (ManagedBatch batch in Batches.Where(batch => values.All(v => batch.ProjectDisplayName != v)))
                {
                    values.Add(batch.ProjectDisplayName);
                }

                UpdateEnumFilter(ref _projectDisplayNameFilters, values);
                FilterPopup.Show(sender as System.Windows.UIElement, ref _projectDisplayNameFilters);
            }
            else if (header.Name == "HeaderActivity")
            {
                FilterPopup.Show(sender as System.Windows.UIElement, ref _activityFilters);
            }
            else if (header.Name == "HeaderActivityStatus")
            {
                FilterPopup.Show(sender as System.Windows.UIElement, ref _activityStatusFilters);
            }
            else if (header.Name == "HeaderActivityStatusUser")
            {
                List<string> values = new List<string>();
                foreach (ManagedBatch batch in Batches.Where(batch => values.All(v => batch.CurrentActivityStatusUserName != v)))
                {
                    values.Add(batch.CurrentActivityStatusUserName);
                }

                UpdateEnumFilter(ref _activityStatusUserFilters, values);
                FilterPopup.Show(sender as System.Windows.UIElement, ref _activityStatusUserFilters);
            }
        }
        #endregion

        #region list
        private void BatchList_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double-click landing on a Border is ignored; other targets open the selected
            // batch.
            if (e.OriginalSource.GetType() == typeof(System.Windows.Controls.Border))
            {
                return;
            }
            ManagedBatch batch = BatchList.SelectedItem as ManagedBatch;
            // The selection, possibly null, is handed to the predicate and, when it agrees, to the
            // open-and-import callback.
            if (CanOpenAndImportCallback(batch))
            {
                OpenAndImportCallback(batch);
            }
        }

        private void CanEdit(object sender, CanExecuteRoutedEventArgs e)
        {
            // The history dialog needs exactly one selected batch.
            e.CanExecute = (BatchList.SelectedItem != null && BatchList.SelectedItems.Count == 1);
        }

        private void OnEdit(object sender, ExecutedRoutedEventArgs e)
        {
            if (!(BatchList.SelectedItem is ManagedBatch batch))
            {
                return;
            }

            // The dialog is stored in a static field of the item view before ShowDialog, which
            // blocks until the modal window closes.
            BatchViewCustomItemMainApp.parent = new ContentDialog(new BatchViewCustomItemMainApp(batch), batch.DisplayName)
            {
                Owner = Application.Current.MainWindow,
                WindowStyle = WindowStyle.None,
                ResizeMode = ResizeMode.NoResize,
                Width = 600,
                Height = 400
            };
            BatchViewCustomItemMainApp.parent.ShowDialog();
        }

        private void CanUnlockBatch(object sender, CanExecuteRoutedEventArgs e)
        {
            // Enabled when at least one selected batch is owned by the current user; unlocking
            // then runs over the whole selection.
            e.CanExecute = BatchList.SelectedItems.Cast<ManagedBatch>().Any((ManagedBatch batch) => batch.Owner == ProjectManager.CurrentUser);
        }

        private void OnUnlockBatch(object sender, ExecutedRoutedEventArgs e)
        {
            UnLockBatches();
        }

        private void UnLockBatches()
        {
            if (BatchList.SelectedItem == null)
            {
                return;
            }

            foreach (ManagedBatch batch in BatchList.SelectedItems)
            {
                UnlockBatch(batch);
            }
        }

        #region delete

        /// <summary>
        /// Tries a normal unlock first; if it is refused, the user may confirm a forced unlock,
        /// which is attempted with true. Returns false for a null batch, a missing local service, a
        /// cancel or a failed forced unlock, and true otherwise.
        /// </summary>
        private bool UnlockBatch(ManagedBatch batch)
        {
            if (batch == null)
            {
                return false;
            }

            if (_localService == null)
            {
                return false;
            }

            if (!_localService.TryUnlockBatch(batch, false))
            {
                eMessageBoxResult messageBoxResult = RenvaVel.CMessageBox.Show(Babl.GetString("BatchLockOtherApp"), Babl.GetString("UnlockBatch"), eMessageBoxButton.OkCancel, eMessageBoxImage.Warning);

                if (messageBoxResult == eMessageBoxResult.Cancel)
                {
                    return false;
                }

                if (!_localService.TryUnlockBatch(batch, true))
                {
                    RenvaVel.CMessageBox.Show(string.Format(Babl.GetString("UnableUnlockBatch"), batch.DisplayName), Babl.GetString("Error"), eMessageBoxButton.Ok, eMessageBoxImage.Stop);
                    return false;
                }
            }

            // Lock state feeds several CanExecute checks, so WPF is asked to re-evaluate them.
            CommandManager.InvalidateRequerySuggested();
            return true;
        }

        private void BatchList_KeyDown(object sender, KeyEventArgs e)
        {
            // Handled is set up front, so the Delete key goes no further whether or not deletion
            // takes place.
            if (e.Key == Key.Delete)
            {
                e.Handled = true;
                if (BatchList.SelectedItem == null)
                {
                    return;
                }
                if (!SecurityManager.HasPermissions("Delete"))
                {
                    return;
                }
                // Every selected batch is checked here, and OnDelete asks for confirmation first.
                if (BatchList.SelectedItems.Cast<object>().All(item => ProjectManagerHelper.CanDeleteBatch(item as ManagedBatch)))
                {
                    OnDelete(sender, null);
                }
                else
                {
                    RenvaVel.CMessageBox.Show(Babl.GetString("ErrorBatchIsLocked"), Babl.GetString("BatchDeletionError"), eMessageBoxButton.Ok, eMessageBoxImage.Warning);
                }
            }
        }

        /// <summary>
        /// Each selected batch reaches OnDeleteBatch only after UnlockBatch succeeds for it; the
        /// callback is invoked directly.
        /// </summary>
        private void DeleteBatch()
        {
            if (BatchList.SelectedItem == null)
            {
                return;
            }

            foreach (ManagedBatch batch in BatchList.SelectedItems)
            {
                if (UnlockBatch(batch))
                {
                    OnDeleteBatch(batch);
                }
            }
        }

        #endregion

        #endregion
    }
}
