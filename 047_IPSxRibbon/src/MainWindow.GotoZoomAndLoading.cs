/*
 * Handles field navigation, zoom, the speedometer overlay and window-level plumbing for the main
 * ribbon window. The navigation commands pass a field predicate to GotoPrevField or GotoNextField.
 * Focus changes and invalid-field searches go through Goto(node, field), which walks the node tree
 * down to a page, applies the active Node.PageFilter through GotoNextFilter, shows that page,
 * focuses the field in all three field panels and highlights it in the image view. OnLoaded
 * installs the static WindowProc hook, starts the manager and plugins, parses the command line and
 * starts a worker that waits for an update to install. WindowProc reaches the window through the
 * static Instance; it keeps window size limits, relays scan requests sent by other processes and
 * passes messages to the TWAIN factory.
 */
using RenvaVel;
using RenvaVel.Fields;
using IPSxCore;
using IPSxDesigner;
using IPSxManager;
using DraneTia;
using DraneTia.Printer;
using CyvaTixApi;
using System.Windows.Controls.Ribbon;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.ServiceProcess;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using WPFLocalizeExtension.Engine;

namespace IPSxRibbon
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : RibbonWindow, IProgressListener, IApplication, IPSx.Api.IEventListener, INotifyPropertyChanged, IHierarchicalDataClipBoardHost, IException
    {
        #region commands
        /// <summary>
        /// Moves to the previous editable field; the predicate decides which fields count as stops
        /// for the shared walk.
        /// </summary>
        private void OnGotoPrevField(object sender, ExecutedRoutedEventArgs e)
        {
            GotoPrevField(f => f.IsEditable);
        }

        private void OnGotoNextField(object sender, ExecutedRoutedEventArgs e)
        {
            GotoNextField(f => f.IsEditable);
        }

        /// <summary>
        /// Same walk as the previous-field command, but it stops only at editable fields that fail
        /// validation.
        /// </summary>
        private void PrevInvalidFieldCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            GotoPrevField(f => f.IsEditable && !f.IsValid);
        }
        private void NextInvalidFieldCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            GotoNextField(f => f.IsEditable && !f.IsValid);
        }
        #endregion

        #region events
        /// <summary>
        /// Runs when a field panel gains focus. It makes that panel the controller's current
        /// fieldset and navigates to its focused field, unless that field is already the one Goto
        /// recorded. Senders that are not a FieldsetUI are ignored.
        /// </summary>
        void OnFocusChanged(object sender)
        {
            var focused = sender as FieldsetUI;
            if (focused == null)
                return;

            FieldsetController.Instance.Fieldset = focused;
            // _focusedField is set at the end of Goto, so a repeated focus event for the same
            // field does not run navigation again.
            if (focused.FocusedField == _focusedField)
                return;

            // A panel whose field has sub-fields but no node borrows the node shown in Fields1, so
            // Goto has a node to resolve the page from.
            if (focused.Field != null && focused.Field.FieldCount > 0 && focused.Node == null)
                focused.Node = Fields1.Node;

            Goto(focused.Node, focused.FocusedField, SystemVariables.AutoSelect);
        }

        /// <summary>
        /// Shows a node with Show unless a refresh is in progress; store is passed through
        /// unchanged.
        /// </summary>
        void Goto(Node node, bool store = true)
        {
            if (isRefreshing)
                return;

            Show(node, true, true, store, true);
        }

        /// <summary>
        /// Navigates to the page that holds a field and focuses that field. Returns false and does
        /// nothing when node, field or the current selection is null. Otherwise it returns true,
        /// even when no page could be resolved; in that case node itself is shown.
        /// </summary>
        bool Goto(Node node, Field field, bool refresh = true)
        {
            if (node == null || field == null || SelectedItem == null)
                return false;

            // Climbs from the current selection to the first ancestor with the same type as node,
            // or to the root, to find out whether the selection already lies inside node.
            var parent = SelectedItem;
            while (parent.Type != node.Type && parent.RealParent != null)
                parent = parent.RealParent;

            // If the selection is inside node, the search starts at the selection so the user
            // stays on the current branch; otherwise it starts at node. A Child item is replaced
            // by its real parent.
            var target = parent == node ? SelectedItem : node;
            if (target.Type == ItemType.Child)
                target = target.RealParent;

            // Descends until a Page is reached. With no filter it always takes the first child;
            // with a filter GotoNextFilter picks a visible child, and a null result ends the
            // descent.
            while (target.Type != ItemType.Page && target.HasChildren())
            {
                if (Node.PageFilter == PageFilter.NONE)
                    target = target.Children[0];
                else
                {
                    target = GotoNextFilter(target);
                    if (target == null)
                        break;
                }
            }

            // Anything that did not end on a Page is discarded, so the code below handles either a
            // page or null.
            if (target == null || target.Type != ItemType.Page)
                target = null;

            // Field's page index; -1 falls back to the descriptor's target page index, and a
            // negative result means no page is picked by index.
            int page = field.GetPageIndex();
            if (page == -1)
                page = field.Descriptor.TargetPageIndexAsInt;

            if (target != null)
            {
                // With no page index, a page that is already selected is kept.
                if (page < 0 && SelectedItem.Type == ItemType.Page)
                    target = SelectedItem;

                // With no page index and a Child selected, the selection's parent page is kept
                // when the found page is in the same branch and belongs to node, either directly
                // or one level down.
                if (page < 0 && SelectedItem.Type == ItemType.Child && target.Parent == SelectedItem.Parent.Parent)
                {
                    if (target.Parent == node || target.Parent.Parent == node)
                        target = SelectedItem.Parent;
                }

                // With a page index, a field bound to an image goes to that image's parent.
                // Otherwise the index picks a sibling page. Example: index 2 with four siblings
                // selects Children[2]; index 7 keeps the found page.
                if (page >= 0)
                {
                    if (field.Image != null)
                        target = field.Image.RealParent;
                    else if (page < target.RealParent.Children.Count)
                        target = target.RealParent.Children[page];
                }

                // Refresh is forced whenever a page was found, so the refresh argument only has an
                // effect when target is null.
                refresh = true;
                // A chosen page hidden by the active filter is replaced through GotoNextFilter.
                // INVALID uses its own visibility test; the other filters use the generic one.
                if (Node.PageFilter != PageFilter.NONE)
                {
                    if ((Node.PageFilter == PageFilter.INVALID && !Node.IsVisibleInvalidNode(target.Item)) ||
                        (Node.PageFilter != PageFilter.INVALID && !Node.IsVisibleBasedFilter(target.Item, Node.PageFilter)))
                    {
                        target = GotoNextFilter(target);
                    }
                }
            }

            // Shows the target again only when the selection's parent differs from it, which
            // avoids a redundant reload; with no page, node itself is shown.
            if (refresh && SelectedItem.Parent != target)
                Goto(target == null ? node : target);

            // Each of the three panels is asked to focus the field whatever its visibility. The
            // field is recorded so OnFocusChanged can skip its own echo.
            Fields0.FocusField(field);
            Fields1.FocusField(field);
            Fields2.FocusField(field);
            _focusedField = field;

            // Zooms to the highlighted field only when a project is open and its AutoZoom is on.
            ImageView.Highlight(field, Project.Current != null && Project.Current.AutoZoom, true);

            return true;
        }

        /// <summary>
        /// Returns a node that is visible under the current PageFilter, starting from page. A Page
        /// gives its first visible sibling. Pages or Settings give their real parent when they are
        /// hidden themselves, else their first visible child. Other nodes with children give null.
        /// With no match, with filter NONE, or for a node without children, page itself is
        /// returned.
        /// </summary>
        Node GotoNextFilter(Node page)
        {
            Node target = page;
            if (Node.PageFilter == PageFilter.INVALID)
            {
                if (target.Type == ItemType.Page)
                {
                    foreach (var p in target.RealParent.Children)
                    {
                        if (Node.IsVisibleInvalidNode(p.Item))
                            return p;
                    }
                }
                else
                {
                    if (target.HasChildren())
                    {
                        if (target.Type == ItemType.Pages || target.Type == ItemType.Settings)
                        {
                            if (!Node.IsVisibleInvalidNode(target.Item))
                                return target.RealParent;

                            foreach (var p in target.Children)
                            {
                                if (Node.IsVisibleInvalidNode(p.Item))
                                    return p;
                            }
                        }
                        else
                            return null;
                    }
                }
            }

            // Repeats the INVALID rules for the ATTACHED, DELETE and HIDE_DELETE filters, using
            // the generic filter test instead.
            if (Node.PageFilter == PageFilter.ATTACHED || Node.PageFilter == PageFilter.DELETE || Node.PageFilter == PageFilter.HIDE_DELETE)
            {
                target = page;
                if (target.Type == ItemType.Page)
                {
                    foreach (var p in target.RealParent.Children)
                    {
                        if (Node.IsVisibleBasedFilter(p.Item, Node.PageFilter))
                            return p;
                    }
                }
                else
                {
                    if (target.HasChildren())
                    {
                        if (target.Type == ItemType.Pages || target.Type == ItemType.Settings)
                        {
                            if (!Node.IsVisibleBasedFilter(target.Item, Node.PageFilter))
                                return target.RealParent;

                            foreach (var p in target.Children)
                            {
                                if (Node.IsVisibleBasedFilter(p.Item, Node.PageFilter))
                                    return p;
                            }
                        }
                        else
                            return null;
                    }
                }
            }

            // Reached when no visible node was found or the case was not handled above; the caller
            // gets the input node back.
            return target;
        }

        /// <summary>
        /// Walks down to the first invalid field. A valid node is replaced by the next invalid node
        /// from GetNext, then Goto tries its first invalid field. The loop ends once a field is
        /// focused, a node has no fields, or a node has no children; otherwise it moves into the
        /// first child.
        /// </summary>
        void FocusInvalidNodeField(Node node)
        {
            while (node != null)
            {
                if (!node.IsInvalid)
                    node = node.GetNext(n => n.IsInvalid, false, null);

                if (!(node?.Item is ItemWithFields))
                    return;

                // FirstOrDefault gives null when every field is valid; Goto then returns false,
                // and the walk goes down a level instead of stopping.
                if (Goto(node, (node.Item as ItemWithFields).Fields.FirstOrDefault(f => !f.IsValid))
                    || !node.HasChildren())
                {
                    return;
                }

                node = node.Children[0];
            }
        }

        /// <summary>
        /// Starts the invalid-field search at document level. A Page steps up to its parent, and a
        /// Settings node steps up once more. Nothing happens if the resulting node is valid.
        /// </summary>
        void FocusFirstInvalidNode(Node node)
        {
            if (node == null)
                return;

            if (node.Type == ItemType.Page)
                node = node.Parent;

            if (node.Type == ItemType.Settings)
                node = node.Parent;

            if (!node.IsInvalid)
                return;

            if (!(node?.Item is ItemWithFields))
                return;

            // The node's own first invalid field takes priority; only when all its fields are
            // valid does the search continue into its children.
            if ((node.Item as ItemWithFields).Fields.Any(f => !f.IsValid))
            {
                Goto(node, (node.Item as ItemWithFields).Fields.FirstOrDefault(f => !f.IsValid));
                return;
            }

            if (node.HasChildren())
                FocusInvalidNodeField(node.Children[0]);
        }


        /// <summary>
        /// Field creation is enabled only when design permission is granted.
        /// </summary>
        private void CreateFieldCmd_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = DesignPermission;
        }

        /// <summary>
        /// Forwards to the first visible panel in the order Fields0, Fields1, Fields2; when none is
        /// visible, nothing happens.
        /// </summary>
        private void CreateFieldCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (Fields0.Visibility == Visibility.Visible)
                Fields0.CreateFieldCmd_Executed(sender, e);
            else if (Fields1.Visibility == Visibility.Visible)
                Fields1.CreateFieldCmd_Executed(sender, e);
            else if (Fields2.Visibility == Visibility.Visible)
                Fields2.CreateFieldCmd_Executed(sender, e);
        }

        /// <summary>
        /// Scales the image by 10% when the image view is visible or the image increase button sent
        /// the command; otherwise it steps the list zoom by -1, the opposite sign to OnZoomOut.
        /// </summary>
        private void OnZoomIn(object sender, ExecutedRoutedEventArgs e)
        {
            if (ImageView.IsVisible || Equals(e.OriginalSource, rptImageIncrease))
                ImageView.Scale(1.1);
            else
                List.Zoom(-1);
        }

        private void OnZoomOut(object sender, ExecutedRoutedEventArgs e)
        {
            // 0.9 does not exactly undo 1.1: 1.1 × 0.9 = 0.99, so each in-then-out pair leaves the
            // image 1% smaller.
            if (ImageView.IsVisible || Equals(e.OriginalSource, rptImageDecrease))
                ImageView.Scale(0.9);
            else
                List.Zoom(+1);
        }

        private void CanFit(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = ImageView.IsVisible;
        }

        /// <summary>
        /// In design mode zoom follows image-view visibility. Otherwise it is enabled for any
        /// selected node that is not an Item; in every other case CanExecute keeps its default of
        /// false.
        /// </summary>
        private void CanZoom(object sender, CanExecuteRoutedEventArgs e)
        {
            if (IsInDesignMode)
                e.CanExecute = ImageView.IsVisible;
            else
            {
                var node = SelectedItem;
                if (node != null && node.Type != ItemType.Item)
                    e.CanExecute = true;
            }
        }

        #region dependency properties

        /// <summary>
        /// Backed by dependency properties so ribbon bindings see changes; only this class can set
        /// them.
        /// </summary>
        public int ZoomIndex
        {
            get { return (int)GetValue(ZoomIndexProperty); }
            private set { SetValue(ZoomIndexProperty, value); }
        }

        public string ZoomValue
        {
            get { return (string)GetValue(ZoomValueProperty); }
            private set { SetValue(ZoomValueProperty, value); }
        }
        #endregion // dependency properties

        /// <summary>
        /// Applies a zoom-table entry to the image view and refreshes the percentage text; nothing
        /// happens while the image view is hidden. index must be a valid position in
        /// ZoomFactorTable.
        /// </summary>
        private void OnZoomChanged(int index)
        {
            if (!ImageView.IsVisible)
                return;

            ImageView.ScaleFactor = ZoomFactorTable[index];
            UpdateImageZoomValue();
        }

        void UpdateImageZoomValue()
        {
            // Adds 0.5 and truncates to round to the nearest whole percent: a factor of 1.234
            // gives 123.9, shown as 123%; 0.996 gives 100.1, shown as 100%.
            ZoomValue = ((int)(ImageView.ScaleFactor * 100 + 0.5)).ToString() + "%";
        }

        #region speedometer

        /// <summary>
        /// Hides the speedometer, unchecks its ribbon toggle and stores the choice in the current
        /// project, if one is open.
        /// </summary>
        private void OnSpeedoMeterHide(object sender, RoutedEventArgs e)
        {
            Speedo.Visibility = Visibility.Hidden;
            rbnSpeed.IsChecked = false;

            if (Project.Current != null)
                Project.Current.ShowSpeedometer = false;
        }

        private void rbnSpeedo_Click(object sender, RoutedEventArgs e)
        {
            // Stores the speedometer's AutoDisplay state in the project, not the toggle's checked
            // state.
            if (Project.Current != null)
                Project.Current.ShowSpeedometer = Speedo.AutoDisplay;
        }

        private void OnSpeedoMeterSize(object sender, RoutedEventArgs e)
        {
            var menu = sender as MenuItem;
            if (menu == null)
                return;

            int index;
            // A missing or non-numeric Tag leaves index at 0, and values past the table are
            // clamped to its last entry. Example: Tag "5" with three sizes gives index 2.
            Int32.TryParse(menu.Tag as string, out index);
            if (index >= SpeedMeterSize.Length)
                index = SpeedMeterSize.Length - 1;
            Speedo.Width = SpeedMeterSize[index];

            if (Project.Current != null)
                Project.Current.SpeedometerSize = index;
        }

        private void OnSpeedoMeterLocation(object sender, RoutedEventArgs e)
        {
            var menu = sender as MenuItem;
            if (menu == null)
                return;

            int index;
            Int32.TryParse(menu.Tag as string, out index);
            // Tag encodes a corner. Bit 0 picks left (0) or right (1); values up to 1 are top and
            // higher values bottom. So 0 is top-left, 1 top-right, 2 bottom-left and 3
            // bottom-right.
            Speedo.HorizontalAlignment = (index & 1) == 0 ? HorizontalAlignment.Left : HorizontalAlignment.Right;
            Speedo.VerticalAlignment = index <= 1 ? VerticalAlignment.Top : VerticalAlignment.Bottom;

            if (Project.Current != null)
                Project.Current.SpeedometerLocation = index;
        }

        #endregion // speedometer

        #endregion

        #region public

        /// <summary>
        /// Static reference that the static WindowProc uses to reach the window.
        /// </summary>
        public static MainWindow Instance { get; private set; }
        public static bool IsBundleVersion { get; set; }

        public static bool IsLimitedOnStart { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged only when there are subscribers; OnAllPropertyChanged passes
        /// null, which WPF bindings read as all properties changed.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        protected void OnAllPropertyChanged()
        {
            OnPropertyChanged(null);
        }
       

        public NodeColor LastColor { get; set; }
        public bool IsDebugging { get; set; }

        public bool IsDeleteFilter { get; set; }
        public bool IsAttachedFilter { get; set; }
        /// <summary>
        /// 是否隐藏删除文档
        /// </summary>
        public bool IsHideDeleteFilter { get; set; }

        public bool IsInvalidFilter { get; set; }
        public int FilteredCount { get; set; }
        #endregion

        #region internal

        private Node _selectedBatch { get; set; }

        #endregion

        /// <summary>
        /// Restores a minimized window as maximized, not to its previous size, then brings it to
        /// the front.
        /// </summary>
        public void ActivateMe()
        {
            if (WindowState == WindowState.Minimized)
            {
                WindowState = WindowState.Maximized;
            }
            Activate();
        }

        /// <summary>
        /// A second launch only brings this window forward; its arguments are not used here.
        /// </summary>
        public void OnNewInstance(string[] args)
        {
            ActivateMe();
        }

        #region .window procedure
        /// <summary>
        /// Recomputes the size limits for this window only, from Win32.GetMaximum. A limit is
        /// updated only when the maximum changes. The minimum becomes the new maximum if that is
        /// smaller, otherwise the stored minSize divided by the DPI factor.
        /// </summary>
        private void UpdateMax(IntPtr hwnd)
        {
            if (hwnd != WindowHandle)
                return;

            double width, height;
            Win32.GetMaximum(hwnd, out width, out height);

            var dpifactor = DipHelper.GetSystemDpiFactor();
            if (Math.Abs(width - MaxWidth) > 0.0f)
            {
                MaxWidth = width;
                MinWidth = width < MinWidth ? width : minSize.cx / dpifactor.Y;
            }
            if (Math.Abs(height - MaxHeight) > 0.0f)
            {
                MaxHeight = height;
                MinHeight = height < MinHeight ? height : minSize.cy / dpifactor.Y;
            }
        }

        private static int SetUserData(IntPtr window, int value)
        {
            // Clears the last error first, so a zero return from SetWindowLong can be told apart
            // from a failure.
            SetLastError(0);
            return SetWindowLong(window, GWL_USERDATA, value);
        }

        #region scanning

        /// <summary>
        /// Static hook on the main window's message loop. Taskbar notifications and
        /// WM_GETMINMAXINFO refresh the taskbar state and the maximum sizes. Resize requests are
        /// clamped to at least 640×480, and WM_COPYDATA carries scan commands from other processes.
        /// Any other message is handed to the TWAIN factory, if it exists.
        /// </summary>
        private static IntPtr WindowProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == Taskbar.NotifyMessage)
            {
                Taskbar.Instance.ReadState();
                MainWindow.Instance.UpdateMax(hwnd);
                handled = true;
            }
            else if (msg == Win32.WM_GETMINMAXINFO)
            {
                Taskbar.Instance.ReadState();
                Win32.GetMinMaxInfo(hwnd, lParam, minSize, maxSize);
                MainWindow.Instance.UpdateMax(hwnd);
                handled = true;
            }

            else if (msg == Win32.WM_WINDOWPOSCHANGING)
            {
                WINDOWPOS pos = (WINDOWPOS)Marshal.PtrToStructure(lParam, typeof(WINDOWPOS));
                // Requests that do not change the size are left alone.
                if ((pos.flags & (int)SWP.NOSIZE) != 0)
                    return IntPtr.Zero;

                var source = HwndSource.FromHwnd(hwnd);
                var mainWindow = (Window)source.RootVisual;
                if (mainWindow == null)
                    return IntPtr.Zero;

                bool fixedIt = false;
                // Example: a request for 500×600 becomes 640×600 and is written back to lParam so
                // Windows applies it; requests that are already large enough pass through
                // unhandled.
                if (pos.cx < 640)
                {
                    pos.cx = 640;
                    fixedIt = true;
                }

                if (pos.cy < 480)
                {
                    pos.cy = 480;
                    fixedIt = true;
                }

                if (!fixedIt)
                    return IntPtr.Zero;

                Marshal.StructureToPtr(pos, lParam, true);
                handled = true;
            }

            else if (msg == Win32.WM_COPYDATA)
            {
                CopyDataStruct cds = (CopyDataStruct)Marshal.PtrToStructure(lParam, typeof(CopyDataStruct));
                // dwData selects the command: the two inter-process ids carry an AutomaticOptions
                // struct, and the scanner-button id carries a button name string.
                if (cds.dwData == (IntPtr)cmdInterProcess || cds.dwData == (IntPtr)cmdInterProcessOld)
                {
                    if (MainWindow.Instance != null)
                    {
                        var options = (AutomaticOptions)Marshal.PtrToStructure(cds.lpData, typeof(AutomaticOptions));
                        MainWindow.Instance.OnScanningButton(options);
                    }
                }
                else if (cds.dwData == (IntPtr)cmdCanonScannerButton && MainWindow.Instance != null)
                {
                    string btnName = System.Runtime.InteropServices.Marshal.PtrToStringAuto(cds.lpData);
                    if (!string.IsNullOrEmpty(btnName))
                    {
                        // Button names are handled the same way as the app events in
                        // MainWindow_Event.
                        if (btnName.Equals("StartScanButton"))
                        {
                            if (MainWindow.Instance.CanScan())
                            {
                                MainWindow.Instance.Scan();
                            }
                        }
                        else if (btnName.Equals("StopScanButton"))
                        {
                            MainWindow.Instance.OnCancel();
                        }
                    }
                }
                // Every WM_COPYDATA message is marked handled, including unknown command ids.
                handled = true;
            }
            else if (twainFactory != null && twainFactory.ProcessMessage((UInt16)msg) == IntPtr.Zero)
            {
                handled = true;
            }

            return IntPtr.Zero;
        }
        #endregion
        #endregion

        #region .constructor

        /// <summary>
        /// Creates cmdOptions only when a switch or a matching file argument appears, so it stays
        /// null for a plain launch. Switches start with - or / and are matched ignoring case;
        /// unknown switches are ignored. Example: -projectSales sets ProjectName to "Sales".
        /// </summary>
        private void ParseCommandLine(string[] commandLineArgs)
        {
            foreach (string arg in commandLineArgs)
            {
                if (string.IsNullOrWhiteSpace(arg))
                    continue;

                if (arg[0] == '-' || arg[0] == '/')
                {
                    if (cmdOptions == null)
                        cmdOptions = new AutomaticOptions();

                    string option = arg.Remove(0, 1);
                    if (option.Equals("scan", StringComparison.InvariantCultureIgnoreCase) ||
                        option.Equals("s", StringComparison.InvariantCultureIgnoreCase))
                    {
                        cmdOptions.Scan = true;
                    }
                    else if (option.Equals("nb", StringComparison.CurrentCultureIgnoreCase))
                        cmdOptions.NewBatch = true;
                    else if (option.Equals("nd", StringComparison.CurrentCultureIgnoreCase))
                        cmdOptions.NewDocument = true;
                    else if (option.StartsWith("project", StringComparison.CurrentCultureIgnoreCase))
                        cmdOptions.ProjectName = option.Substring("project".Length);
                    else if (option.Equals("open", StringComparison.InvariantCultureIgnoreCase) ||
                        option.Equals("o", StringComparison.InvariantCultureIgnoreCase))
                    {
                        SystemVariables.OpenLastProject = false;
                    }
                    else if(option.StartsWith("folder", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Skips one separator character after "folder": -folder:C:\In yields
                        // C:\In. A bare -folder yields an empty string. The folder is used, and
                        // scanning turned on, only if it exists.
                        var folder = option.Substring(Math.Min(option.Length, "folder".Length + 1));
                        if(Directory.Exists(folder))
                        {
                            cmdOptions.FromFolder = folder;
                            cmdOptions.Scan = true;
                        }
                    }
                    else if(option.StartsWith("sortby", StringComparison.InvariantCultureIgnoreCase))
                    {
                        var sortby = option.Substring("sortby".Length);
                        // Any value other than "name", including an empty one, sets SortByName to
                        // false.
                        cmdOptions.SortByName = sortby.Equals("name", StringComparison.InvariantCultureIgnoreCase);
                    }
                }
                else if (arg.IndexOf("IRIScan Pro") > 0 && File.Exists(arg))
                {
                    if (cmdOptions == null)
                        cmdOptions = new AutomaticOptions();

                    cmdOptions.FromFolder = Path.GetDirectoryName(arg);
                    cmdOptions.Scan = true;
                }
            }
        }

        private void ParseCommandLine()
        {
            string[] s = null;
            try
            {
                // GetCommandLineArgs throws NotSupportedException on systems without command-line
                // arguments; parsing is then skipped.
                s = Environment.GetCommandLineArgs();
            }
            catch (NotSupportedException) { }
            if (s != null)
                ParseCommandLine(s);
        }
#endregion
        
        /// <summary>
        /// Startup sequence once the window has loaded. The message hook goes in first, so sizing
        /// and inter-process messages are handled from the start. The manager starts before scanner
        /// factories are registered and before PluginManager.LoadAll, and the command line is
        /// parsed before the window is shown.
        /// </summary>
        public void OnLoaded(object sender, RoutedEventArgs e)
        {
            hwndSource = HwndSource.FromHwnd(interop.EnsureHandle());
            if (hwndSource!=null)
            {
                hwndSource.AddHook(WindowProc);
                SetUserData(hwndSource.Handle, 25253322);
            }

            Application.Current.MainWindow = this;
            PluginManager.Application = this;
            AppHelper.ExceptionHandler = this;           
            IPSxCore.Log.Initialize();

            Manager.Start(true, Modules.All, true);

            try
            {
                // Scanner factories are registered only when the scanner library exists in the
                // application directory; any failure is logged and startup continues without them.
                string file_Scanner = Path.Combine(SystemVariables.GetApplicationDir(), "DraneTia.Input.Scan.dll");
                if (File.Exists(file_Scanner))
                {
                    // WindowProc forwards messages to twainFactory, so without the library that
                    // forwarding does not happen.
                    twainFactory = new InputScanFactory(file_Scanner);
                    PluginManager.AddFactory(twainFactory, file_Scanner, true);
                    PluginManager.AddFactory(new InputScan32Factory(), null, true);
                    PluginManager.AddFactory(new InputScanIsis32Factory(), null, true);
                }
            }
            catch (Exception ex)
            {
                IPSxCore.Log.TraceException(ex, Babl.GetString("ScannerPlugin"));
            }

            AppHelper.ExceptionHandler.ExceptionEvent += OnExceptionEvent;

            ParseCommandLine();

            //显示主界面
       
            AppHelper.CloseSplashScreen();
            Visibility = Visibility.Visible;

            ActivateMe();

            PluginManager.LoadAll();

            InitApplicationMenuPanes();

            #region init search control
            SearchControl.SearchCallback = OnSearch;
            SearchControl.NavigateCallback = OnNavigate;
            #endregion

            // Starts in the first available scan mode.
            CurrentScanMode = ScanMode.All.First();

            projectTree.IsVisibleChanged += OnProjectTreeVisibilityChanged;

            // Recolors the first geometry of the icon drawing with the theme's primary brush
            // before the icon is assigned; a missing resource skips the recolor.
            var drawGroup = TryFindResource(SystemVariables.Icon) as DrawingGroup;
            var drawing = drawGroup?.Children.FirstOrDefault() as GeometryDrawing;
            if (drawing != null)
                drawing.Brush = TryFindResource("PrimaryColorBrush") as Brush;
            Icon = TryFindResource(SystemVariables.Icon) as ImageSource;

            ResetOperations();
            if (SystemVariables.IRISmart())
                IsExpress = true;

            btnCheck.Visibility = boolToVisibility((SystemVariables.ImageFiltering));

            KeyDown += OnKeyDown;
            Event += MainWindow_Event;

            Analytics.RuiInitialize();

            // The update worker waits for a downloaded update the user chose to install, then runs
            // its setup and ends the program.
            var updateWorker = new BackgroundWorker();
            // The worker's completion handler installs the update and shuts down, so it only
            // finishes when an install is due.
            updateWorker.DoWork += backgroudWorkerUpdate_DoWork;
            updateWorker.RunWorkerCompleted += backgroundWorker_RunWorkerCompleted;
            updateWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Handles scanner-button app events the same way as the WM_COPYDATA path. Only these two
        /// names mark the event handled; other events return untouched.
        /// </summary>
        private void MainWindow_Event(AppEvent appEvent)
        {
            switch (appEvent.Name)
            {
                case "StartScanButton":
                    if (CanScan())
                    {
                        Scan();
                    }
                    break;
                case "StopScanButton":
                    OnCancel();
                    break;
                default:
                    return;
            }

            appEvent.IsHandled = true;
        }

        void ResetOperations()
        {
            // Creates new image-processing settings from the plugin factory and assigns that same
            // instance to the Operations panel and to IPSxCore.Image.OperationStack.
            var settings = PluginManager.GetFactory("ImageProcessing").CreateSettings() as OperationStackSettings;

            Operations.ShowCondition = false;
            Operations.Settings = settings;

            IPSxCore.Image.OperationStack = settings;
        }

        void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Holding L, O, G and S together forces logs on and opens the log view for the current
            // project.
            if (Keyboard.IsKeyDown(Key.L) && Keyboard.IsKeyDown(Key.O) && Keyboard.IsKeyDown(Key.G) && Keyboard.IsKeyDown(Key.S))
            {
                SystemVariables.ShowLogsForced = true;

                SummaryControl.ShowLogs(Project.Current, this, null, null);
            }
        }

        /// <summary>
        /// Runs on a worker thread. It asks the UI thread to start the update thread, then polls
        /// once a second until setup can launch and the application reports ready. When it returns,
        /// the completion handler runs the install.
        /// </summary>
        private void backgroudWorkerUpdate_DoWork(object sedner, DoWorkEventArgs e)
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                IPSxManager.UpdateWindow.CreateUpdateThread();
            }));
            while (!UpdateManager.CanLaunchSetup)
            {
                Thread.Sleep(1000);
            }

            while (!IsReady())
            {
                Thread.Sleep(1000);
            }
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Removes old versions and temporary files, starts the downloaded installer from its
            // version folder with restart suppressed, then shuts the application down.
            UpdateManager.RemoveOldVersion();
            UpdateManager.ClearTempFiles();
            System.Diagnostics.Process.Start(Path.Combine(SystemVariables.AppSettingsDir, UpdateManager.AskedVersion, SystemVariables.AssemblyName + ".msi"), " REBOOT=ReallySuppress /norestart");
            Application.Current.Shutdown();
        }
    }
}
