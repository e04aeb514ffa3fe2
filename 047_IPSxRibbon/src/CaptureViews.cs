using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using IPSxCore;
using Next;

namespace IPSxDesigner
{
    /// <summary>
    /// The capture window's batch tree (beside the designer's views it hosts, in the window's
    /// assembly): one TreeItem row per batch, document (when its batch is expanded) and page (when
    /// its document is), under Root, the pages kept as the filter says.
    /// </summary>
    public class TreeView : System.Windows.Controls.TreeView
    {
        private Item root;
        private PageFilter filter;

        /// <summary>
        /// The tree's right-click commands (handled by the window); MainWindow.UpdateCommands shows
        /// or hides the named ones as the settings and permissions say.
        /// </summary>
        public TreeView()
        {
            ContextMenu = new ContextMenu
            {
                Items =
                {
                    MenuItem(RenvaVel.ItemsCommands.Rename, "Rename", "mnuRename"),
                    MenuItem(RenvaVel.ItemsCommands.Rescan, "DigitalScan", "mnuRescan"),
                    new Separator(),
                    MenuItem(RenvaVel.ItemsCommands.Separate, "Separate"),
                    MenuItem(RenvaVel.ItemsCommands.Merge, "Collate"),
                    MenuItem(RenvaVel.ItemsCommands.Reorder, "Reorder", "mnuReorder"),
                    MenuItem(RenvaVel.ItemsCommands.Sort, "Sort"),
                    new Separator(),
                    MenuItem(RenvaVel.ItemsCommands.AttachPage, "Attach", "mnuAttach"),
                    MenuItem(RenvaVel.ItemsCommands.DetachPage, "Detach", "mnuDetach"),
                    new Separator(),
                    MenuItem(RenvaVel.ItemsCommands.Delete, "Delete"),
                    MenuItem(RenvaVel.ItemsCommands.Undelete, "Undelete"),
                }
            };
        }

        /// <summary>A menu item for command, labelled by the text of the string key babel; name as UpdateCommands looks for it.</summary>
        internal static MenuItem MenuItem(ICommand command, string babel, string name = "") =>
            new MenuItem { Name = name, Header = WPFLocalizeExtension.Engine.Babl.GetString(babel), Command = command };

        public Item Root
        {
            get { return root; }
            set
            {
                root = value;
                Update();
            }
        }

        /// <summary>Rows may be dragged (to move pages and documents).</summary>
        public bool AllowDrag { get; set; }

        public void SetFilter(PageFilter value) => filter = value;

        public void Update()
        {
            foreach (TreeItem row in Items)
                row.Free();
            Items.Clear();
            if (root != null)
                AddRows(root.Node);
        }

        private void AddRows(Node node)
        {
            foreach (var child in node.Children.Where(c => c.Item != null && Node.IsVisibleBasedFilter(c.Item, filter)))
            {
                var row = new TreeItem(this);
                row.Set(child.Item, ActualWidth > 0 ? ActualWidth : double.NaN);
                Items.Add(row);
                if (child.Type != ItemType.Page && child.Item.IsExpanded)
                    AddRows(child);
            }
        }

        /// <summary>Selects item (opening its batch and document) as a click on its row would.</summary>
        public void Select(Item item)
        {
            if (item == null)
                return;
            for (var parent = item.Node.Parent; parent?.Item != null; parent = parent.Parent)
                parent.Item.IsExpanded = true;
            item.IsSelected = true;
            Update();
            ItemHelper.SelectItem(this, item, 1);
        }

        /// <summary>The row of item (when shown) scrolled into view.</summary>
        public void BringIntoView(Item item) => Items.OfType<TreeItem>().FirstOrDefault(r => r.Item == item)?.BringIntoView();
    }

    /// <summary>The thumbnails of the pages of Root (a batch or a document), the pages kept as the filter says.</summary>
    public class ListView : ScrollViewer
    {
        private static readonly double[] Sizes = { 80, 120, 160, 240, 320 };
        private readonly WrapPanel items = new WrapPanel();
        private Item root;
        private PageFilter filter;
        private int size = 1;

        /// <summary>The page list's right-click commands, as the tree's (the image versions checked under the names mnuCheck..2).</summary>
        public ListView()
        {
            Content = items;
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            ContextMenu = new ContextMenu
            {
                Items =
                {
                    TreeView.MenuItem(RenvaVel.ItemsCommands.Rename, "Rename", "mnuRename0"),
                    TreeView.MenuItem(RenvaVel.ItemsCommands.Rescan, "DigitalScan", "mnuRescan0"),
                    new Separator(),
                    TreeView.MenuItem(RenvaVel.ItemsCommands.SwapSides, "SwapSides"),
                    TreeView.MenuItem(RenvaVel.ItemsCommands.InsertBlankPage, "InsertBlankPage"),
                    TreeView.MenuItem(RenvaVel.ItemsCommands.RotateLeft, "RotateLeft"),
                    TreeView.MenuItem(RenvaVel.ItemsCommands.RotateRight, "RotateRight"),
                    new Separator(),
                    TreeView.MenuItem(RenvaVel.ItemsCommands.Check, "Check", "mnuCheck"),
                    TreeView.MenuItem(RenvaVel.ViewerCommands.CheckColor, "CheckColor", "mnuCheck0"),
                    TreeView.MenuItem(RenvaVel.ViewerCommands.CheckGrayscale, "CheckGrayscale", "mnuCheck1"),
                    TreeView.MenuItem(RenvaVel.ViewerCommands.CheckBlackAndWhite, "CheckBlackAndWhite", "mnuCheck2"),
                    new Separator(),
                    TreeView.MenuItem(RenvaVel.ItemsCommands.Delete, "Delete"),
                    TreeView.MenuItem(RenvaVel.ItemsCommands.Undelete, "Undelete"),
                }
            };
        }

        public Item Root
        {
            get { return root; }
            set
            {
                root = value;
                Update();
            }
        }

        public bool AllowDrag { get; set; }

        public void SetFilter(PageFilter value) => filter = value;

        /// <summary>A filtered list stands out by its background.</summary>
        public void SetBackground(PageFilter value) =>
            Background = value == PageFilter.None ? Brushes.White : (Brush)TryFindResource("InnerBackgroundColor_Pressed") ?? Brushes.WhiteSmoke;

        /// <summary>Larger (+1) or smaller (-1) thumbnails.</summary>
        public void Zoom(int step)
        {
            size = System.Math.Max(0, System.Math.Min(Sizes.Length - 1, size + step));
            Refresh();
        }

        public void ClearSelection()
        {
            foreach (ListItem item in items.Children)
                item.Item.IsSelected = false;
            Refresh();
        }

        /// <summary>The thumbnails again, for the pages under Root now.</summary>
        public void Update(bool clearSelection = true, bool initializeDataTable = true)
        {
            items.Children.Clear();
            if (root != null)
                foreach (var page in Pages(root.Node).Where(p => Node.IsVisibleBasedFilter(p.Item, filter)))
                    items.Children.Add(new ListItem(page.Item));
            if (clearSelection)
                ClearSelection();
            else
                Refresh();
        }

        /// <summary>Each thumbnail drawn again (its size, name and selection).</summary>
        public void Refresh()
        {
            foreach (ListItem item in items.Children)
                item.Show(Sizes[size]);
        }

        /// <summary>The thumbnail of item (when shown) scrolled into view.</summary>
        public void BringIntoView(Item item) => items.Children.OfType<ListItem>().FirstOrDefault(i => i.Item == item)?.BringIntoView();

        private static IEnumerable<Node> Pages(Node node) =>
            node.Type == ItemType.Page ? new[] { node } : node.Children.SelectMany(Pages);
    }

    /// <summary>One page of the list: its thumbnail and name; a click selects it.</summary>
    public class ListItem : Border
    {
        private readonly System.Windows.Controls.Image thumbnail = new System.Windows.Controls.Image();
        private readonly TextBlock name = new TextBlock { TextAlignment = TextAlignment.Center };

        public ListItem(Item item)
        {
            Item = item;
            Margin = new Thickness(4);
            BorderThickness = new Thickness(2);
            Child = new StackPanel { Children = { thumbnail, name } };
        }

        public Item Item { get; }

        public void Show(double size)
        {
            var image = Item.Node.GetBestImage();
            thumbnail.Source = image?.PathOnDisk != null ? image.GetThumbnail(size, size) : null;
            thumbnail.Width = thumbnail.Height = size;
            name.Text = Item.Name;
            BorderBrush = Item.IsSelected ? (Brush)TryFindResource("PrimaryColorBrush") ?? Brushes.Blue : Brushes.Transparent;
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            Item.IsSelected = !Item.IsSelected || (Keyboard.Modifiers & ModifierKeys.Control) == 0;
            ItemHelper.SelectItem(this, Item, e.ClickCount);
            BorderBrush = Item.IsSelected ? (Brush)TryFindResource("PrimaryColorBrush") ?? Brushes.Blue : Brushes.Transparent;
        }
    }

    /// <summary>The project's script types, listed by name.</summary>
    public class ScriptTypesProperties : UserControl
    {
        private readonly ListBox list = new ListBox { DisplayMemberPath = "Name" };

        public ScriptTypesProperties()
        {
            Content = list;
        }

        public void Initialize(ScriptTypeCollection scriptTypes) => list.ItemsSource = scriptTypes;
    }
}
