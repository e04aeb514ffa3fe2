/*
 * A WPF list of managed projects that opens, deletes and sorts them. The static SelectedProject
 * follows the list's selection and is reset when a new view is built. A double-click opens the
 * selected project in a modal ContentDialog hosting ProjectViewCustom. Delete availability and the
 * delete itself come from ProjectManagerHelper, and this view also requires exactly one selected
 * row. Header clicks cycle a single sort key, showing arrows by toggling named paths inside the
 * header template. When the bound batch list updates, every column's filter button and sort are
 * reset.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

using RenvaVel;
using IPSxCore;
using CyvaTixApi;
using WPFLocalizeExtension.Engine;

namespace IPSxManager
{
    /// <summary>
    /// Interaction logic for ProjectsOverView.xaml
    /// </summary>
    public partial class ProjectsOverView : UserControl
    {
        /// <summary>
        /// Static, so it is shared by every instance and readable without a reference to the view.
        /// Non-project selections store null.
        /// </summary>
        public static ManagedProject SelectedProject;

        private enum SortDirection { None, Ascending, Descending }

        private SortDirection sortDirection = SortDirection.None;
        private GridViewColumnHeader lastHeaderClicked;

        public ProjectsOverView()
        {
            InitializeComponent();

            SelectedProject = null;

            CommandBindings.Add(new CommandBinding(Commands.Delete.Command, OnDeleteUser, CanDeleteUser));
        }

        void CanDeleteUser(object sender, CanExecuteRoutedEventArgs e)
        {
            // Availability comes only from the helper, not from this list's selection. The
            // selection count is checked when the command runs.
            e.CanExecute = ProjectManagerHelper.CanDeleteElement();
        }

        void OnDeleteUser(object sender, ExecutedRoutedEventArgs e)
        {
            if (ProjectList.SelectedItems.Count == 1)
            {
                ProjectManagerHelper.DeleteElement();
            }
        }

        private void ProjectList_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (ProjectList.SelectedItem != null)
            {
                // The "as" cast yields null for items that are not ManagedProject, and then no
                // dialog opens.
                SelectedProject = ProjectList.SelectedItem as ManagedProject;
                if (SelectedProject == null)
                    return;

                // The dialog is fixed at 550 by 450 and owned by the main window. ShowDialog
                // blocks until it closes.
                ContentDialog projectDialog = new ContentDialog(new ProjectViewCustom(SelectedProject), SelectedProject.DisplayName, ScrollBarVisibility.Disabled, ScrollBarVisibility.Disabled, false, true, false, false, null, true)
                {
                    Owner = Application.Current.MainWindow,
                    Width = 550,
                    Height = 450,
                    MinHeight = 200,
                    MinWidth = 400,
                    ResizeMode = ResizeMode.NoResize
                };
                projectDialog.ShowDialog();
            }
        }
        private void OnColumnHeaderClick(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;

            if (headerClicked == null || headerClicked.Role == GridViewColumnHeaderRole.Padding)
                return;

            // Clearing the old column resets sortDirection to None, so the newly clicked column
            // starts at Ascending.
            if (lastHeaderClicked != null && headerClicked != lastHeaderClicked)
            {
                Sort(lastHeaderClicked, SortDirection.None);
            }

            SortDirection direction = (sortDirection == SortDirection.None)
                ? SortDirection.Ascending
                : ((sortDirection == SortDirection.Ascending) ? SortDirection.Descending : SortDirection.None);

            Sort(headerClicked, direction);
        }
        private void Sort(GridViewColumnHeader columnHeader, SortDirection direction)
        {
            BindingBase binding = columnHeader.Column.DisplayMemberBinding;
            string property = binding is Binding? ((Binding)binding).Path.Path: columnHeader.Column.Header as string;
            // When there is neither a binding path nor a text header, for example when the header
            // is a control, the sort falls back to "Name".
            property = property ?? "Name";

            SortBy(property, direction);

            // Columns without a header template are still sorted, but they get no arrows and
            // lastHeaderClicked is not updated for them.
            if (columnHeader.Column.HeaderTemplate == null)
                return;

            // FindName needs the element the template was applied to, which is the header's
            // content presenter.
            ContentPresenter c = Utilities.FindVisualChild<ContentPresenter>(columnHeader);
            System.Windows.Shapes.Path up = (System.Windows.Shapes.Path)columnHeader.Column.HeaderTemplate.FindName("ArrowUp", c);
            System.Windows.Shapes.Path down = (System.Windows.Shapes.Path)columnHeader.Column.HeaderTemplate.FindName("ArrowDown", c);

            // Ascending shows the path named "ArrowDown" and Descending shows "ArrowUp". None
            // hides both.
            if (direction == SortDirection.Ascending)
            {
                up.Visibility = Visibility.Hidden;
                down.Visibility = Visibility.Visible;
            }
            else if (direction == SortDirection.Descending)
            {
                down.Visibility = Visibility.Hidden;
                up.Visibility = Visibility.Visible;
            }
            else
            {
                down.Visibility = Visibility.Hidden;
                up.Visibility = Visibility.Hidden;
            }

            lastHeaderClicked = columnHeader;
        }
        private void SortBy(string property, SortDirection direction)
        {
            sortDirection = direction;
            ListSortDirection listSortDirection = ListSortDirection.Ascending;
            if (sortDirection == SortDirection.Ascending)
                listSortDirection = ListSortDirection.Ascending;

            else if (sortDirection == SortDirection.Descending)
                listSortDirection = ListSortDirection.Descending;

            // Only one sort description exists at a time, so a new column replaces the previous
            // sort.
            ProjectList.Items.SortDescriptions.Clear();
            if (sortDirection != SortDirection.None && !string.IsNullOrEmpty(property))
            {
                ProjectList.Items.SortDescriptions.Add(new SortDescription(property, listSortDirection));
            }
        }

        // Filters and colums refreshing
        private void BatchList_TargetUpdated(object sender, DataTransferEventArgs e)
        {
            bool isEnabled = true;
            ItemsControl icon = sender as ItemsControl;
            // Filters are disabled when the sender is not an ItemsControl, or when it has an
            // ItemsSource but no items. A null ItemsSource leaves them enabled.
            if (icon == null || (icon.ItemsSource != null && icon.Items.Count == 0)) isEnabled = false;
            GridView grdv = ProjectList.View as GridView;
            if (grdv != null)
            {
                foreach (GridViewColumn c in grdv.Columns)
                {
                    // Only columns whose Header is a GridViewColumnHeader object are reset. Plain
                    // text headers are skipped.
                    GridViewColumnHeader c2 = c.Header as GridViewColumnHeader;
                    if (c2 != null)
                    {
                        ContentPresenter c3 = Utilities.FindVisualChild<ContentPresenter>(c2);
                        if (c2.Column != null)
                        {
                            Button b = (Button)c2.Column.HeaderTemplate.FindName("FilterButton", c3);
                            if (b != null)
                            {
                                ContentPresenter c4 = Utilities.FindVisualChild<ContentPresenter>(b);
                                System.Windows.Shapes.Path icn = (System.Windows.Shapes.Path)b.ContentTemplate.FindName("FilterCheckedIcon", c4);
                                // Hiding FilterCheckedIcon returns each filter button to its
                                // unmarked look.
                                if (icn != null) icn.Visibility = Visibility.Hidden;
                                b.IsEnabled = isEnabled;
                            }
                            // Each call clears all sort descriptions and hides that column's
                            // arrows, so after the loop the list is unsorted and the next header
                            // click starts at Ascending.
                            Sort(c2, SortDirection.None);
                        }
                    }
                }
            }
        }

        private void ProjectList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ProjectList.SelectedItem != null)
            {
                // A selection that is not a ManagedProject stores null through the cast.
                SelectedProject = ProjectList.SelectedItem as ManagedProject; 
                return;
            }
            SelectedProject = null;
        }
    }
}
