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

        public ListView()
        {
            Content = items;
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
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
