/*
 * Breadcrumb path bar for a node tree that doubles as an editable text box. Set stores the current
 * node and rebuilds both the backslash-separated path text and one button per ancestor below Root.
 * A button's main part opens its node, and its secondary part lists the node's children in a
 * popup. While the box has focus the buttons hide, and typed text is resolved against Root to
 * offer matching children; arrow keys and Tab cycle the list and Enter navigates. The isRefreshing
 * flag keeps text changes and node events raised by the control itself from feeding back into it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using IPSxCore;

namespace RenvaVel
{
    public partial class PathBar : UserControl
    {
        /// <summary>
        /// XAML uses this constructor; a null root falls back to Node.Master.
        /// </summary>
        public PathBar() : this(null) { }
        public PathBar(Node root)
        {
            InitializeComponent();

            // The popup is anchored to the text box by default; ShowShortNames re-anchors it to a
            // button.
            Popup.PlacementTarget = Text;
            Text.MouseLeftButtonDown += Text_MouseLeftButtonDown;

            if (root == null) root = Node.Master;
            Root = root;
        }

        public Node Root { get; set; }

        private Node node;

        public Node Node
        {
            get { return node; }
            set { Set(value); }
        }

        /// <summary>
        /// Returns early when both the node and its real parent are unchanged, so repeated calls
        /// don't rebuild anything. A null node skips that check and clears the current node.
        /// </summary>
        public void Set(Node node)
        {
            if (node != null)
            {
                Node p = node.RealParent;
                if (node == this.node && p == parent) return;

                this.parent = p;
            }

            this.node = node;
            // While the control itself is changing text or raising an event, only the node is
            // stored, and the path text and buttons are left as they are.
            if (isRefreshing) return;

            SetPath(node);
            UpdateButtons();
        }

        /// <summary>
        /// Walks up through Item.Parent and prepends names until it reaches the home node or the
        /// top; e.g. C under B under A under Home gives "A\B\C". The home node itself gives an
        /// empty string.
        /// </summary>
        private static String GetPath(Node node)
        {
            String s = "";
            while (node != null && node.Type != ItemType.Home)
            {
                s = string.IsNullOrEmpty(s) ? node.Name : node.Name + "\\" + s;
                node = node.Item.Parent;
            }
            return s;
        }

        private void SetPath(Node node)
        {
            SetPath(GetPath(node));
        }

        public void UpdateButtons()
        {
            // Ancestors are taken up to Root, starting from Root when no node is set; the first
            // entry is dropped and gets no button.
            List<Node> nodes = (Node ?? Root).GetRealAncestors(Root);
            if (nodes.Count > 0) nodes.RemoveAt(0);

            int buttonCount = Buttons.Children.Count;
            int nodeCount = nodes.Count();

            // The button count is matched to the node count by adding buttons or removing the
            // surplus from the end, so existing buttons are reused; e.g. 5 buttons and 3 nodes
            // remove buttons 3 and 4.
            Int32 remove = buttonCount - nodeCount;
            if (remove <= 0)
            {
                for (Int32 i = buttonCount; i < nodeCount; i++)
                {
                    PathBarButtonControl button = new PathBarButtonControl();
                    button.PrimaryButtonClick += OnOpenNode;
                    button.SecondaryButtonClick += OnShowChildren;

                    Buttons.Children.Add(button);
                }
            }
            else
            {
                Buttons.Children.RemoveRange(nodeCount, remove);
            }

            Int32 j = 0;
            // Each reused button is rebound to its node: the label is bound to Name rather than
            // copied, and both tags carry the node to the click handlers.
            foreach (Node node in nodes)
            {
                if (j >= nodeCount) break;

                PathBarButtonControl button = Buttons.Children[j] as PathBarButtonControl;
                if (button != null)
                {
                    // The dropdown part appears only for nodes that have children and are neither
                    // pages nor images.
                    button.DisplaySecondaryButton = node.HasChildren() && node.Type != ItemType.Page && node.Type != ItemType.Image;

                    Binding nameBinding = new Binding { Source = node, Path = new PropertyPath("Name") };
                    button.SetBinding(PathBarButtonControl.PrimaryButtonContentProperty, nameBinding);

                    button.PrimaryButtonTag = node;
                    button.SecondaryButtonTag = node;
                    j++;
                }
            }
            // The box stays empty while the buttons show; OnGotFocus restores the path from _path.
            Text.Text = "";

        }

        #region Actions

        public void OnShowChildren(Object sender, RoutedEventArgs e)
        {
            // While isButtonDown is set, OnAutoShowChildren opens other buttons' lists too, until
            // OnClosePopup clears the flag.
            isButtonDown = true;
            ShowShortNames(sender as FrameworkElement);
        }

        public void OnAutoShowChildren(Object sender, RoutedEventArgs e)
        {
            if (isButtonDown) OnShowChildren(sender, e);
        }

        public void OnOpenNode(Object sender, RoutedEventArgs e)
        {
            // Set runs before the event is raised, so the bar already shows the node when
            // listeners react.
            Node node = (sender as Button).Tag as Node;
            Set(node);

            RaiseEvent(new NodeEventArgs(node, NodeEvent.Click));
        }
        #endregion

        /// <summary>
        /// isRefreshing marks changes the control makes itself, isMouse marks a list selection that
        /// follows a mouse press, isButtonDown marks an open button list, and _path keeps the path
        /// even while the box is empty.
        /// </summary>
        private Boolean isRefreshing;
        private Boolean isMouse;
        private Boolean isButtonDown;
        private String _path;


        private void SetPath(String path)
        {
            // The flag stops OnTextChanged from treating this text as user input.
            isRefreshing = true;
            this._path = path;
            // The box shows the path only while it is open for editing; under the breadcrumb
            // buttons it stays empty.
            if (Buttons.Visibility != Visibility.Visible)
            {
                Text.Text = path;
                Text.CaretIndex = Text.Text.Length;
            }
            isRefreshing = false;
        }

        private void ShowShortNames(FrameworkElement element)
        {
            Node node = element.Tag as Node;
            if (node == null) return;

            IEnumerable<Node> ancestors = node.EnumerateChildren;

            // Resetting to null first forces the list to rebuild even when the same enumerable is
            // assigned again.
            NamesListBox.ItemsSource = null;
            NamesListBox.ItemsSource = ancestors;

            Popup.PlacementTarget = element;
            // A NaN width lets the popup size to its content, capped at the text box width.
            Popup.Width = double.NaN;
            Popup.MaxWidth = Text.ActualWidth;

            Popup.IsOpen = true;
            Popup.Focus();

            FocusManager.SetFocusedElement(this, NamesListBox);

        }

        private Node parent;
        /// <summary>
        /// Number of entries last offered by ShowChildren; the arrow-key wrap in OnPreviewKeyDown
        /// relies on it.
        /// </summary>
        private Int32 count;

        /// <summary>
        /// With a name, children are filtered by StartsWith ignoring case, and images are left out;
        /// without a name, all children are listed.
        /// </summary>
        private void ShowChildren(Node parent, String name = "", Boolean autoOpen = false)
        {
            IList<Node> children;
            if (!string.IsNullOrEmpty(name))
            {
                children = parent.EnumerateChildren.Where(c => c.StartsWith(name, StringComparison.InvariantCultureIgnoreCase) && c.Type != ItemType.Image).ToList();
            }
            else
            {
                children = parent.EnumerateChildren.ToList();
            }

            count = children.Count();
            Node single = null;

            // With autoOpen, an empty name opens the parent itself and a name matching exactly one
            // child opens that child.
            if (autoOpen)
            {
                if (string.IsNullOrEmpty(name))
                {
                    single = parent;
                }
                else if (count == 1)
                {
                    single = children.First();
                }
            }

            // Otherwise the matches appear in a popup under the box at its full width, and no
            // matches close the popup.
            if (single != null)
            {
                RaiseEvent(new NodeEventArgs(single, NodeEvent.Click));
            }
            else if (count >= 1)
            {
                NamesListBox.ItemsSource = children;
                Popup.PlacementTarget = Text;
                Popup.MaxWidth = Text.ActualWidth;
                Popup.Width = Text.ActualWidth;
                Popup.IsOpen = true;
                FocusManager.SetFocusedElement(this, Popup);
            }
            else
            {
                ClosePopup();
            }
        }

        /// <summary>
        /// The last segment is the partial name to match and the segments before it are resolved
        /// from Root; e.g. a path splitting into A, B and Do looks up the node for A and B and
        /// matches its children against Do. A blank path or "." lists Root's children unfiltered.
        /// </summary>
        private void Update(String path, Boolean autoOpen = false)
        {
            Node node = Root;
            String name = String.Empty;
            if (!String.IsNullOrWhiteSpace(path) && path != ".")
            {
                String[] split = path.Split(PhysicalPath.Separators);

                Int32 count = split.Length - 1;
                if (count > 0)
                {
                    node = node.Find(split, count, StringComparison.InvariantCultureIgnoreCase);
                }
                // With a single segment, count is 0, so the node stays Root and the whole text is
                // the name.
                name = split[count];
            }

            // A failed lookup (null) or a childless node closes the popup.
            if (node != null && node.HasChildren())
            {
                ShowChildren(node, name, autoOpen);
            }
            else
            {
                ClosePopup();
            }
        }


        private void Text_MouseLeftButtonDown(Object sender, MouseButtonEventArgs e)
        {
            Buttons.Visibility = Visibility.Hidden;
        }

        private void OnGotFocus(Object sender, RoutedEventArgs e)
        {
            // Editing mode shows the full path with the caret at the end.
            Text.Text = _path;
            Text.CaretIndex = Text.Text.Length;
            Buttons.Visibility = Visibility.Hidden;

        }

        private void OnLostFocus(Object sender, RoutedEventArgs e)
        {
            UpdateButtons();
            Buttons.Visibility = Visibility.Visible;
        }


        private String userText = String.Empty;
        private void OnTextChanged(object sender, TextChangedEventArgs args)
        {
            if (isRefreshing) return;

            TextBox textBox = sender as TextBox;
            this._path = textBox.Text;
            userText = _path;
            Update(_path, false);
        }

        private void Select(Int32 index)
        {
            NamesListBox.SelectedIndex = index;
            NamesListBox.ScrollIntoView(NamesListBox.SelectedItem);
        }

        private void ClosePopup()
        {
            NamesListBox.UnselectAll();
            if (Popup.IsOpen) Popup.IsOpen = false;
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                ClosePopup();
            }
            else if (e.Key == Key.Return || e.Key == Key.Enter)
            {
                e.Handled = true;

                String path = Text.Text;
                if (Popup.IsOpen)
                {
                    Node node = NamesListBox.SelectedItem as Node;
                    if (node != null)
                    {
                        path = GetPath(node);
                    }
                    ClosePopup();
                }
                // Enter resolves the path with autoOpen, then returns to button mode and moves
                // focus off the box.
                Update(path, true);
                UpdateButtons();
                Buttons.Visibility = Visibility.Visible;
                Keyboard.ClearFocus();
                Text.MoveFocus(new TraversalRequest(FocusNavigationDirection.Right));
            }
            else if (e.Key == Key.Back)
            {
                // Shift+Backspace drops the last backslash segment, e.g. "A\B\C" becomes "A\B" and
                // its children are listed; plain Backspace reaches the box unchanged.
                if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
                {
                    e.Handled = true;
                    String path = Text.Text;
                    int i = path.LastIndexOf('\\');
                    if (i >= 0)
                    {
                        path = path.Remove(i);
                        SetPath(path);
                        Update(path);
                    }
                }
            }
            // Up or Shift+Tab step back and Down or Tab step forward, with -1 (no selection)
            // between the ends; e.g. with 3 entries, Down from 2 goes to -1 and Up from -1 goes to
            // 2.
            if (Popup.IsOpen)
            {
                if (e.Key == Key.Tab || e.Key == Key.Up || e.Key == Key.Down)
                {
                    e.Handled = true;
                    Int32 i = NamesListBox.SelectedIndex;

                    if (e.Key == Key.Up || (e.Key == Key.Tab && (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))))
                    {
                        if (--i < -1) i = count - 1;
                    }
                    else if (++i >= count)
                    {
                        i = -1;
                    }
                    Select(i);
                }
            }
        }

        private void RaiseEvent(NodeEventArgs args)
        {
            // The flag stays set while listeners run, so a Set they call stores the node without
            // rebuilding this bar.
            isRefreshing = true;
            Node.RaiseNodeEvent(this, args);
            isRefreshing = false;
        }

        /// <summary>
        /// Keyboard moves only show the selected node's path in the box; a selection after a mouse
        /// press also opens the node and closes the popup. An empty selection restores the user's
        /// typed text.
        /// </summary>
        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            String path;
            if (e.AddedItems.Count > 0)
            {
                Node node = e.AddedItems[0] as Node;
                if (node == null) return;

                path = GetPath(node);

                if (isMouse)
                {
                    RaiseEvent(new NodeEventArgs(node, NodeEvent.Click));
                    if (Buttons.IsVisible) UpdateButtons();
                    isMouse = false;
                    ClosePopup();
                }
            }
            else
            {
                path = userText;
            }
            SetPath(path);
        }

        private void OnPreviewViewMouseDown(Object sender, MouseButtonEventArgs e)
        {
            isMouse = true;
        }

        private void OnClosePopup(object sender, EventArgs e)
        {
            // Closing the popup releases the pressed button and ends auto-show.
            PathBarButtonControl.ReleaseLastButton();
            isButtonDown = false;
        }
    }
}
