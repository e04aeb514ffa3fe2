/*
 * Wizard page where the user picks one data source from the list held by
 * DataSourceDrareNoSettings. Load fetches the list through Settings.GetDataSourcesFromAsync, then
 * Fill binds it on the UI thread and keeps the current Settings.DataSource or sets a default.
 * UsingTreeView returns false, so the list view is shown and the tree view is collapsed. The tree
 * code builds items from Settings.Config and stores the choice as a slash-separated id path in
 * Settings.DataSourcePath, which Select reads back to reselect it.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using RenvaVel;
using DrareNo;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
    public partial class DataSourceSelection : WizardPageControl
    {
        public DataSourceDrareNoSettings Settings { get; set; }
        public override string GetDescription()
        {
            return Babl.GetString("SelectDataSource");
        }

        private bool UsingTreeView
        {
            get { return false; }
        }

        private TreeViewItemModel TreeViewItem { get; set; }

        private ObservableCollection<TreeViewItemModel> TreeViewItems { get; }

        public DataSourceSelection(DataSourceDrareNoSettings settings)
        {
            TreeViewItems = new ObservableCollection<TreeViewItemModel>();
            Settings = settings;
            DataContext = this;
            InitializeComponent();

            TreeViewItemModel.AddIcon("FolderOpened", FindResource("FolderOpened24x24") as BitmapImage);
            TreeViewItemModel.AddIcon("FolderClosed", FindResource("FolderClosed24x24") as BitmapImage);
            ctlTreeView.ItemsSource = TreeViewItems;
        }

        /// <summary>
        /// Matches path one segment at a time: the segment before the first "/" must equal
        /// parent.Id, then the rest is tried on each child. For "a/b", root "a" passes "b" on, and
        /// child "b" has no slash left and returns true because path equals its Id. Each node
        /// matched on the way is marked selected and expanded, even when a deeper segment fails.
        /// </summary>
        private bool Select(TreeViewItemModel parent, string path)
        {
            if (string.IsNullOrEmpty(path))
                return false;

            var name = path;
            var i = name.IndexOf("/", System.StringComparison.Ordinal);
            if (i > -1)
            {
                name = name.Substring(0, i);
                path = path.Substring(i + 1);
            }

            if (name != parent.Id)
                return false;

            parent.IsSelected = true;
            parent.IsExpanded = true;

            if (parent.Children != null)
            {
                foreach (var child in parent.Children)
                {
                    if (Select(child, path))
                        return true;
                }
            }

            return path == parent.Id;
        }

        /// <summary>
        /// Rebuilds the root items and tries to reselect the stored path under each of them.
        /// </summary>
        private void FillTreeView()
        {
            TreeViewItems.Clear();
            foreach (var ds in Settings.Config.GetDataSources())
            {
                var item = new TreeViewItemModel(ds, null, Settings);
                TreeViewItems.Add(item);
                Select(item, Settings.DataSourcePath);
            }
        }

        private void ctlTreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            TreeViewItem = ctlTreeView.SelectedItem as TreeViewItemModel;
            if (TreeViewItem == null)
                return;
            TreeViewItem.IsSelected = true;
            TreeViewItem.IsExpanded = true;
            // Each tree selection at once replaces Settings.DataSource with a new DataSource built
            // from the item's Id and Name.
            Settings.DataSource = new DataSource(TreeViewItem.Id, TreeViewItem.Name);
        }

        void Fill()
        {
            // The current choice is saved before the list is rebound and written back afterwards,
            // so Settings.DataSource ends as it started.
            var ds = Settings.DataSource;
            ctlTreeView.Visibility = UsingTreeView ? Visibility.Visible : Visibility.Collapsed;
            brdListView.Visibility = UsingTreeView ? Visibility.Collapsed : Visibility.Visible;
            if (UsingTreeView)
                FillTreeView();
            ctlListView.ItemsSource = null;
            ctlListView.ItemsSource = Settings.DataSources;
            Settings.DataSource = ds;
            // If nothing is chosen yet, the first data source becomes the default; an empty list
            // leaves it null.
            if (Settings.DataSource == null && Settings.DataSources.Count > 0)
                Settings.DataSource = Settings.DataSources[0];
            // Makes WPF query CanExecute on its commands again, so wizard buttons follow the new
            // selection.
            CommandManager.InvalidateRequerySuggested();
        }

        public override bool Load(Dispatcher dispatcher, out string error)
        {
            error = null;
            // If the fetch fails, the load returns false and leaves no error message.
            if (!Settings.GetDataSourcesFromAsync(dispatcher))
                return false;

            // Fill touches controls, so it runs through the dispatcher when one is given.
            if (dispatcher != null)
                dispatcher.Invoke(Fill);
            else
                Fill();

            return true;
        }

        public override bool Save(Dispatcher dispatcher, out string error)
        {
            error = null;
            return true;
        }

        /// <summary>
        /// With the list view, the page is valid as soon as any row is selected.
        /// </summary>
        public override bool IsValid()
        {
            if (!UsingTreeView)
                return ctlListView.SelectedItem != null;

            return TreeViewItem != null;

        }

        public override bool Validate()
        {
            bool valid = IsValid();
            if (!valid || !UsingTreeView)
                return valid;

            Settings.DataSource = new DataSource(TreeViewItem.Id, TreeViewItem.Name);
            string path = "";
            // Walks from the selected item up to its root, putting each Id in front: leaf "c"
            // under "b" under "a" gives "a/b/c", the form Select parses. TreeViewItem itself is
            // the cursor, so it is null after the loop.
            while (TreeViewItem != null)
            {
                path = TreeViewItem.Id + (string.IsNullOrEmpty(path) ? "" : "/" + path);
                TreeViewItem = TreeViewItem.Parent;
            }
            Settings.DataSourcePath = path;
            return true;
        }
    }
}
