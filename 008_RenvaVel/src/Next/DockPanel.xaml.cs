/*
 * Implements a side pane with three states. In Show, the content sits in ctlView and the grid
 * column is sized. In Hide, the pane shrinks to a 40-wide strip. In Detach, the content moves into
 * a floating DockPanelWindow placed at the pane's screen position, the owner's command and input
 * bindings are copied to it, and the docked column shrinks to zero. Initialize must run first,
 * because Show and Detach read Owner and Content. SetState switches visibility and button
 * enablement, SetWidth resizes the column and raises ResizeEvent, and PreferedWidth keeps the
 * width to restore later.
 */
using System;
using System.Windows.Input;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Next;

namespace Next
{
    /// <summary>
    /// Interaction logic for DockPanel.xaml
    /// </summary>
    public partial class DockPanel
    {
        public enum DockPanelState { Detach, Show, Hide }

        public event ResizeEventHandler ResizeEvent;

        /// <summary>
        /// The setter updates the header text and, while detached, the floating window's title.
        /// </summary>
        public string Title { get { return _title; } set { _title = value; ctlText.Text = value; if (Window != null) { Window.Title = value; } } }
        public UIElement Content { get; private set; }
        public Window Owner { get; private set; }
        public DockPanelState State { get; private set; }

        /// <summary>
        /// Non-null only while detached, because Show and Hide both clear it.
        /// </summary>
        public DockPanelWindow Window { get; set; }
        public GridSplitter Splitter { get; set; }
        /// <summary>
        /// Set from outside. SetWidth does nothing while Column is null.
        /// </summary>
        public ColumnDefinition Column { get; set; }
        /// <summary>
        /// Starts at 100 and is updated by OnHide and OnDetach. Show uses it when reopening, and
        /// Detach uses it as the floating window's width.
        /// </summary>
        public double PreferedWidth { get; set; }

        public DockPanel()
        {
            InitializeComponent();
            PreferedWidth = 100;
            DockHelper.Add(this);
        }

        private bool _isLeft = false;

        private string _title;

        /// <summary>
        /// Show(-1) sizes the column from ctlView's current ActualWidth.
        /// </summary>
        public void Initialize(Window owner, UIElement content, bool isLeft)
        {
            Owner = owner;
            Content = content;
            _isLeft = isLeft;
            Show(-1);
        }

        public void Close()
        {
            Show(PreferedWidth);
        }

        /// <summary>
        /// The border strip appears only when hidden, on the left for a right-side pane and on the
        /// right for a left-side pane. Expand and collapse buttons are offered only on a left-side
        /// pane.
        /// </summary>
        private void SetState(DockPanelState state)
        {
            State = state;
            lBorder.Visibility = State == DockPanelState.Hide && !_isLeft ? Visibility.Visible : Visibility.Collapsed;
            rBorder.Visibility = State == DockPanelState.Hide && _isLeft ? Visibility.Visible : Visibility.Collapsed;
            ctlText.Visibility = State == DockPanelState.Show ? Visibility.Visible : Visibility.Collapsed;
            ctlView.Visibility = State == DockPanelState.Show ? Visibility.Visible : Visibility.Collapsed;
            btnExpandAll.Visibility = State == DockPanelState.Show && _isLeft ? Visibility.Visible : Visibility.Collapsed;
            btnCollapseAll.Visibility = State == DockPanelState.Show && _isLeft ? Visibility.Visible : Visibility.Collapsed;
            btnShow.IsEnabled = State == DockPanelState.Hide;
            btnHide.IsEnabled = State == DockPanelState.Show;
            btnDetach.IsEnabled = State != DockPanelState.Detach;
            MinWidth = State == DockPanelState.Hide ? 40 : 100;
            if (Splitter != null)
            {
                Splitter.Visibility = State == DockPanelState.Show ? Visibility.Visible : Visibility.Collapsed;
            };
        }

        /// <summary>
        /// A negative width is made positive. A minWidth of -1 makes the column minimum equal the
        /// width. Star units make the width a share relative to other star columns; for example,
        /// SetWidth(40, 40) gives MinWidth 40 and Width 40*.
        /// </summary>
        public void SetWidth(double width, double minWidth = -1)
        {
            if (Column == null) { return; }
            width = Math.Abs(width);
            Column.MinWidth = minWidth > -1 ? minWidth : width;
            Column.Width = new System.Windows.GridLength(width, GridUnitType.Star);
            ResizeEvent?.Invoke(this);
        }

        public void Show(double width = -1)
        {
            SetState(DockPanelState.Show);
            ctlView.Child = Content;
            Window = null;
            Visibility = Visibility.Visible;
            SetWidth(width > -1 ? width : ctlView.ActualWidth, 100);
        }

        public void Hide()
        {
            SetState(DockPanelState.Hide);
            ctlView.Child = null;
            Window = null;
            // 40 matches the MinWidth that SetState gives the hidden state.
            SetWidth(40, 40);
        }

        public void Detach()
        {
            SetState(DockPanelState.Detach);
            ctlView.Child = null;
            // PointToScreen yields device pixels, so each axis is divided by the returned DPI
            // factor before it is used as Top and Left.
            var pos = PointToScreen(new Point(0, 0));
            var dpi = RenvaVel.DipHelper.GetSystemDpiFactor();
            Window = new DockPanelWindow(this)
            {
                Title = _title,
                Top = pos.Y / dpi.Y,
                Left = pos.X / dpi.X,
                Width = PreferedWidth,
                Height = ActualHeight,
                MinWidth = 100,
                MinHeight = 100,
            };
            Window.Attach();
            Window.Show();
            Window.Owner = Owner;

            // Bindings on the owner are outside the routing path of a separate window, so they are
            // copied to keep commands and shortcuts working while focus is in the floating window.
            foreach (CommandBinding binding in Owner.CommandBindings)
            {
                Window.CommandBindings.Add(binding);
            }

            foreach (InputBinding binding in Owner.InputBindings)
            {
                Window.InputBindings.Add(binding);
            }
            Window.Activate();
            // The column drops to zero width. Hidden keeps the element in layout but shows
            // nothing, since its content now lives in the window.
            SetWidth(0, 0);
            Visibility = Visibility.Hidden;
        }

        private void OnActions(object sender, RoutedEventArgs e)
        {
            ActionsMenu.IsOpen = true;
        }

        private void OnShow(object sender, RoutedEventArgs e)
        {
            Show(PreferedWidth);
        }

        private void OnHide(object sender, RoutedEventArgs e)
        {
            // A width of 100 or less is not recorded, so the restore width never falls below the
            // shown minimum.
            if (ActualWidth > 100) { PreferedWidth = ActualWidth; }
            Hide();
        }

        private void OnDetach(object sender, RoutedEventArgs e)
        {
            if (ActualWidth > 100) { PreferedWidth = ActualWidth; }
            Detach();
        }

        private void DockPanel_OnLoaded(object sender, RoutedEventArgs e)
        {
            // The expand and collapse buttons show only when the first child of ctlView's first
            // Grid descendant is named Tree and the owner's navigation toggle is checked. Hidden
            // keeps their layout space.
            var navButton = RenvaVel.Helper.FindChild<ToggleButton>(RenvaVel.Helper.FindChild<Grid>(Owner, "LeftPaneContent"), "btnNavigation");

            if (RenvaVel.Helper.FindFirstDescendant<Grid>(ctlView).Children[0] is FrameworkElement element
                && element.Name == "Tree" && navButton.IsChecked == true)
            {
                btnCollapseAll.Visibility = Visibility.Visible;
                btnExpandAll.Visibility = Visibility.Visible;
            }
            else
            {
                btnCollapseAll.Visibility = Visibility.Hidden;
                btnExpandAll.Visibility = Visibility.Hidden;
            }
        }

        private void CtlView_OnLayoutUpdated(object sender, EventArgs e)
        {
            // The check runs only in Show, because SetState collapses these buttons in the other
            // states.
            if (State == DockPanelState.Show)
            {
                var navButton = RenvaVel.Helper.FindChild<ToggleButton>(RenvaVel.Helper.FindChild<Grid>(Owner, "LeftPaneContent"), "btnNavigation");

                if (RenvaVel.Helper.FindFirstDescendant<Grid>(ctlView).Children[0] is FrameworkElement element
                    && element.Name == "Tree" && navButton.IsChecked == true)
                {
                    btnCollapseAll.Visibility = Visibility.Visible;
                    btnExpandAll.Visibility = Visibility.Visible;
                }
                else
                {
                    btnCollapseAll.Visibility = Visibility.Hidden;
                    btnExpandAll.Visibility = Visibility.Hidden;
                }
            }
        }
    }
}
