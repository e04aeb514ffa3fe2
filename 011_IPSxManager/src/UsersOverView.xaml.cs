/*
 * Lists the configured users in a ListView bound to the current configuration's Users collection
 * and wires copy, paste, edit and delete commands, a Delete key handler, an add button and a
 * context menu. The static SelectedUser follows the list selection and feeds the copy paths; it is
 * cleared when a view is built and after a delete. Copy puts only the user's Guid on the clipboard
 * under a format name that differs between server and client, and paste looks that Id up and
 * clones the user. Column widths are saved to UserSettings as headers resize, and header clicks
 * cycle the sort through Ascending, Descending and None.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using IPSxCore;
using IPSxManager;
using CyvaTixApi;
using RenvaVel;
using WPFLocalizeExtension.Engine;

namespace IPSxManager
{
    /// <summary>
    /// Interaction logic for UsersOverView.xaml
    /// </summary>
    public partial class UsersOverView
    {
        /// <summary>
        /// Static, so every instance of this view shares one selection; it is only overwritten when
        /// the list has a non-null selection.
        /// </summary>
        public static User SelectedUser;

        // Sort
        private enum SortDirection
        {
            None,
            Ascending,
            Descending
        }

        /// <summary>
        /// Direction of the one column currently sorted; OnColumnHeaderClick reads it to pick the
        /// next direction.
        /// </summary>
        private SortDirection sortDirection; // Sorting a list

        /// <summary>
        /// Header that last had its sort arrows set; it is reset to None when a different header is
        /// clicked.
        /// </summary>
        private GridViewColumnHeader lastHeaderClicked = null;

        public UsersOverView()
        {
            InitializeComponent();
            SelectedUser = null;

            if (SystemVariables.IsServer)
            {
                // In server mode the button area stays hidden but keeps its layout space.
                GridButtons.Visibility = Visibility.Hidden;
            }


            CommandBindings.Add(new CommandBinding(Commands.Delete.Command, OnDelete, CanDelete));
            CommandBindings.Add(new CommandBinding(Commands.Edit.Command, OnEdit, CanEdit));

            CommandBindings.Add(new CommandBinding(ApplicationCommands.Copy, OnCopy, CanCopy));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Paste, OnPaste, CanPaste));

            // The ListView's items come from this Users collection, so removals from it show up in
            // the list.
            DataContext = ManagedProjectServiceFacade.ProjectManagerService.CurrentConfiguration.Users;

            GridView grid = UserList.View as GridView;
            if (grid == null)
                return;
            // A stored width of -1 or less means none was saved, and the XAML width stays.
            if (UserSettings.Current.UsersColumn0 > -1)
            {
                grid.Columns[0].Width = UserSettings.Current.UsersColumn0;
            }
            if (UserSettings.Current.UsersColumn1 > -1)
            {
                grid.Columns[1].Width = UserSettings.Current.UsersColumn1;
            }
            // Both headers report size changes to the static OnSizeChanged, which writes the new
            // width into UserSettings by header name.
            ListenToSizeChanged(grid.Columns[0].Header as GridViewColumnHeader);
            ListenToSizeChanged(grid.Columns[1].Header as GridViewColumnHeader);
        }

        private void ListenToSizeChanged(FrameworkElement header)
        {
            if (header == null)
                return;
            header.SizeChanged += OnSizeChanged;
        }

        private void UserList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (UserList.SelectedItem != null)
            {
                SelectedUser = UserList.SelectedItem as User;
            }
        }

        private void CanPaste(object sender, CanExecuteRoutedEventArgs e)
        {
            var data = Clipboard.GetData(SystemVariables.IsServer ? "IPSxSvrUserCopy" : "IPSxUserCopy");
            // Paste is offered only while the copied Guid still resolves to an existing user.
            e.CanExecute = data != null && ProjectManagerHelper.FindUser((Guid)data) != null;
        }

        private void OnPaste(object sender, ExecutedRoutedEventArgs e)
        {
            var data = Clipboard.GetData(SystemVariables.IsServer ? "IPSxSvrUserCopy" : "IPSxUserCopy");
            if (data == null)
                return;
            var source = ProjectManagerHelper.FindUser((Guid)data);
            if (source == null)
                return;
            // The clone gets a fresh Id and is parented to the configuration's Users, and
            // GenerateName receives the source user's name.
            if (!(source.Clone() is User user))
                return;
            user.Id = Guid.NewGuid();
            user.Parent = ProjectManagerHelper.Configuration.Users;
            user.GenerateName(user.Name);
        }

        private void CanCopy(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = SelectedUser != null;
        }

        private void OnCopy(object sender, ExecutedRoutedEventArgs e)
        {
            if (SelectedUser == null)
                return;
            Clipboard.SetData(SystemVariables.IsServer ? "IPSxSvrUserCopy" : "IPSxUserCopy", SelectedUser.Id);
        }

        private void CanDelete(object sender, CanExecuteRoutedEventArgs e)
        {
            User user = UserList.SelectedItem as User;            
            // Same rules DeleteUser checks: the admin user and the logged-in user cannot be
            // deleted.
            e.CanExecute = user != null && !user.IsAdmin && ProjectManager.CurrentUser.Id != user.Id;
        }

        private void OnDelete(object sender, ExecutedRoutedEventArgs e)
        {
            DeleteUser();
        }

        private void CanEdit(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = UserList.SelectedItem != null;
        }

        private void OnEdit(object sender, ExecutedRoutedEventArgs e)
        {
            EditUser();
        }

        private void UserList_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            EditUser();
        }

        private void EditUser(bool isNew = false)
        {
            User user = UserList.SelectedItem as User;
            if (user == null)
                return;
            UserViewCustom.ShowDialog(user, isNew);
        }

        /// <summary>
        /// Toggling the active checkbox saves the whole configuration at once.
        /// </summary>
        private void chkActive_Changed(object sender, RoutedEventArgs e)
        {
            ProjectManagerHelper.SaveConfiguration();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // AddUser may return null, and then no editor is opened; otherwise the new user is
            // selected so EditUser opens the dialog in new-user mode.
            User user = ProjectManagerHelper.Configuration.AddUser();
            if (user == null)
                return;
            UserList.SelectedItem = user;
            EditUser(true);
        }

        private void UsersList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Delete)
                return;
            e.Handled = true;
            // The Delete key calls DeleteUser directly without CanDelete, which is why DeleteUser
            // repeats the admin and current-user checks with messages.
            DeleteUser();
        }

        private void DeleteUser()
        {
            User user = UserList.SelectedItem as User;
            if (user == null)
                return;
            if (user.IsAdmin)
            {
                CMessageBox.Show(Babl.GetString("SysAdminDeleteError"), Babl.GetString("Info"),
                eMessageBoxButton.OK, eMessageBoxImage.Information);
                return;
            }
            if (ProjectManager.CurrentUser.Id == user.Id)
            {
                CMessageBox.Show(Babl.GetString("CurrentUserDeleteError"), Babl.GetString("Info"),
                eMessageBoxButton.OK, eMessageBoxImage.Information);
                return;
            }
            if (CMessageBox.Show(Babl.GetString("Delete") + " " + user.DisplayName + "?", Babl.GetString("ConfirmDeleteTitle"),
                eMessageBoxButton.YesNo, eMessageBoxImage.Question) != eMessageBoxResult.Yes)
                return;

            // After the user is removed, each group rebuilds its member list.
            ManagedProjectServiceFacade.ProjectManagerService.CurrentConfiguration.Users.Remove(user);
            // Refresh the group members
            foreach (var group in ManagedProjectServiceFacade.ProjectManagerService.CurrentConfiguration.Groups)
            {
                group.RefreshMembers();
            }

            // When this view sits inside a ContentDialog, that dialog is accepted after the
            // delete.
            var contentDialog = Helper.FindAncestor<ContentDialog>(this);
            if (contentDialog != null)
            {
                // We also need to close the dialog
                contentDialog.Accept();
            }

            ProjectManagerHelper.SaveConfiguration();
            SelectedUser = null;
        }

        private static void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            var header = e.OriginalSource as GridViewColumnHeader;
            // Padding is the filler header to the right of the real columns and has no setting.
            if (header == null || header.Role == GridViewColumnHeaderRole.Padding)
                return;
            if (header.Name == "col0")
            {
                UserSettings.Current.UsersColumn0 = e.NewSize.Width;
            }
            if (header.Name == "col1")
            {
                UserSettings.Current.UsersColumn1 = e.NewSize.Width;                
            }
        }
                
        private void OnColumnHeaderClick(object sender, RoutedEventArgs e)
        {
            // Get Clicked Element
            var headerClicked = e.OriginalSource as GridViewColumnHeader;

            if (headerClicked == null || headerClicked.Role == GridViewColumnHeaderRole.Padding)
                return;

            // Resetting the previous header to None also sets sortDirection to None, so a newly
            // clicked column always starts Ascending.
            if (lastHeaderClicked != null && headerClicked != lastHeaderClicked)
            {
                Sort(lastHeaderClicked, SortDirection.None);
            }
            // Direction cycles per click: None goes to Ascending, Ascending to Descending, and
            // Descending falls back to None, which clears sorting.
            SortDirection direction = SortDirection.None;
            if (sortDirection == SortDirection.None)
                direction = SortDirection.Ascending;
            else if (sortDirection == SortDirection.Ascending)
                direction = SortDirection.Descending;

            Sort(headerClicked, direction);
        }

        private void Sort(GridViewColumnHeader columnHeader, SortDirection direction)
        {
            // The property comes from the column's DisplayMemberBinding path first, then from a
            // string header; headers using a template fall through to the name checks below.
            string property = null;
            var binding = columnHeader.Column.DisplayMemberBinding;
            if(binding != null)
            {
                property = ((Binding)binding).Path.Path;
            }
            else
            {
                property = columnHeader.Column.Header as string;
            }

            // Try with the header name
            if(property == null)
            {
                // For example, a templated col0 header without a binding sorts by DisplayName, and
                // col1 sorts by Status.
                if (columnHeader.Name == "col0")
                    property = "DisplayName";
                else if (columnHeader.Name == "col1")
                    property = "Status";
            }
            // When no property is found, the sort state and last header are left as they were.
            if (property == null)
                return;
            
            SortBy(property, direction);
           
            // Show arrow
            if(columnHeader.Column.HeaderTemplate == null)
                return;

            ContentPresenter presenter = Utilities.FindVisualChild<ContentPresenter>(columnHeader);
            // FindName looks the arrow paths up in the template instance applied to the header's
            // ContentPresenter.
            var up = (System.Windows.Shapes.Path)columnHeader.Column.HeaderTemplate.FindName("ArrowUp", presenter);
            var down = (System.Windows.Shapes.Path)columnHeader.Column.HeaderTemplate.FindName("ArrowDown", presenter);
            var ascending = direction == SortDirection.Ascending;
            up.Visibility = !ascending ? Visibility.Visible : Visibility.Hidden;
            down.Visibility = ascending ? Visibility.Visible : Visibility.Hidden;

            lastHeaderClicked = columnHeader;
        }

        private void SortBy(string property, SortDirection direction)
        {
            // The new direction is stored before the None check, so clicking the same header again
            // after None starts at Ascending.
            sortDirection = direction;
            ListSortDirection sortDir = ListSortDirection.Ascending;

            if (sortDirection == SortDirection.Ascending)
                sortDir = ListSortDirection.Ascending;
            else if (sortDirection == SortDirection.Descending)
                sortDir = ListSortDirection.Descending;

            // Sort
            UserList.Items.SortDescriptions.Clear();
            // The descriptions were cleared first, so None leaves the list unsorted.
            if (direction == SortDirection.None)
                return;
            if (!string.IsNullOrEmpty(property))
            {
                UserList.Items.SortDescriptions.Add(new SortDescription(property, sortDir));
            }
        }

        private void ContextMenu_Opened(object sender, RoutedEventArgs e)
        {
            BringIntoView();
            // The copy item is enabled only while there is a selected user.
            itCopy.IsEnabled = CanCopy();
        }

        private void itCopy_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedUser == null)
                return;
            // Same clipboard data as the Copy command, so a Paste works the same way after either.
            Clipboard.SetData(SystemVariables.IsServer ? "IPSxSvrUserCopy" : "IPSxUserCopy", SelectedUser.Id);
        }

        private bool CanCopy()
        {
                     return SelectedUser != null;
        }

// END OF File
    }
}
