/*
 * A fixed-height tree row that draws one Item with an indent, chevron, icon, name text and rename
 * box, and that turns mouse and keyboard input into selection and in-place renaming. Set binds an
 * Item, subscribes OnPropertyChanged through Next.ItemHelper and calls Refresh; Free removes that
 * subscription. Refresh rebuilds every visual from the Item, the NodeSelection state and the hover
 * flag, and always runs on the UI thread. A mouse press on an already-selected row is held in
 * NodeSelection.Preview and only applied on mouse up. The row also serves as a minimal UI
 * Automation provider and creates a TreeItemAutomationPeer.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media;
using IPSxCore;

namespace IPSxDesigner
{
    /// <summary>
    /// TreeItem.xaml
    /// </summary>
    public partial class TreeItem : UserControl, IRawElementProviderSimple
    {
        /// <summary>
        /// Images loaded once by the first constructed row and shared by every row.
        /// </summary>
        private static ImageSource _closed;
        private static ImageSource _opened;
        private static ImageSource _batch;
        private static ImageSource _folder;
        private static ImageSource _folderClosed;
        private static ImageSource _folderOpened;
        private static ImageSource _page;

        /// <summary>
        /// _brush0 uses the full PrimaryColorBrush color and _brush1 the same color at 0.4 opacity;
        /// both are created once and shared.
        /// </summary>
        private static Brush _brush0;
        private static Brush _brush1;

        /// <summary>
        /// Left margins indexed by item type: batch rows are not indented, folders 20 and all other
        /// types 50.
        /// </summary>
        private static readonly Thickness[] Tabs = new Thickness[]
        {
            new Thickness(0),
            new Thickness(20, 0, 0, 0),
            new Thickness(50, 0, 0, 0),
        };
        /// <summary>
        /// The owning tree view; it is reported as SelectionContainer only if it implements
        /// IRawElementProviderSimple, otherwise null.
        /// </summary>
        private readonly TreeView _container;
        public Item Item { get; private set; }
        /// <summary>
        /// True while the mouse is over the row; Refresh reads it to choose the hover background.
        /// </summary>
        private bool _over;

        public TreeItem(TreeView container)
        {
            _container = container;
            if (_closed == null)
            {
                _closed = (ImageSource)FindResource("ChevronClosedImage");
            }
            if (_opened == null)
            {
                _opened = (ImageSource)FindResource("ChevronOpenedImage");
            }
            if (_batch == null)
            {
                _batch = (ImageSource)FindResource("FolderImage");
            }
            if (_folder == null)
            {
                _folder = (ImageSource)FindResource("FolderEmptyImage");
            }
            if (_folderClosed == null)
            {
                _folderClosed = (ImageSource)FindResource("FolderClosedImage");
            }
            if (_folderOpened == null)
            {
                _folderOpened = (ImageSource)FindResource("FolderOpenedImage");
            }
            if (_page == null)
            {
                _page = (ImageSource)FindResource("PageImage");
            }
            GetBrush(ref _brush0);
            GetBrush(ref _brush1, 0.4);

            InitializeComponent();
        }

        /// <summary>
        /// Builds the brush only while the ref field is null, so only the first row pays for the
        /// lookup. A new brush is created from the resource's color, which keeps the opacity change
        /// off the shared resource; freezing makes it read-only and usable from any thread.
        /// </summary>
        private void GetBrush(ref Brush brush, double opacity = 1)
        {
            if (brush != null)
            {
                return;
            }
            SolidColorBrush scb = (SolidColorBrush)FindResource("PrimaryColorBrush");
            if (scb == null)
            {
                return;
            }
            brush = new SolidColorBrush(scb.Color) { Opacity = opacity };
            if (brush.CanFreeze)
            {
                brush.Freeze();
            }
        }

        //
        // UI Automation
        //

        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new TreeItemAutomationPeer(this);
        }

        public IRawElementProviderSimple SelectionContainer
        {
            get { return _container as IRawElementProviderSimple; }
        }

        protected IntPtr GetWindowHandle()
        {
            return IntPtr.Zero;
        }

        protected string GetName()
        {
            return Name;
        }

        protected void AddAutomationProperty(int propertyId, object value)
        {
            return;
        }

        public object GetPatternProvider(int patternId)
        {
            return null;
        }

        /// <summary>
        /// Only the Name property is supplied; returning null for other ids leaves them to the
        /// default.
        /// </summary>
        public object GetPropertyValue(int propertyId)
        {
            if (propertyId == AutomationElementIdentifiers.NameProperty.Id)
            {
                return GetName();
            }
            return null;
        }

        public IRawElementProviderSimple HostRawElementProvider
        {
            get { return null; }
        }

        public ProviderOptions ProviderOptions
        {
            get { return ProviderOptions.ServerSideProvider; }
        }

        /// <summary>
        /// Focus moves to the rename box only while the item is being renamed; otherwise the call
        /// does nothing.
        /// </summary>
        public void SetFocus()
        {
            if (!Item.IsRenaming)
            {
                return;
            }
            ctlRename.Focus();
        }

        //
        // Event Handlers
        //

        private void OnMouseEnter(object sender, MouseEventArgs e)
        {
            _over = true;
            Next.ItemHelper.OnShowPopup(this, Item);
            Refresh();
        }

        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            _over = false;
            Next.ItemHelper.OnHidePopup(this, Item);
            Refresh();
        }

        /// <summary>
        /// Finishes a selection that OnPreviewMouseDown deferred by storing NodeSelection.Preview;
        /// clearing Preview afterwards makes it apply only once. The selected item is the one
        /// stored in Preview, not necessarily this row's item.
        /// </summary>
        private void OnPreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (NodeSelection.Preview == null || NodeSelection.Preview.Item == null)
            {
                return;
            }

            Item item = NodeSelection.Preview.Item;

            item.IsSelected = true;
            Next.ItemHelper.SelectItem(this, item, 1);
            Refresh();

            NodeSelection.Preview = null;
        }

        private void OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Selection changes are ignored while a scan or export is running.
            if ((GlobalContext.Instance != null) &&
                (GlobalContext.Instance.IsScanning || GlobalContext.Instance.IsExporting))
            {
                return;
            }

            // A non-left button is ignored on a selected row, on a multi-click or with Ctrl or
            // Shift held; otherwise it falls through, so right-clicking an unselected row selects
            // it.
            if (e.ChangedButton != MouseButton.Left &&
                (Item.IsSelected || e.ClickCount > 1 ||
                Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.LeftShift) ||
                Keyboard.IsKeyDown(Key.RightCtrl) || Keyboard.IsKeyDown(Key.RightShift)))
            {
                return;
            }
            // Ctrl+click toggles the item, and a deselected node is also removed from
            // NodeSelection.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                Item.IsSelected = !Item.IsSelected;
                Next.ItemHelper.SelectItem(this, Item, 1);

                if (!Item.IsSelected)
                {
                    NodeSelection.Remove(Item.Node);
                }
                Refresh();
                return;
            }
            // A single click on a row that is already selected only records Preview;
            // OnPreviewMouseUp then does the selection.
            if (Item.IsSelected && e.ClickCount == 1)
            {
                NodeSelection.Preview = Item.Node;
                return;
            }

            // The click count goes to SelectItem, so a double click passes 2 where a plain click
            // passes 1.
            Item.IsSelected = true;
            Next.ItemHelper.SelectItem(this, Item, e.ClickCount);
            Refresh();
        }

        /// <summary>
        /// When the rename box becomes visible for a node in rename mode, all of its text is
        /// selected and it takes focus.
        /// </summary>
        private void OnVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(bool)e.NewValue)
            {
                return;
            }
            TextBox tb = sender as TextBox;
            Node node = tb?.DataContext as Node;
            if (node == null || !node.IsRenaming)
            {
                return;
            }
            tb.SelectAll();
            tb.Focus();
        }

        /// <summary>
        /// Only Return ends renaming; StopRenaming receives the result of HasName for the typed
        /// text.
        /// </summary>
        protected void OnTextChanged(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return)
            {
                return;
            }
            TextBox tb = sender as TextBox;
            Node node = tb?.DataContext as Node;
            node?.StopRenaming(node.HasName(tb.Text, StringComparison.InvariantCulture));
        }

        /// <summary>
        /// Focus moving into a ContextMenu keeps rename mode on; any other focus loss ends it like
        /// Return does.
        /// </summary>
        protected void OnLostKeyboardFocus(object sender, RoutedEventArgs e)
        {
            KeyboardFocusChangedEventArgs kfca = e as KeyboardFocusChangedEventArgs;
            if (kfca == null)
            {
                return;
            }
            Object target = kfca.NewFocus;
            TextBox tb = sender as TextBox;
            if (tb == null || target is ContextMenu)
            {
                return;
            }
            Node node = tb.DataContext as Node;
            node?.StopRenaming(node.HasName(tb.Text, StringComparison.InvariantCulture));
        }

        //
        // Public Functions
        //

        public void Set(Item item, double width)
        {
            Width = width;
            // Every row is 35 units high, whatever its content.
            Height = 35;
            Item = item;

            // Detaching before attaching means calling Set again with the same item does not
            // subscribe the handler twice.
            Next.ItemHelper.Detach(item, OnPropertyChanged);
            Next.ItemHelper.Attach(item, OnPropertyChanged);

            // The handlers above read the Node back from the text box's DataContext, which it
            // inherits from here.
            DataContext = item.Node;
            SetValue(AutomationProperties.AutomationIdProperty, item.Name);

            Refresh();
        }

        public void Free()
        {
            Next.ItemHelper.Detach(Item, OnPropertyChanged);
        }

        //
        // Private Functions
        //
         
        private void Refresh()
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(new Action(Refresh));
                return;
            }

            switch (Item.Type)
            {
                case ItemType.BATCH: ctlTabs.Margin = Tabs[0]; break;
                case ItemType.FOLDER: ctlTabs.Margin = Tabs[1]; break;
                default: ctlTabs.Margin = Tabs[2]; break;
            }

            // Checked once and used for both the background and the text color.
            bool is_first = NodeSelection.IsFirst(Item.Node);

            // Selected rows get _brush0 when hovered or first in NodeSelection and the paler
            // _brush1 otherwise; unselected rows get _brush0 on hover and white otherwise.
            if (Item.IsSelected)
            {
                ctlItem.Background = (_over | is_first) ? _brush0 : _brush1;
            }
            else
            {
                ctlItem.Background = _over ? _brush0 : Brushes.White;
            }

            // Assigning through the CLR property runs the icon's setter, which refreshes the icon
            // image.
            ctlIcon.Node = Item.Node;

            // Line breaks are removed so that multi-line names show on one line.
            ctlName.Text = Item.Name.Replace(Environment.NewLine, "");
            // White text only for the first selected node, which sits on the full-strength brush.
            ctlName.Foreground = (Item.IsSelected && is_first) ? Brushes.White : Brushes.Black;
            ctlName.Visibility = !Item.Node.IsRenaming ?
                Visibility.Visible : Visibility.Collapsed;
            ctlRename.Visibility = Item.Node.IsRenaming ?
                Visibility.Visible : Visibility.Collapsed;

            // Only batch and folder rows show a chevron.
            bool show = (Item.Type == ItemType.BATCH || Item.Type == ItemType.FOLDER);
            ctlChevron.Visibility = show ? Visibility.Visible : Visibility.Collapsed;            
        }
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // While ItemHelper is locked, every change notification is dropped and no refresh is
            // scheduled.
            if (Next.ItemHelper.Locked)
            {
                return;
            }

            if (args.PropertyName == "Name" ||
                args.PropertyName == "Layout" ||
                args.PropertyName == "IsChecked" ||
                args.PropertyName == "IsDeleted" ||
                args.PropertyName == "IsInvalid" ||
                args.PropertyName == "IsAttached" ||
                args.PropertyName == "IsDetached" ||
                args.PropertyName == "IsSelected" ||
                args.PropertyName == "IsExpanded" ||
                args.PropertyName == "IsRenaming")
            {
                // In FastMode the refresh is queued on the dispatcher and does not block the code
                // that raised the change; otherwise it runs at once.
                if (SystemVariables.FastMode)
                {
                    Dispatcher.BeginInvoke(new Action(Refresh));
                }
                else
                {
                    Refresh();
                }
            }
        }
    }
}
