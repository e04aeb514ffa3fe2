/*
 * Lists the current configuration's groups and lets the user copy, paste, create, edit and delete
 * them, and sort and resize the list's columns. The static SelectedGroup field carries the
 * selection from the list to the copy code, and deleting a group clears it. Copy puts only the
 * group's Guid on the clipboard, under a format name that differs between server and client; paste
 * looks that Guid up again and adds a clone with a new Id. Column widths are restored from user
 * settings on construction and written back on each header resize. Clicking a header cycles it
 * through ascending, descending and unsorted, after first resetting the previously clicked header.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using CyvaTixApi;
using RenvaVel;
using WPFLocalizeExtension.Engine;

namespace IPSxManager
{
    /// <summary>
    /// Interaction logic for GroupsOverView.xaml
    /// </summary>
    public partial class GroupsOverView : UserControl
    {
        /// <summary>
        /// Static so the static Copy and CanCopy can read it; it is shared by every instance of the
        /// control and is cleared in the constructor and after a delete.
        /// </summary>
        public static Group SelectedGroup;
        private enum SortDirection { None = 0, Ascending = 1, Descending = 2 };
        /// <summary>
        /// A single direction for the whole list, not one per column; SortBy stores each direction
        /// it applies here, and OnColumnHeaderClick reads it to choose the next step.
        /// </summary>
        private SortDirection sortDirection = SortDirection.None;
        /// <summary>
        /// The header whose arrows were last set, so that clicking a different column can reset
        /// that header's sort and arrows.
        /// </summary>
        private GridViewColumnHeader lastHeaderClicked = null;

        public GroupsOverView()
        {
            InitializeComponent();

            // Without this, the static value could still point at a group from an earlier instance
            // of the control, and Copy would stay enabled before anything is chosen here.
            SelectedGroup = null; // always first select an group

            this.DataContext = CyvaTixApi.ManagedProjectServiceFacade.ProjectManagerService.CurrentConfiguration.Groups;

            if (IPSxCore.SystemVariables.IsServer)
            {
                GridButtons.Visibility = Visibility.Collapsed;
            }

            // These bindings sit on the control, so commands routed from elements inside it reach
            // the handlers below.
            this.CommandBindings.Add(new CommandBinding(Commands.Delete.Command, OnDelete, CanDelete));
            this.CommandBindings.Add(new CommandBinding(Commands.Edit.Command, OnEdit, CanEdit));
            this.CommandBindings.Add(new CommandBinding(Commands.Copy.Command, OnCopy, CanCopy));
            this.CommandBindings.Add(new CommandBinding(Commands.Paste.Command, OnPaste, CanPaste));

            // Makes WPF run the CanExecute handlers again, so command-bound controls update their
            // enabled state now instead of on the next input event.
            CommandManager.InvalidateRequerySuggested();

            // If the list does not use a GridView, the constructor stops here, with no saved
            // widths applied and no resize listeners attached.
            var gridView = GroupList.View as GridView;
            if (gridView == null)
                return;

            // A saved width of -1 or less means none was stored, so the column keeps its XAML
            // width; stored widths come from OnSizeChanged.
            if (IPSxCore.UserSettings.Current.GroupsColumn0 > -1)
                gridView.Columns[0].Width = IPSxCore.UserSettings.Current.GroupsColumn0;

            if (IPSxCore.UserSettings.Current.GroupsColumn1 > -1)
                gridView.Columns[1].Width = IPSxCore.UserSettings.Current.GroupsColumn1;

            if (IPSxCore.UserSettings.Current.GroupsColumn2 > -1)
                gridView.Columns[2].Width = IPSxCore.UserSettings.Current.GroupsColumn2;

            // Headers that are not GridViewColumnHeader arrive as null and are skipped by
            // ListenToSizeChanged.
            ListenToSizeChanged(gridView.Columns[0].Header as GridViewColumnHeader);
            ListenToSizeChanged(gridView.Columns[1].Header as GridViewColumnHeader);
            ListenToSizeChanged(gridView.Columns[2].Header as GridViewColumnHeader);
        }

        private void ListenToSizeChanged(FrameworkElement header)
        {
            if (header == null)
                return;

            header.SizeChanged += OnSizeChanged;
        }

        /// <summary>
        /// The copy menu item is driven by a Click handler, not by the Copy command, so its enabled
        /// state is recomputed each time the menu opens.
        /// </summary>
        private void ContextMenu_Opened(object sender, RoutedEventArgs e)
        {
            this.BringIntoView();
            itCopy.IsEnabled = CanCopy();
        }

        /// <summary>
        /// Separate format names keep a group copied in the server build from pasting into the
        /// client build, and the reverse.
        /// </summary>
        private static string ClipboardName
        {
            get { return IPSxCore.SystemVariables.IsServer ? "IPSxSvrGroupCopy" : "IPSxGroupCopy"; }
        }

        /// <summary>
        /// Paste is offered only while the Guid on the clipboard still resolves to a group, so
        /// copying a group and then deleting it disables paste.
        /// </summary>
        private static void CanPaste(object sender, CanExecuteRoutedEventArgs e)
        {
            object data = Clipboard.GetData(ClipboardName);
            e.CanExecute = data != null && ProjectManagerHelper.FindGroup((Guid)data) != null;
        }

        private static void OnPaste(object sender, ExecutedRoutedEventArgs e)
        {
            object data = Clipboard.GetData(ClipboardName);
            if (data == null)
                return;

            // The group is looked up at paste time, so the clone reflects the group's state now,
            // not its state when it was copied.
            Group source = ProjectManagerHelper.FindGroup((Guid)data).Clone() as Group;
            if (source == null)
                return;

            // The new Id stops the copy from sharing identity with its source; the copy is
            // attached to the configuration's group collection, and GenerateName is given the
            // source's name as its base.
            source.Id = Guid.NewGuid();
            source.Parent = ProjectManagerHelper.Configuration.Groups;
            source.GenerateName(source.Name);
        }

        private static void Copy()
        {
            if (SelectedGroup == null)
                return;
            Clipboard.SetData(ClipboardName, SelectedGroup.Id);
        }

        private static bool CanCopy()
        {
            return SelectedGroup != null;
        }

        private static void CanCopy(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanCopy();
        }

        private static void OnCopy(object sender, ExecutedRoutedEventArgs e)
        {
            Copy();
        }

        private void itCopy_Click(object sender, RoutedEventArgs e)
        {
            Copy();
        }

        /// <summary>
        /// A null selection is ignored, so SelectedGroup keeps the last group chosen when the list
        /// is deselected.
        /// </summary>
        private void GroupList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GroupList.SelectedItem == null)
                return;

            // set selected group first
            SelectedGroup = GroupList.SelectedItem as Group;
        }

        /// <summary>
        /// The Supervisors group and any group the current user belongs to cannot be deleted;
        /// DeleteGroup repeats these checks because the Delete key calls it without going through
        /// the command.
        /// </summary>
        private void CanDelete(object sender, CanExecuteRoutedEventArgs e)
        {
            Group group = GroupList.SelectedItem as Group;
            e.CanExecute = group != null && !group.IsSupervisors &&
                           !ProjectManager.CurrentUser.IsMemberOf(group);
        }

        private void OnDelete(object sender, ExecutedRoutedEventArgs e)
        {
            DeleteGroup();
        }

        private void CanEdit(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = GroupList.SelectedItem != null;
        }

        private void OnEdit(object sender, ExecutedRoutedEventArgs e)
        {
            EditGroup();
        }

        private void GroupList_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            EditGroup();
        }

        /// <summary>
        /// The new group gets a null first argument and a localized description, and is selected so
        /// EditGroup opens it in new mode; authorized groups are reset and the configuration is
        /// saved once that call returns.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var item = ProjectManagerHelper.Configuration.AddGroup(null, Babl.GetString("GroupDescription"));
            GroupList.SelectedItem = item;
            EditGroup(true);
            ProjectManagerHelper.Configuration.ResetAuthorizedGroups();
            ProjectManagerHelper.SaveConfiguration();
        }

        private void GroupList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Delete)
                return;
            // The key is marked handled before any checks, so Delete never propagates further,
            // even with nothing selected; for a group the user belongs to, DeleteGroup just
            // returns with no message.
            e.Handled = true;
            Group group = GroupList.SelectedItem as Group;
            if (group == null)
                return;
            if (!group.IsSupervisors)
                DeleteGroup();
            else
                CMessageBox.Show(Babl.GetString("SupervisorReadOnlyMessage"), Babl.GetString("Info"),
                    eMessageBoxButton.OK, eMessageBoxImage.Information);
        }

        private void EditGroup(bool isNew = false)
        {
            Group group = GroupList.SelectedItem as Group;
            if (group == null)
                return;
            GroupViewCustom.ShowDialog(group, isNew);
        }

        private void DeleteGroup()
        {
            Group group = GroupList.SelectedItem as Group;
            if (group == null || group.IsSupervisors || ProjectManager.CurrentUser.IsMemberOf(group))
                return;
            // A null member list counts as 0; with 3 members, the confirmation adds the
            // GroupContainsUsersError text formatted with 3.
            var count = group.Members == null ? 0 : group.Members.Count();
            if (count == 0)
            {
                if (CMessageBox.Show(Babl.GetString("Delete") + " " + group.DisplayName + "?",
                        Babl.GetString("ConfirmDeleteTitle"), eMessageBoxButton.YesNo, eMessageBoxImage.Question) !=
                    eMessageBoxResult.Yes)
                    return;
            }
            else
            {
                if (CMessageBox.Show(Babl.GetString("Delete") + " " + group.DisplayName + " ?" + '\n' +
                                     string.Format(Babl.GetString("GroupContainsUsersError"), count),
                        Babl.GetString("ConfirmDeleteTitle"), eMessageBoxButton.YesNo, eMessageBoxImage.Question) !=
                    eMessageBoxResult.Yes)
                    return;
            }

            // The group is removed from the live configuration; the enclosing ContentDialog, if
            // there is one, is then accepted, the configuration is saved, and the cleared
            // SelectedGroup disables Copy.
            CyvaTixApi.ManagedProjectServiceFacade.ProjectManagerService.CurrentConfiguration.Groups.Remove(group);
            Helper.FindAncestor<ContentDialog>(this)?.Accept();
            ProjectManagerHelper.SaveConfiguration();
            SelectedGroup = null;
        }

        /// <summary>
        /// Static, because it writes only to user settings, chosen by header name col0 to col2; the
        /// padding header that fills space right of the last column is ignored.
        /// </summary>
        private static void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            var header = e.OriginalSource as GridViewColumnHeader;
            if (header == null || header.Role == GridViewColumnHeaderRole.Padding)
                return;

            if (header.Name == "col0")
                IPSxCore.UserSettings.Current.GroupsColumn0 = e.NewSize.Width;

            if (header.Name == "col1")
                IPSxCore.UserSettings.Current.GroupsColumn1 = e.NewSize.Width;

            if (header.Name == "col2")
                IPSxCore.UserSettings.Current.GroupsColumn2 = e.NewSize.Width;
        }

        /// <summary>
        /// A click steps through None to Ascending to Descending to None; clicking a different
        /// header first calls Sort on the old one with None, which sets sortDirection to None, so
        /// the new column starts at Ascending.
        /// </summary>
        private void OnColumnHeaderClick(object sender, RoutedEventArgs e)
        {
            var currentHeader = e.OriginalSource as GridViewColumnHeader;
            if (currentHeader == null || currentHeader.Role == GridViewColumnHeaderRole.Padding)
                return;

            if (lastHeaderClicked != null && currentHeader != lastHeaderClicked)
                Sort(lastHeaderClicked, SortDirection.None);

            SortDirection newDir;
            if (sortDirection == SortDirection.None)
                newDir = SortDirection.Ascending;
            else if (sortDirection == SortDirection.Ascending)
                newDir = SortDirection.Descending;
            else
                newDir = SortDirection.None;

            Sort(currentHeader, newDir);
        }

        private void Sort(GridViewColumnHeader columnHeader, SortDirection direction)
        {
            string sortBy = null;
            // The sort property is taken from the column's DisplayMemberBinding path, else from a
            // string header, else from the header name, e.g. col1 sorts by Members.Count.
            BindingBase binding = columnHeader.Column.DisplayMemberBinding;
            if (binding != null)
                sortBy = ((Binding)binding).Path.Path;
            else
                sortBy = columnHeader.Column.Header as string;

            if (sortBy == null)
            {
                if (columnHeader.Name == "col0")
                    sortBy = "DisplayName";
                else if (columnHeader.Name == "col1")
                    sortBy = "Members.Count";
                else if (columnHeader.Name == "col2")
                    sortBy = "Description";
            }

            SortBy(sortBy, direction);

            // Headers without a template get no arrows and return before lastHeaderClicked is
            // updated.
            if (columnHeader.Column.HeaderTemplate == null)
                return;

            ContentPresenter contentPresenter = this.FindVisualChild<ContentPresenter>(columnHeader);
            Path arrowUp = (Path)columnHeader.Column.HeaderTemplate.FindName("ArrowUp", contentPresenter);
            Path arrowDown = (Path)columnHeader.Column.HeaderTemplate.FindName("ArrowDown", contentPresenter);

            // Ascending shows the element named ArrowDown, and Descending shows ArrowUp.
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

        /// <summary>
        /// For None, the default ListSortDirection is never used, because the descriptions are
        /// cleared and nothing is added.
        /// </summary>
        private void SortBy(string property, SortDirection direction)
        {
            sortDirection = direction;
            ListSortDirection lsd = ListSortDirection.Ascending;
            if (sortDirection == SortDirection.Ascending)
                lsd = ListSortDirection.Ascending;
            else if (sortDirection == SortDirection.Descending)
                lsd = ListSortDirection.Descending;

            GroupList.Items.SortDescriptions.Clear();
            if (sortDirection != SortDirection.None && !string.IsNullOrEmpty(property))
                GroupList.Items.SortDescriptions.Add(new SortDescription(property, lsd));
        }

        /// <summary>
        /// Depth-first search that returns the first match in child order, or null when the subtree
        /// has none.
        /// </summary>
        private T FindVisualChild<T>(DependencyObject obj) where T : DependencyObject
        {
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                var currentChild = VisualTreeHelper.GetChild(obj, i);
                var t = currentChild as T;
                if (t != null)
                    return t;

                var childOfChild = FindVisualChild<T>(currentChild);
                if (childOfChild != null)
                    return childOfChild;
            }

            return null;
        }
    }
}
