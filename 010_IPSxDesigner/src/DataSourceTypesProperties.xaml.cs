using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using IPSxCore;
using CyvaTixApi;

namespace IPSxDesigner
{
    /// <summary>
    /// Interaction logic for DataSourceTypesProperties.xaml
    /// </summary>
    public partial class DataSourceTypesProperties : UserControl
    {
        #region Public Static Field

        /// <summary>
        /// The current list view.
        /// </summary>
        public static ListView CurrentListView { get; private set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DataSourceTypesProperties"/> class.
        /// </summary>
        public DataSourceTypesProperties()
        {
            // The static property always points at the most recently constructed instance's list,
            // so creating a second control redirects every user of CurrentListView to the new
            // list.
            this.InitializeComponent();

            // set the current list view with the appropriate list
            DataSourceTypesProperties.CurrentListView = this.typesList;
        }

        #endregion

        #region Initialize

        /// <summary>
        /// Initializes the specified data source types.
        /// </summary>
        /// <param name="dataSourceTypes">The data source types.</param>
        public void Initialize(DataSourceTypeCollection dataSourceTypes)
        {
            // Assigning the collection as DataContext feeds the list, whose ItemsSource binds to
            // the whole context; passing null empties the list.
            base.DataContext = dataSourceTypes;
        }

        #endregion

        #region SelectedType

        /// <summary>
        /// Gets or sets the selected type.
        /// </summary>
        /// <value>The selected type.</value>
        private DataSourceType SelectedType { get; set; }

        #endregion

        #region Events

        #region SelectionChanged

        /// <summary>
        /// Handles the SelectionChanged event of the typesList control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void typesList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Removals alone raise this event with no added items, so the previous SelectedType is
            // kept rather than cleared when the selection is emptied.
            if (
                e.AddedItems != null && 
                e.AddedItems.Count > 0 && 
                e.AddedItems[0] is DataSourceType)
            {
                this.SelectedType = ((DataSourceType)e.AddedItems[0]);
            }
        }

        /// <summary>
        /// Handles the PreviewMouseDown event of the typesList control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void typesList_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // This runs in the preview phase, before the row under the pointer is selected, so a
            // double-click on a new row acts on SelectedType, which the first click of the pair
            // has already set.
            if (e.ClickCount >= 2)
            {
                // select the double clicked row
                DesignerHelper.SelectItem(this.SelectedType);
            }
        }

        #endregion

        #region GridViewColumnHeader_Click

        /// <summary>
        /// Header Click
        /// </summary>
        private GridViewColumnHeader lastHeaderClicked;

        /// <summary>
        /// Header Direction.
        /// </summary>
        private ListSortDirection lastDirection;

        /// <summary>
        /// Handles the Click event of the GridViewColumnHeader control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void GridViewColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            var headerClicked = e.OriginalSource as GridViewColumnHeader;
            // Padding headers fill the space to the right of the last column and have no Column,
            // so clicking them must not sort.
            if (headerClicked != null && headerClicked.Role != GridViewColumnHeaderRole.Padding)
            {
                ListSortDirection direction;
                // A new header always starts ascending; only a repeat click on the same header
                // toggles the direction.
                if (headerClicked != this.lastHeaderClicked)
                {
                    direction = ListSortDirection.Ascending;
                }
                else
                {
                    if (this.lastDirection == ListSortDirection.Ascending)
                    {
                        direction = ListSortDirection.Descending;
                    }
                    else
                    {
                        direction = ListSortDirection.Ascending;
                    }
                }

                // The header text doubles as the property name for sorting, so it only works while
                // the header string matches a property of DataSourceType, as "DisplayName" does; a
                // non-string header gives a null sort key.
                var header = headerClicked.Column.Header as String;
                this.Sort(header, direction);

                if (direction == ListSortDirection.Ascending)
                {
                    headerClicked.Column.HeaderTemplate = Resources["HeaderTemplateArrowUp"] as DataTemplate;
                }
                else
                {
                    headerClicked.Column.HeaderTemplate = Resources["HeaderTemplateArrowDown"] as DataTemplate;
                }

                // Remove arrow from previously sorted header 
                if (this.lastHeaderClicked != null && this.lastHeaderClicked != headerClicked)
                {
                    // Only one header shows an arrow at a time, so the previous column's template
                    // is reset to the default.
                    this.lastHeaderClicked.Column.HeaderTemplate = null;
                }


                this.lastHeaderClicked = headerClicked;
                this.lastDirection = direction;
            }
        }

        /// <summary>
        /// Performs the Sort of the items present in the ListView
        /// </summary>
        /// <param name="sortBy">sort by</param>
        /// <param name="direction">sort direction</param>
        private void Sort(string sortBy, ListSortDirection direction)
        {
            // Sorting goes through the default view shared by every control bound to the same
            // collection, so they all see the new order.
            ICollectionView dataView = CollectionViewSource.GetDefaultView(this.typesList.ItemsSource);

            // Clearing first keeps a single active sort key instead of stacking one per clicked
            // column.
            dataView.SortDescriptions.Clear();

            SortDescription sd = new SortDescription(sortBy, direction);
            dataView.SortDescriptions.Add(sd);
            dataView.Refresh();
        }

        #endregion

        #endregion
    }
}
