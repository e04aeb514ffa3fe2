/*
 * Handles the main window's routed commands that restructure a tree of batches, documents, pages
 * and images: attach, detach, split, collate, merge, reorder, sort, swap, rotate, undelete,
 * export, discard and process. It also holds the routine that navigates to a node and shows it.
 * Each Can handler enables its command from permission flags, scan and processing state and the
 * current selection, which SelectedItem and SelectedItems take from the image view before the tree
 * selection. Most On handlers wrap the edit in a change object passed to UndoManager.Add and then
 * refresh the tree, list, field panels and details through UpdateViews. Show expands the node's
 * ancestors, records history, chooses the list root, switches between list and image viewer and
 * fills the field panels. Update resets all of this and shows the first child of the root.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls.Ribbon;

using RenvaVel;
using IPSxCore;
using IPSxDesigner;
using DraneTia;
using CyvaTixApi;
using System.Windows.Controls.Primitives;

namespace IPSxRibbon
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : RibbonWindow, IProgressListener, IApplication
    {
        #region Command Handlers
        /// <summary>
        /// Builds one AttachChange for the whole selection, sends the "selectImage" event for the
        /// first selected node, registers the change with UndoManager, then refreshes tree and
        /// list. Unlike OnDetach, no filter check follows.
        /// </summary>
        private void OnAttach(object sender, ExecutedRoutedEventArgs e)
        {
            if (!AttachPermission)
            {
                return;
            }

            IEnumerable<Node> nodes = SelectedItems;
            AttachChange change = new AttachChange(nodes.ToList());
            GlobalContext.SendEvent("selectImage", nodes.First());
            UndoManager.Add(change);
            Tree.Update();
            List.Update();
        }

        /// <summary>
        /// Returning early leaves CanExecute at its WPF default of false. Because &amp;&amp; binds
        /// tighter than ||, this allows an attached page, or an image whose real parent's item is
        /// attached. For example, an image under an attached page enables Detach, while a document
        /// never does.
        /// </summary>
        private void CanDetach(object sender, CanExecuteRoutedEventArgs e)
        {
            if (!DetachPermission)
            {
                return;
            }

            if (IsScanning || IsProcessing || IsInDesignMode)
            {
                return;
            }
            Node node = SelectedItem;
            if (node == null)
            {
                return;
            }
            ItemType type = node.Type;
            e.CanExecute = type == ItemType.Page && node.Item.IsAttached || type == ItemType.Image && node.RealParent != null && node.RealParent.Item != null && node.RealParent.Item.IsAttached;
        }

        private void OnDetach(object sender, ExecutedRoutedEventArgs e)
        {
            if (!DetachPermission)
            {
                return;
            }

            IEnumerable<Node> nodes = SelectedItems;
            DetachChange change = new DetachChange(nodes.ToList());
            GlobalContext.SendEvent("selectImage", nodes.First());
            UndoManager.Add(change);
            Tree.Update();
            List.Update();
            // After a detach the filtered view can lose pages, so the filtered count is reset and
            // recounted from the root. If the deleted or attached filter is on and no page passes
            // it, the empty-filter state is shown instead. Otherwise the first matching page is
            // selected. The deleted filter is checked first, so it wins when both filters are on.
            FilteredCount = 0;

            int pagesCount = GetFilteredPageCount(Tree.Root?.Node);
            if (IsDeleteFilter || IsAttachedFilter)
            {
                if (pagesCount <= 0)
                {
                    ShowNoFilterPages(true);
                    return;
                }
            }
            if (IsDeleteFilter && pagesCount > 0)
            {
                SelectFirstPageWithFilter(Tree.Root?.Node, PageFilter.Deleted);
                return;
            }
            if (IsAttachedFilter && pagesCount > 0)
            {
                SelectFirstPageWithFilter(Tree.Root?.Node, PageFilter.Attached);
            }
        }

        /// <summary>
        /// Relies on the order of ItemType values: only types after Batch, up to and including
        /// Image, can be split. OnSeparate then treats an image as its page.
        /// </summary>
        private void CanSeparate(object sender, CanExecuteRoutedEventArgs e)
        {
            if (!IsReady() || !SplitPermission)
            {
                return;
            }

            Node node = SelectedItem;
            if (node == null)
            {
                return;
            }
            e.CanExecute = node.Type > ItemType.Batch &&
                node.Type <= ItemType.Image;
        }

        /// <summary>
        /// Works on the first selected node, and an image is replaced by its real parent page. A
        /// page split is shown again without syncing the tree or storing history. A document split
        /// keeps the static IsDelayed flag set while the change is registered and the parent
        /// expanded, then shows the document opened. ItemHelper stays locked until both documents'
        /// fields are evaluated.
        /// </summary>
        private void OnSeparate(object sender, ExecutedRoutedEventArgs e)
        {
            List<Node> nodes = SelectedItems.ToList();
            if (!nodes.Any())
            {
                return;
            }
            Next.ItemHelper.Locked = true;
            Node node = nodes.First();
            Node originalDocument = null;
            if (node.Type == ItemType.Image)
            {
                node = node.RealParent;
            }
            if (node.Type == ItemType.Page)
            {
                originalDocument = node.RealParent;
                UndoManager.Add(new SplitChange(node));
                Show(node, false, false, false, true);
            }
            else if (node.Type == ItemType.Document)
            {
                originalDocument = node;
                ObservableCollectionEx2<Node>.IsDelayed = true;
                UndoManager.Add(new SplitChange(node));
                Goto(node, true);
                node.Parent.IsExpanded = true;
                ObservableCollectionEx2<Node>.IsDelayed = false;
            }
            // For a page split, the page's real parent is now the document that holds the
            // split-off pages. For a document split it is the document itself. If that document
            // has no positive counter, it takes the counter of the original: originalDocument.Counter 7 and
            // deepest.Counter 0 give 7.
            Node deepest = (node.Type == ItemType.Page) ? node.RealParent : node;
            if (originalDocument != null && deepest.Counter <= 0)
            {
                deepest.Counter = originalDocument.Counter;
            }
            // Re-evaluates both the resulting document and the original one, because the split
            // changes the pages each of them holds.
            EvaluateFields(deepest);
            EvaluateFields(originalDocument);
            Next.ItemHelper.Locked = false;
            UpdateViews();
        }

        /// <summary>
        /// Command buttons carry their node as DataContext. The result is null when no button is
        /// given or the context is not a Node.
        /// </summary>
        private static Node GetNode(FrameworkElement button)
        {
            if (button == null)
            {
                return null;
            }
            return button.DataContext as Node;
        }

        /// <summary>
        /// ツリービューとリストビューとプロパティパネルを更新する
        /// </summary>
        private void UpdateViews()
        {
            // The tree and list refresh only in the normal window state. Details always refresh,
            // and InvalidateRequerySuggested makes WPF rerun every Can handler so buttons follow
            // the new structure.
            if (_state == MainWindowState.None)
            {
                Tree.Update();
                List.Update();
            }

            UpdateDetails();
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// プロパティパネルを更新
        /// </summary>
        private void UpdateDetails()
        {
            // The ribbon toggle mirrors the project's ShowDetails setting, which is false when no
            // project is open. The panel shows only in the normal state, with the toggle on and at
            // least one node selected.
            rbnDetails.IsChecked = Project.Current != null && Project.Current.ShowDetails;
            bool visible = _state == MainWindowState.None && rbnDetails.IsChecked == true && NodeSelection.GetNodes().Count > 0;
            this.Details.Visibility = boolToVisibility(visible);
        }

        private void UpdateFields(Node node = null)
        {
            // While scanning, the field panels are left alone unless the FieldsPanelRefresh system
            // variable asks for live updates.
            if (GlobalContext.Instance.IsScanning && !SystemVariables.FieldsPanelRefresh)
            {
                return;
            }
            if (node == null)
            {
                node = SelectedItem;
            }
            if (node == null)
            {
                return;
            }
            // The ancestor list is padded with nulls to five entries, so indexes 1 to 3 always
            // exist. With only two ancestors the list becomes [a0, a1, null, null, null], which
            // leaves Fields1 and Fields2 empty. Index 0 feeds no panel.
            List<Node> nodes = node.GetRealAncestors(null);
            while (nodes.Count < 5)
            {
                nodes.Add(null);
            }
            // A panel is rebuilt with Set only when its node changed. Otherwise Validate rechecks
            // the existing fields without reloading them.
            if (Fields0.Node != nodes[1])
            {
                Fields0.Set(nodes[1]);
            }
            else
            {
                Fields0.Validate();
            }
            if (Fields1.Node != nodes[2])
            {
                Fields1.Set(nodes[2]);
            }
            else
            {
                Fields1.Validate();
            }
            if (Fields2.Node != nodes[3])
            {
                Fields2.Set(nodes[3]);
            }
            else
            {
                Fields2.Validate();
            }
        }

        /// <summary>
        /// Enabled for the button's node unless it is moving or is the last child, because
        /// OnSeparateHere splits at the following sibling and the last child has none.
        /// </summary>
        private void CanSeparateHere(object sender, CanExecuteRoutedEventArgs e)
        {
            if (!IsReady() || !SplitPermission)
            {
                return;
            }

            Node node = GetNode(e.OriginalSource as Button);
            if (node == null)
            {
                return;
            }
            if (!node.IsMoving && !node.IsLast())
            {
                e.CanExecute = true;
            }
        }

        private void OnSeparateHere(object sender, ExecutedRoutedEventArgs e)
        {
            Node node = GetNode(e.OriginalSource as Button);
            if (node == null)
            {
                return;
            }
            // The SplitChange is created for the sibling after the clicked node, not for the
            // clicked node itself. No sibling means nothing to split.
            node = node.GetNextSibling();
            if (node == null)
            {
                return;
            }
            Next.ItemHelper.Locked = true;
            UndoManager.Add(new SplitChange(node));
            Next.ItemHelper.Locked = false;
            UpdateViews();
        }

        /// <summary>
        /// Shown on a node's button. Allowed only for the first child of its real parent when that
        /// parent has a previous sibling to join.
        /// </summary>
        private void CanCollatePrevious(object sender, CanExecuteRoutedEventArgs e)
        {
            if (IsScanning || IsProcessing)
            {
                return;
            }

            Node node = GetNode(e.OriginalSource as Button);
            if (node == null)
            {
                return;
            }
            e.CanExecute = !node.IsMoving && node.IsFirst() && node.RealParent.GetPrevSibling() != null;
        }

        private void OnCollatePrevious(object sender, ExecutedRoutedEventArgs e)
        {
            Node node = GetNode(e.OriginalSource as Button);
            if (node == null)
            {
                return;
            }
            Next.ItemHelper.Locked = true;
            // The merge acts on the node's real parent, joining it with the sibling before it.
            UndoManager.Add(new MergeChange(node.RealParent, MergeChangeType.Previous));
            Next.ItemHelper.Locked = false;
            UpdateViews();
        }

        /// <summary>
        /// Mirror of CanCollatePrevious: only the last child qualifies, and its real parent needs a
        /// following sibling.
        /// </summary>
        private void CanCollate(object sender, CanExecuteRoutedEventArgs e)
        {
            if (IsScanning || IsProcessing)
            {
                return;
            }

            Node node = GetNode(e.OriginalSource as Button);
            if (node == null)
            {
                return;
            }
            e.CanExecute = !node.IsMoving && node.IsLast() && node.RealParent.GetNextSibling() != null;
        }

        private void OnCollate(object sender, ExecutedRoutedEventArgs e)
        {
            Node node = GetNode(e.OriginalSource as Button);
            if (node == null)
            {
                return;
            }
            Next.ItemHelper.Locked = true;
            UndoManager.Add(new MergeChange(node.RealParent, MergeChangeType.Next));
            Next.ItemHelper.Locked = false;
            UpdateViews();
        }

        /// <summary>
        /// Checks the selection and then its neighbour in the requested direction. Both must be
        /// unlocked, and only a batch or document can be the selection. A checked-in and locked
        /// batch blocks the merge on either side. Asking for Previous on the first node fails at
        /// once, and a missing sibling in either direction also returns false.
        /// </summary>
        private bool CanMerge(MergeChangeType type)
        {
            if (!IsReady() || !MergePermission || !HasSelection() || isFileMenuOpened)
            {
                return false;
            }
            Node node = SelectedItem;
            if (node == null)
            {
                return false;
            }
            if (node.Type != ItemType.Batch && node.Type != ItemType.Document)
            {
                return false;
            }
            if (node.Type == ItemType.Batch && node.IsCheckedIn && node.IsLocked)
            {
                return false;
            }
            if (type == MergeChangeType.Previous && node.IsFirst())
            {
                return false;
            }
            node = type == MergeChangeType.Previous ? node.GetPrevSibling() : node.GetNextSibling();
            if (node == null)
            {
                return false;
            }
            return node.Type != ItemType.Batch || !node.IsCheckedIn || !node.IsLocked;
        }

        /// <summary>
        /// Enables the merge menu if either direction works, and also sets the ribbon button's
        /// IsEnabled directly from the same result.
        /// </summary>
        private void CanMerge(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanMerge(MergeChangeType.Previous) || CanMerge(MergeChangeType.Next);
            btnMerge.IsEnabled = e.CanExecute;
        }

        private void CanMergePrev(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanMerge(MergeChangeType.Previous);
        }

        private void CanMergeNext(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanMerge(MergeChangeType.Next);
        }

        /// <summary>
        /// Merges the folder that holds the selected item, not the item itself, so a selected page
        /// merges its document. The change's Target then has its fields evaluated and is shown
        /// opened.
        /// </summary>
        private void Merge(MergeChangeType type)
        {
            if (!HasSelection())
            {
                return;
            }

            Folder folder = SelectedFolder;
            if (folder == null)
            {
                return;
            }
            MergeChange change = new MergeChange(folder.Node, type);
            UndoManager.Add(change);
            EvaluateFields(change.Target);
            Show(change.Target, true);
        }

        private void OnMerge(object sender, ExecutedRoutedEventArgs e)
        {
            // Leaves the event unhandled so it keeps routing. Actual merges go through OnMergePrev
            // and OnMergeNext.
            e.Handled = false;
        }

        private void OnMergePrev(object sender, ExecutedRoutedEventArgs e)
        {
            Merge(MergeChangeType.Previous);
        }

        private void OnMergeNext(object sender, ExecutedRoutedEventArgs e)
        {
            Merge(MergeChangeType.Next);
        }

        /// <summary>
        /// Judges only the first two children: a front followed by a back counts as duplex, two
        /// fronts do not. Fewer than two children is never duplex.
        /// </summary>
        private bool IsDuplex(Folder document)
        {
            if (document.Node.ChildCount < 2)
            {
                return false;
            }
            Collection<Node> children = document.Node.Children;
            Node first = children[0];
            Node second = children[1];

            return first != null && second != null && first.IsFront != second.IsFront;
        }

        private void CanReorder(object sender, CanExecuteRoutedEventArgs e)
        {
            if (!IsReady() || !ReorderPermission || !HasSelection() || isFileMenuOpened)
            {
                return;
            }
            // A selected page is replaced by its parent before checking, so reordering always
            // concerns a document. Any other type leaves the command disabled.
            Node node = SelectedItem;
            if (node.Type == ItemType.Page)
            {
                node = SelectedItem.Parent;
            }
            if (node == null || node.Type != ItemType.Document)
            {
                return;
            }
            int count = node.GetPageCount();
            string param = e.Parameter as string;
            // Without a parameter, the ribbon group is enabled if a swap is possible or any of the
            // three automatic modes fits the page count. With a parameter, only that mode is
            // checked.
            if (param == null)
            {
                e.CanExecute =
                    CanSwap() ||
                    ReorderSettings.IsAutoSequenceable(count, ReorderAutoModeEnum.Sequential) ||
                    ReorderSettings.IsAutoSequenceable(count, ReorderAutoModeEnum.Reversed) ||
                    ReorderSettings.IsAutoSequenceable(count, ReorderAutoModeEnum.PickUp);
            }
            else
            {
                ReorderAutoModeEnum mode = 0;
                // Enum.TryParse sets mode to the enum's zero value when the text does not parse,
                // so an unknown parameter is checked as that mode.
                Enum.TryParse<ReorderAutoModeEnum>(param, out mode);
                e.CanExecute = ReorderSettings.IsAutoSequenceable(count, mode);
            }
        }

        private void OnReorder(object sender, ExecutedRoutedEventArgs e)
        {
            if (!HasSelection())
            {
                return;
            }

            string param = e.Parameter as string;
            // A command with no mode parameter is left unhandled so routing continues, matching
            // the parameterless menu entry in CanReorder.
            if (param == null)
            {
                e.Handled = false;
                return;
            }

            ReorderAutoModeEnum mode = 0;
            Enum.TryParse<ReorderAutoModeEnum>(param, out mode);

            Folder document = SelectedFolder;
            if (document == null)
            {
                return;
            }
            int count = document.Node.GetPageCount();
            bool duplex = IsDuplex(document);
            // The page map is built from the page count, the duplex check and the mode, then given
            // to a ReorderingChange for the selected document's node.
            int[] map = ReorderSettings.BuildAutoSequence(count, duplex, mode);
            ReorderingChange change = new ReorderingChange(document.Node, map, duplex, "Reordering");
            UpdateViews();
            UndoManager.Add(change);
            // Subscribing to Undone and Redone refreshes the views whenever this reorder is undone
            // or redone later.
            change.Undone += OnChanged;
            change.Redone += OnChanged;
        }

        private void CanSort(object sender, CanExecuteRoutedEventArgs e)
        {
            // Keeps Sort disabled in every state, whatever the selection.
            e.CanExecute = false;
        }

        private void OnSort(object sender, ExecutedRoutedEventArgs e)
        {
            List<Node> nodes = SelectedItems.ToList();

            if (!nodes.Any())
            {
                return;
            }

            SortChange change = new SortChange(nodes);
            UpdateViews();
            UndoManager.Add(change);
        }
        private void CanSwap(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanSwap();
        }

        private bool CanSwap()
        {
            if (!IsReady() || !HasSelection() || !SwapPermission)
            {
                return false;
            }
            // Asks Node.Any whether the selection holds pages, passing an extra argument of 1.
            return Node.Any(NodeSelection.Nodes, node => node.Type == ItemType.Page, 1);
        }

        private void OnSwap(object sender, ExecutedRoutedEventArgs e)
        {
            // Uses NodeSelection directly rather than SelectedItems, so the node open in the image
            // view is not swapped unless it is also selected.
            if (!NodeSelection.Nodes.Any())
            {
                return;
            }
            SwapChange change = new SwapChange(NodeSelection.GetNodes());
            UpdateViews();
            ItemPath.UpdateButtons();
            UndoManager.Add(change);
        }

        private void OnChanged(object sender, EventArgs e)
        {
            UpdateViews();
        }

        private bool HasSelection()
        {
            return SelectedItem != null;
        }

        private void CanRotate(object sender, CanExecuteRoutedEventArgs e)
        {
            if (!IsReady() || !RotatePermission)
            {
                return;
            }

            // In design mode rotation depends only on the image view being visible. Otherwise it
            // needs a selection and either a visible image view or a selected node of type Page or
            // later.
            if (IsInDesignMode)
            {
                e.CanExecute = ImageView.IsVisible;
                return;
            }
            bool result = false;
            if (HasSelection())
            {
                if (ImageView.IsVisible)
                {
                    result = true;
                }
                else if (SelectedItem.Type >= ItemType.Page)
                {
                    result = true;
                }
            }
            e.CanExecute = result;
        }

        private void CanAutoRotate(object sender, CanExecuteRoutedEventArgs e)
        {
            // With permission, the decision is handed to ImageViewer.IsReady with the same
            // arguments. Without it, CanExecute stays false.
            if (RotatePermission)
            {
                ImageViewer.IsReady(sender, e);
            }            
        }

        private void HasParent(object sender, CanExecuteRoutedEventArgs e)
        {
            Node node = SelectedItem;
            e.CanExecute = node != null && !node.IsRoot;
        }

        private void CanUndelete(object sender, CanExecuteRoutedEventArgs e)
        {
            if (!IsReady() || !UndeletePermission)
            {
                return;
            }
            Node node = SelectedItem;
            // The primary node enables Undelete when it or one of its sides is deleted. Failing
            // that, any deleted node in the whole selection enables it.
            if ((node != null) && (node.IsDeleted || node.HasDeletedSide))
            {
                e.CanExecute = true;
                return;
            }
            IEnumerable<Node> nodes = SelectedItems;
            e.CanExecute = nodes != null && nodes.Any(n => n != null && n.IsDeleted);
        }
        private void CanExport(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanExport(SelectedItems);
        }

        private void CanExportAll(object sender, CanExecuteRoutedEventArgs e)
        {
            // Judges export over every child of the root instead of the selection.
            e.CanExecute = CanExport(root.Children);
        }

        private void CanDiscard(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanDiscard(SelectedItems);
        }

        /// <summary>
        /// Returns true as soon as one node belongs to a batch with pages whose managed settings
        /// allow export or submit. A missing project does not block; only a project that forbids
        /// export does.
        /// </summary>
        private bool CanExport(IEnumerable<Node> nodes)
        {
            if (!IsReady() || IsInDesignMode || isFileMenuOpened)
            {
                return false;
            }
            if (Project.Current != null && !Project.Current.CanExport)
            {
                return false;
            }

            if (nodes == null || !nodes.Any())
            {
                return false;
            }

            foreach (var node in nodes)
            {
                Batch batch = node.GetBatch();
                if (batch?.Node != null && batch.Node.HasPages())
                {
                    ManagedBatch batchSetting = GetManagedBatch(node);
                    if (batchSetting != null)
                    {
                        if (batchSetting.CanExport())
                        {
                            return true;
                        }
                        else if (batchSetting.CanSubmit())
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same gating as CanExport, including the project's CanExport flag, but asks each
        /// managed batch whether it can be discarded.
        /// </summary>
        private bool CanDiscard(IEnumerable<Node> nodes)
        {
            if (!IsReady() || IsInDesignMode || isFileMenuOpened)
            {
                return false;
            }
            if (Project.Current != null && !Project.Current.CanExport)
            {
                return false;
            }
            if (nodes == null || !nodes.Any())
            {
                return false;
            }
            foreach (var node in nodes)
            {
                Batch batch = node.GetBatch();
                if (batch?.Node != null && batch.Node.HasPages())
                {
                    ManagedBatch batchSetting = GetManagedBatch(node);
                    if (batchSetting != null && batchSetting.CanDiscard())
                    {                        
                        return true;
                    }
                }
            }
            return false;
        }

        private void CanProcess(object sender, CanExecuteRoutedEventArgs e)
        {
            if (!IsReady() || IsInDesignMode || isFileMenuOpened)
            {
                return;
            }
            if (Project.Current != null && !Project.Current.CanExport)
            {
                return;
            }
            Node node = SelectedItem;
            // Processing also needs no scan and no running processing thread, and the node must
            // not be deleted. A node of Root type that is the tree root qualifies only if it has
            // children.
            e.CanExecute = !IsScanning && processThread == null && node != null &&
                !node.IsDeleted &&
                (node.Type != ItemType.Root || !node.IsRoot || node.HasChildren());
        }

        #endregion

        /// <summary>
        /// Resets the window to its start state: history, designer selection, current document and
        /// viewers are cleared first. The root is then created lazily as a RootFolder named "Home"
        /// and given children if it has none.
        /// </summary>
        private void Update()
        {
            ClearHistory();

            //initialize current property
            Selection.Instance.Clear();
            foreach (var item in DesignerHelper.ProjectTree.SelectedItems)
            {
                item.IsSelected = false;
            }
            _designerPath = null;
            lastOperationTreeSelection = null;
            document = null;
            ImageView.Set(null, null, false);
            Details.Set(null);

            //create designer objects (for faster startup)
            if (root == null)
            {
                RootFolder folder = new RootFolder("Home");
                root = folder.Node;
            }
            if (!root.HasChildren())
            {
                root.CreateChildren();
            }

            //initialize tool panel
            Fields0.Node = null;
            // The field panels are emptied and the tree is pointed at the root item, while the
            // list root is left for Show to set.
            Fields1.Node = null;
            Fields2.Node = null;
            btnFields.IsChecked = true;
            List.Root = null;
            Tree.Root = root.Item;

            //select first node to display
            Node node = root;
            // Shows the first child of the root when one exists, otherwise the root itself. Global
            // and system variables are cleared just before that.
            if (node.Children != null && node.Children.Count > 0)
            {
                node = root.Children[0];
            }

            GlobalContext.Instance.ClearVariables();
            GlobalContext.Instance.SetSystemVariables(null);

            Show(node, false);
        }
        public Node SelectedItem
        {
            get
            {
                // A node open in the visible image view takes priority over the tree selection.
                // Otherwise the first selected node is used, or null when nothing is selected.
                if (ImageView.IsVisible && ImageView.Node != null)
                {
                    return ImageView.Node;
                }
                if (!NodeSelection.Nodes.Any())
                {
                    return null;
                }
                return NodeSelection.Nodes[0];
            }
        }

        private IEnumerable<Node> SelectedItems
        {
            get
            {
                // Follows the same priority as SelectedItem, returning a one-element array for the
                // image view's node.
                if (ImageView.IsVisible && ImageView.Node != null)
                {
                    return new[] { ImageView.Node };
                }
                return NodeSelection.Nodes;
            }
        }

        private Folder SelectedFolder
        {
            get
            {
                return SelectedItem?.GetFolder();
            }
        }

        public Node GetFirstPage()
        {
            // Searches the current document field for a page. The result is null when no document
            // is set, and Show clears that field.
            return document?.Find(ItemType.Page);
        }

        private void ShowImage(Node node, Node page)
        {
            if (IsScanning || IsInDesignMode)
            {
                return;
            }
            // Computed before ImageView.Set repoints the view: it is true when the new node's
            // parent differs from the parent of the image shown so far. It is used to drop a zone
            // selected on the previous page.
            bool differentPages =
                node != null &&
                node.Parent != null &&
                ImageView.Image != null &&
                node.Parent != ImageView.Image.Parent;

            ImageView.Set(node);
            UpdateProperties();
            operationsTree.OriginalImage = node.Item as IPSxCore.Image;
            operationsTree.SetImage(node.Item as IPSxCore.Image);
            IPSxCore.Image image = node.Item as IPSxCore.Image;
            if (!IsScanning)
            {
                if (node.Type == ItemType.Image)
                {
                    // The operations expander and tree are shown only for an image that has
                    // operations, and they are collapsed for other node types.
                    if (image != null && image.Operations != null && image.Operations.Any())
                    {
                        RequestPropertiesAndMoreVisibility(expOperations, Visibility.Visible);
                        operationsTree.Visibility = Visibility.Visible;
                    }
                }
                else
                {
                    expOperations.Visibility = Visibility.Collapsed;
                    operationsTree.Visibility = Visibility.Collapsed;
                }
            }
            List.Visibility = Visibility.Hidden;
            ImageViewer.Tool = Tool.Zoom;
            ImageViewer.Visibility = Visibility.Visible;
            if (differentPages && ImageViewer.CurrentZone != null)
            {
                ImageViewer.CurrentZone.IsSelected = false;
                ImageViewer.CurrentZone = null;
                ImageViewer.RedrawZones();
            }
            // Pending image edits in the undo manager are cleared whenever another image is shown.
            UndoManager.ClearImageChanges();
        }

        /// <summary>
        /// The flags are used as follows: open marks an explicit opening, syncNavigation selects
        /// the node in the tree, store adds it to history, and view lets the list and viewer
        /// change. isRefreshing is set for the duration, so a nested Show triggered by a selection
        /// change returns immediately.
        /// </summary>
        private void Show(Node node, bool open, bool syncNavigation = true, bool store = true, bool view = true)
        {
            if (isRefreshing || node == null)
            {
                return;
            }
            // Expands every real ancestor below the root so the node is visible in the tree.
            Node parent = node.RealParent;
            while (parent != null && parent.Type != ItemType.Root)
            {
                if (!parent.IsExpanded)
                {
                    parent.IsExpanded = true;
                }
                parent = parent.RealParent;
            }
            if (!IsScanning && store)
            {
                StoreInHistory(node);
            }
            Item item = node.Item;
            Item document = item;
            // Climbs to the nearest document or batch, or to the top node, for use as the list
            // root. A page under a document lists that document.
            while (document.Node.Parent != null && document.Type != ItemType.Document && document.Type != ItemType.Batch)
            {
                document = document.Node.Parent.Item;
            }
            if (view || IsScanning)
            {
                List.Root = document;
            }

            // The image viewer is used only for a single selected page. The document zoom appears
            // only for a single selected document or batch outside design mode, and the list shows
            // whenever the viewer does not, except in the designer state.
            bool img = !IsScanning && view && item.Type == ItemType.Page && NodeSelection.Nodes.Count == 1;
            bool doc = !isScanning && view && (item.Type == ItemType.Document || item.Type == ItemType.Batch) && NodeSelection.Nodes.Count == 1 && !IsInDesignMode;
            DocZoom.Visibility = boolToVisibility(doc);
            List.Visibility = boolToVisibility(!img && _state != MainWindowState.Designer);
            ImageViewer.Visibility = boolToVisibility(img);
            if (img == false)
            {
                operationsTree.OriginalImage = null;
                operationsTree.CurrentImage = null;
            }
            // A stealth node other than the root gets only the visibility changes above and no
            // further display work.
            if (node != root && node.Stealth)
            {
                return;
            }
            ItemType type = node.Type;
            ThumbnailZoom.IsEnabled = type != ItemType.Root && type != ItemType.Batch;
            // While scanning, images and opened pages are not displayed further, which keeps the
            // views from following every incoming page.
            if (IsScanning)
            {
                if (type == ItemType.Image)
                {
                    return;
                }
                else if (type == ItemType.Page && open)
                {
                    return;
                }
            }
            try
            {
                IPSxCore.Page page = null;
                Node current = node;
                ItemPath.Set(current);
                isRefreshing = true;
                this.document = null;
                pageLast = 0;
                Node pageNode = null;
                Node imageNode = null;
                // A page is shown through its best image. An image is shown with its real parent
                // as page, and the two become the current page and image of the global Selection.
                if (type == ItemType.Page)
                {
                    pageNode = node;
                    imageNode = node.GetBestImage()?.Node;
                }
                else if (type == ItemType.Image)
                {
                    pageNode = node.RealParent;
                    imageNode = node;
                }
                if (pageNode != null)
                {
                    page = pageNode.Item as IPSxCore.Page;
                }
                Selection.Instance.CurrentPage = page;
                IPSxCore.Image image = null;
                if (imageNode != null)
                {
                    image = imageNode.Item as IPSxCore.Image;
                }
                Selection.Instance.CurrentImage = image;
                if (img && imageNode != null)
                {
                    ShowImage(imageNode, node.Type == ItemType.Page ? node : null);
                }
                if (syncNavigation) { Tree.Select(node.Type != ItemType.Root ? node.Item : null); }
                if (node != null && node.Item is IPSxCore.Image)
                {
                    operationsTree.SetImage(node.Item as IPSxCore.Image);
                }
                UpdateFields(node);
                UpdateDetails();
                if (Details.IsVisible) { Details.Set(node); }
                UpdateRightPanel(null);
                // On pages, search locations from all three field panels are highlighted when the
                // user enables advanced highlighting.
                if (type == ItemType.Page)
                {
                    ImageViewer.HidePreview();
                    if (UserSettings.Current?.AdvancedHighlight ?? false)
                    {
                        HighlightSearchLocations(Fields0, node);
                        HighlightSearchLocations(Fields1, node);
                        HighlightSearchLocations(Fields2, node);
                    }
                }
            }
            catch (Exception x)
            {
                // Display errors are logged and not rethrown, and finally clears isRefreshing so
                // later calls to Show still run.
                IPSxCore.Log.TraceException(x);
            }
            finally
            {
                isRefreshing = false;
            }
        }

        private void HighlightSearchLocations(FieldsetUI fieldset, Node node)
        {
            if (fieldset.FieldsSource == null)
            {
                return;
            }
            // Checks top-level fields and, when a field's value is a list of field lists, every
            // field in each inner list.
            foreach (var parent in fieldset.FieldsSource.Fields)
            {
                HighlightIfOnPage(node, parent);
                if (parent.Value is List<List<Field>>)
                {
                    foreach (var item in parent.Value as List<List<Field>>)
                    {
                        foreach (var child in item)
                        {
                            HighlightIfOnPage(node, child);
                        }
                    }
                }
            }
        }

        private void HighlightIfOnPage(Node node, Field field)
        {
            // Highlights a field whose page index matches the shown page, or one that reports -1.
            if (field.GetPageIndex() == node.GetPageIndex() || field.GetPageIndex() == -1)
            {
                ImageViewer.Highlight(field, false, false);
            }
        }
    }
}
