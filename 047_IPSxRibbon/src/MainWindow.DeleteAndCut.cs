/*
 * Deletes, cuts and copies items in the main window, both in the project designer
 * (IHierarchicalData items shown in a tree and in list views per collection) and at run time (Node
 * items taken from NodeSelection). Delete() is the run-time entry point: it handles a focused zone
 * through the undo manager, takes nodes about to be deleted out of a pending cut, and passes the
 * rest to Delete(bool, bool, bool, IEnumerable). That overload either records an undoable removal
 * of images from their batch, or asks for confirmation and then deletes at once (hard) or through
 * a background Processing task. Cut and ClearClipboard share _clipboard and the nodes' IsMoving
 * flags, and Remove picks the designer item to select once an item is gone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Ribbon;
using IPSx.Api;
using RenvaVel;
using IPSxCore;
using IPSxCore.Expression;
using IPSxDesigner;
using CyvaTixApi;
using WPFLocalizeExtension.Engine;

namespace IPSxRibbon
{
    /// <summary>
    /// A ribbonwindow to serve as the foundation of an IPSxApplication, consumes various application plugins
    /// for a customizable and unique ribbon suited for individual applciations.
    /// </summary>
    public partial class MainWindow : RibbonWindow, IProgressListener, IApplication, IEventListener, INotifyPropertyChanged, IHierarchicalDataClipBoardHost, IException
    {
        #region copy-paste
        /// <summary>
        /// Picks and selects a designer item after data has left its parent, treating index as the
        /// position it held there. For example, with three children left and index 3, a zone
        /// selects Children[2] (index - 1), and any other item selects the last child, which is
        /// also Children[2].
        /// </summary>
        private void Remove(IHierarchicalData data, int index)
        {
            // Stays null when nothing fits, and then the current selection is left as it is.
            IHierarchicalData newSelection = null;
            // An empty parent is refreshed here and becomes the fallback choice; the branches
            // below may replace it.
            if (data.Parent != null && data.Parent.Children.Count == 0)
            {
                newSelection = data.Parent;
                newSelection.Update();
            }
            // A zone whose parent is now empty goes up to its nearest Settings ancestor instead of
            // the bare parent. A child that is not a Zone gives null through the "as" cast, so
            // nothing is selected.
            if (data is Zone)
            {
                var zone = data as Zone;
                if (zone.Parent != null)
                {
                    if (zone.Parent.Children.Count == 0)
                    {
                        newSelection = data.FindAncestorOfType<Settings>();
                    }
                    else if (index < zone.Parent.Children.Count)
                    {
                        newSelection = zone.Parent.Children[index] as Zone;
                    }
                    else if (zone.Parent.Children.Count > 0)
                    {
                        newSelection = zone.Parent.Children[index - 1] as Zone;
                    }
                }
            }
            else
            {
                // Other items select the sibling now at the old position, or the last sibling when
                // the position is past the end or negative, or the parent when it has no children
                // left.
                if (data.Parent != null)
                {
                    var childCount = data.Parent.Children.Count;
                    if (childCount == 0)
                    {
                        newSelection = data.Parent;
                    }
                    else if (index >= 0 && index < childCount)
                    {
                        newSelection = data.Parent.Children[index] as IHierarchicalData;
                    }
                    else if (childCount > 0)
                    {
                        newSelection = data.Parent.Children.OfType<IHierarchicalData>().Last();
                    }
                }
            }
            // Only these collection types are refreshed, each through its own Update; any other
            // parent is refreshed only in the empty-parent case above.
            if (data.Parent != null)
            {
                if (data.Parent is ScriptTypeCollection)
                {
                    (data.Parent as ScriptTypeCollection).Update();
                }
                else if (data.Parent is OutputTypeCollection)
                {
                    (data.Parent as OutputTypeCollection).Update();
                }
                else if (data.Parent is PageDefinitionCollection)
                {
                    (data.Parent as PageDefinitionCollection).Update();
                }
                else if (data.Parent is BatchDefinitionCollection)
                {
                    (data.Parent as BatchDefinitionCollection).Update();
                }
                else if (data.Parent is DocumentDefinitionCollection)
                {
                    (data.Parent as DocumentDefinitionCollection).Update();
                }
                else if (data.Parent is FieldDescriptorCollection)
                {
                    (data.Parent as FieldDescriptorCollection).Update();
                }
            }
            // When the tree shows one of these collection or fields items, its entries are edited
            // in a list view (see OnCut), so the tree selection is kept and the new selection is
            // not applied. An empty tree selection gives null, which passes every check.
            IHierarchicalData selectedItem = DesignerHelper.ProjectTree.SelectedItems.FirstOrDefault();
            if (newSelection != null
                && !(selectedItem is BatchFieldsDefinition)
                && !(selectedItem is BatchDefinitionCollection)
                && !(selectedItem is DocumentFieldsDefinition)
                && !(selectedItem is DocumentDefinitionCollection)
                && !(selectedItem is OutputTypeCollection)
                && !(selectedItem is PageDefinitionCollection)
                && !(selectedItem is FieldDescriptorCollection)
                && !(selectedItem is ImageDefinitionCollection)
                && !(selectedItem is ProjectParametersCollection)
                && !(selectedItem is DataSourceTypeCollection))
            {
                // Collapses the tree first, then selects the new item both in the designer helper
                // and in this window.
                CollapseAll();
                DesignerHelper.SelectItem(newSelection);
                Select(newSelection, true);
            }
        }
        /// <summary>
        /// Handles the delete command: removes a focused zone, or deletes the sorted node selection
        /// and then refreshes the tree and list.
        /// </summary>
        private void Delete()
        {
            // Read once here and passed on as handleManaged, so managed batches are kept in step
            // with the managed service.
            var isManaged = ManagedProjectServiceFacade.ManagedProject != null;
            // Keyboard focus on a zone element means the zone is deleted, not the node selection;
            // the removal is recorded as an undoable change and the method returns.
            if ((Keyboard.FocusedElement as FrameworkElement)?.DataContext is Zone)
            {
                var currentZone = GetCurrentZone();
                if (currentZone != null)
                {
                    UndoManager.Add(new RemoveHierarchicalChange(currentZone));
                    // A selected temporary zone in the image view is cleared so the view no longer
                    // holds it as its current zone.
                    if (ImageView.CurrentZone != null
                        && ImageView.CurrentZone.IsSelected
                        && ImageView.CurrentZone.IsTemporary)
                    {
                        ImageView.CurrentZone.IsSelected = false;
                        ImageView.CurrentZone = null;
                    }
                    return;
                }
            }
            List<Node> sortedNodes = NodeSelection.GetSortedNodes();
            if (!sortedNodes.Any())
            {
                return;
            }
            // Stops a second delete from starting while this one runs. The flag covers only the
            // synchronous part of the call, so it is already reset while a background delete task
            // is still running.
            if (isDeleting)
            {
                return;
            }
            // A pending cut must not keep nodes that are about to be deleted. Example: clipboard
            // {A, B, C} and deleting {B} gives newClipboard {A, C}; _clipboard is briefly set to
            // {B} so ClearClipboard works only on B, then {A, C} is stored back.
            if (!isCopy && _clipboard != null && _clipboard.Any())
            {
                var newClipboard = new List<Node>();
                foreach (var node in _clipboard)
                {
                    if (!sortedNodes.Contains(node))
                    {
                        newClipboard.Add(node);
                    }
                }
                // ClearClipboard resets IsMoving and VariablesOnDisk on the entries being dropped
                // before the survivors are kept.
                _clipboard = _clipboard.Except(newClipboard).ToArray();
                ClearClipboard();
                _clipboard = newClipboard.ToArray();
            }
            isDeleting = true;
            Delete(false, false, isManaged, sortedNodes);
            isDeleting = false;
            Tree.Update();
            List.Update(false);
        }

        /// <summary>
        /// Returns the next sibling of the first node, in list order, whose next sibling is not
        /// itself in the list. Example: siblings A, B, C, D with list [B, C]: B's next sibling is
        /// C, which is in the list, so C's next sibling D is returned.
        /// </summary>
        private Node GetNextSibling(List<Node> nodes)
        {
            foreach (var node in nodes)
            {
                var next = node.GetNextSibling();
                if (!nodes.Contains(next))
                {
                    return next;
                }
            }
            return null;
        }
        /// <summary>
        /// Mirror of GetNextSibling for previous siblings. With siblings A, B, C, D and list [B,
        /// C], it returns A.
        /// </summary>
        private Node GetPrevSibling(List<Node> nodes)
        {
            foreach (var node in nodes)
            {
                var prev = node.GetPrevSibling();
                if (!nodes.Contains(prev))
                {
                    return prev;
                }
            }
            return null;
        }
        /// <summary>
        /// Deletes nodes in two steps: it first sorts each node into either a removal from its
        /// batch (blocks and images) or an entry in selection, then handles one of the two groups.
        /// isQuiet skips the confirmation, isHard deletes at once instead of through Processing,
        /// and handleManaged keeps the managed service in step.
        /// </summary>
        private void Delete(bool isQuiet, bool isHard, bool handleManaged, IEnumerable<Node> toDelete)
        {
            Node next;
            var selection = new List<Node>();
            var toRemoveFromBatch = new List<Node>();
            Node frontImageNode = null;
            Node frontImageBlock = null;
            var nodes = toDelete.ToList();
            foreach (var node in nodes)
            {
                var target = node;
                // While the image view is shown, a selected image stands for its parent, so the
                // block holding the page is what gets checked.
                if (ImageView.IsVisible && node.Type == ItemType.Image)
                {
                    target = node.RealParent;
                }
                var undone = false;
                // A block is removed from its batch only when none of its children is already
                // marked deleted; then all its children are logged one by one and queued. A block
                // with any deleted child goes on to selection instead.
                if (target.Type == ItemType.Block)
                {
                    undone = target.Children.All(c => !c.IsDeleted);
                    if (undone)
                    {
                        foreach (var child in target.Children)
                        {
                            Reporting.LogData(new NodeDeleteData(child));
                        }
                        toRemoveFromBatch.AddRange(target.Children);
                    }
                }
                else if (target.Type == ItemType.Image && !target.IsDeleted)
                {
                    undone = true;
                    toRemoveFromBatch.Add(target);
                    Reporting.LogData(new NodeDeleteData(target));
                }
                // Front images are held back for one step. If the next target's parent is that
                // front image's block, the block is selected in place of both: with front image F
                // of block K followed by X under K, selection gets K, and neither F nor X is
                // added.
                if (!undone)
                {
                    if (frontImageNode != null && target.RealParent == frontImageBlock)
                    {
                        selection.Add(frontImageBlock);
                        frontImageNode = null;
                    }
                    else
                    {
                        if (frontImageNode != null)
                        {
                            selection.Add(frontImageNode);
                            frontImageNode = null;
                        }
                        if (target.Type == ItemType.Image && target.IsFront)
                        {
                            frontImageNode = target;
                            frontImageBlock = target.RealParent;
                        }
                        else
                        {
                            selection.Add(target);
                        }
                    }
                }
            }
            // A front image still held after the last node has no later sibling to merge with, so
            // it is selected on its own.
            if (frontImageNode != null)
            {
                selection.Add(frontImageNode);
            }
            // Removal from the batch wins over everything else: the removal is recorded with the
            // undo manager, fields under the first node's parent are evaluated again (unless that
            // parent is the project), the image is announced, and the method returns. Nodes in
            // selection are not deleted on this path, and no confirmation is asked.
            if (toRemoveFromBatch.Any())
            {
                UndoManager.AddDelete(toRemoveFromBatch);
                var realParent = nodes.First().RealParent;
                if (realParent.Type != ItemType.Project)
                {
                    EvaluateFields(realParent);
                }

                GlobalContext.SendEvent("selectImage", nodes.First());
                return;
            }
            if (!selection.Any())
            {
                return;
            }

            // next is where focus goes afterwards: the first sibling outside the selection, then
            // the previous sibling, then the parent. It is passed only to the background delete.
            var first = selection.First();
            var count = selection.Count;
            if (count > 1)
            {
                next = GetNextSibling(selection) ?? GetPrevSibling(selection) ?? first.RealParent;
            }
            else
            {
                next = first.GetNextSibling() ?? first.GetPrevSibling() ?? first.RealParent;
            }
            // Shows a confirmation unless quiet. A single node's name has its line breaks stripped
            // and is cut to 255 characters. Any answer other than Yes cancels the delete.
            if (!isQuiet)
            {
                string title, msg;
                if (count > 1)
                {
                    title = Babl.GetString("MultipleDeleteTitle");
                    msg = string.Format(Babl.GetString("MultipleDelete"), count);
                }
                else
                {
                    title = Babl.GetString("ConfirmDeleteTitle");
                    var name = first.Name.Replace(Environment.NewLine, "");
                    if (name.Length > 255)
                    {
                        name = name.Substring(0, 255);
                    }
                    msg = string.Format(Babl.GetString("DeleteFormatString"), name);
                }
                var result = CMessageBox.Show(
                        this,
                        msg,
                        title,
                        eMessageBoxButton.YesNo,
                        eMessageBoxImage.Question,
                        eMessageBoxResult.Yes
                );
                if (result != eMessageBoxResult.Yes)
                {
                    return;
                }
            }
            // A hard delete of several nodes syncs each with the managed service and removes them
            // from the list root's children, with no undo change recorded. A single node becomes a
            // HardDeleteChange, which is added to the undo manager and then applied by Redo.
            if (isHard)
            {
                if (count > 1)
                {
                    if (handleManaged)
                    {
                        foreach (var node in selection)
                        {
                            ManagedProjectServiceFacade.BatchDeleteSync(node);
                        }
                    }
                    List.Root.Node.DeleteChildren(selection);
                }
                else
                {
                    HardDeleteChange change;
                    if (handleManaged)
                    {
                        change = new HardDeleteChange(first, delete_ManagedDeleting);
                        change.Restored += delete_ManagedRestored;
                    }
                    else
                    {
                        change = new HardDeleteChange(first);
                    }
                    UndoManager.Add(change);
                    change.Redo();
                }
                FinalizeDelete();
            }
            else
            {
                // A normal delete runs in the background: a progress window (which can be canceled
                // through OnCancel) is shown, the item helper is locked until FinalizeDelete
                // unlocks it, and Processing receives the operation, the selection and the node to
                // focus next.
                IdrsProgressWindow.Show(Babl.GetString("DeletingDot"), Babl.GetString("Preparing"), OnCancel, this, 100, true, false);
                Next.ItemHelper.Locked = true;
                var deleteTask = new Task(
                    () => Processing(
                        new ExecutionContext(
                            handleManaged ? ScanOperation.DeleteManaged : ScanOperation.Delete
                            , selection
                            , next
                        )
                    )
                );
                // The continuation runs whether Processing finishes, fails or is canceled. It
                // evaluates fields again and announces the first selected node as the image to
                // select.
                deleteTask.ContinueWith((Task p) =>
                {
                    var realParent = nodes.First().RealParent;
                    if (realParent.Type != ItemType.Project)
                    {
                        EvaluateFields(nodes.First().RealParent);
                    }

                    GlobalContext.SendEvent("selectImage", selection.First());
                });
                deleteTask.Start();
            }
        }
        /// <summary>
        /// Resets the state a delete changes: field validation and input are turned back on, the
        /// designer button is enabled, processThread is dropped, the progress window is closed and
        /// the item helper is unlocked. Views are then refreshed, search results and history are
        /// cleared, and a context's Output, when present, is shown.
        /// </summary>
        private void FinalizeDelete(ExecutionContext context = null)
        {
            Field.IsIgnoringValidation = false;
            FieldsetUI.IsInputDisabled = false;
            btnDesigner.IsEnabled = true;
            processThread = null;
            IdrsProgressWindow.Close();
            Next.ItemHelper.Locked = false;
            UpdateViews();
            SearchControl.ClearResults();
            ClearHistory();
            if (context?.Output != null)
            {
                Show(context.Output, true, true, true, true);
            }
        }
        /// <summary>
        /// Called by a managed HardDeleteChange before it deletes; only batch nodes are synced, so
        /// an item that is not a Node, or a node of another type, is ignored.
        /// </summary>
        void delete_ManagedDeleting(object sender, ContainerEventArgs e)
        {
            Node test = e.Item as Node;
            if ((test != null) && test.Type == ItemType.Batch)
            {
                ManagedProjectServiceFacade.BatchDeleteSync(test);
            }
        }

        /// <summary>
        /// Called when a managed HardDeleteChange is undone; a restored batch is sent back to the
        /// managed service.
        /// </summary>
        void delete_ManagedRestored(object sender, ContainerEventArgs e)
        {
            Node test = e.Item as Node;
            if (test.Type == ItemType.Batch)
            {
                ManagedProjectServiceFacade.UpdateManagedProjectBatch(test);
            }
        }
        /// <summary>
        /// Evaluates fields again for a node's children, then renames the node and each ancestor up
        /// to the project from their naming expressions. A node with no children is set as the
        /// current node, but its fields are not evaluated.
        /// </summary>
        private static void EvaluateFields(Node node)
        {
            if ((node == null) || (node.Children == null))
            {
                return;
            }
            if (node.ChildCount == 0)
            {
                GlobalContext.Instance.SetNode(node);
            }
            // Each child is made the current node of the global context before its fields are
            // evaluated, so the variables left afterwards are those of the last child.
            foreach (var next in node.Children)
            {
                GlobalContext.Instance.SetNode(next);
                GlobalContext.Instance.EvaluateFields(true);
            }
            // Walks up toward the project and stops early at the first item without fields.
            // Example: document, then batch, then project renames the document, then the batch,
            // then stops.
            while (node.Type != ItemType.Project)
            {
                ItemWithFields i = node.Item as ItemWithFields;
                if (i == null)
                {
                    return;
                }
                // Names that were renamed by hand are kept. Otherwise the name from the naming
                // expression is applied first, and then the parent supplies a unique name so
                // siblings do not clash.
                if (!node.IsRenamed)
                {
                    var name = i.IndexingType.Naming.Evaluate(GlobalContext.Instance.Variables, false) as string;
                    if (!string.IsNullOrEmpty(name))
                    {
                        node.Rename(name);
                    }
                    name = node.RealParent.GetUniqueName(node);
                    if (!string.IsNullOrEmpty(name))
                    {
                        node.Rename(name);
                    }
                }
                node = node.RealParent;
            }
        }
        /// <summary>
        /// Drops the cut clipboard and undoes the marks that cutting put on each node; null entries
        /// are skipped.
        /// </summary>
        private void ClearClipboard()
        {
            if (_clipboard == null)
            {
                return;
            }
            foreach (var node in _clipboard)
            {
                if (node == null)
                {
                    continue;
                }
                node.IsMoving = false;
                var i = node.Item as ItemWithFields;
                if (i != null)
                {
                    i.VariablesOnDisk = string.Empty;
                }
            }
            _clipboard = null;
        }
        private void OnCancelCut(object sender, ExecutedRoutedEventArgs e)
        {
            ClearClipboard();
        }

        /// <summary>
        /// Cuts the items selected in a designer list view one at a time, each appended by
        /// CutWithoutClear after the list has been cleared once. disableUsingTree is set around the
        /// loop, and the clipped item is then pointed back at the first selected tree item.
        /// </summary>
        private void Cut(object sender, System.Windows.Controls.ListView list)
        {
            if ((list == null) || (list.SelectedItems.Count < 1))
            {
                return;
            }
            var toClip = list.SelectedItems.OfType<IHierarchicalData>().ToList();
            disableUsingTree = true;
            ClearClipboard();
            SimpleClipBoard.Instance.ClearClippedList();
            foreach (var item in toClip)
            {
                SimpleClipBoard.Instance.ClippedItem = item;
                SimpleClipBoard.Instance.CutWithoutClear(sender, null);
            }
            disableUsingTree = false;
            SimpleClipBoard.Instance.ClippedItem = DesignerHelper.ProjectTree.SelectedItems.First();
        }

        /// <summary>
        /// Leaves CanExecute false (its default) when the window is not ready, cutting is not
        /// allowed, or IRISmart shows the app info menu. The image viewer can cut when it has an
        /// image. Navigation mode uses the copy check, and designer collections need a non-empty
        /// selection in their list view.
        /// </summary>
        private void CanCut(object sender, CanExecuteRoutedEventArgs e)
        {
            if (!IsReady() || !CutPermission)
            {
                return;
            }
            if (SystemVariables.IRISmart() && mnAppInfo.IsVisible)
            {
                return;
            }
            if (Equals(e.Source, ImageViewer))
            {
                e.CanExecute = ImageViewer.HasImage;
            }
            else if (IsInNavigationMode)
            {
                CanCopy(sender, e);
            }
            else if (DesignerHelper.ProjectTree.SelectedItems.Any())
            {
                var item = DesignerHelper.ProjectTree.SelectedItems.First();
                if (item is ImageDefinitionCollection && SampleListControl.CurrentListView != null)
                {
                    e.CanExecute = SampleListControl.CurrentListView.SelectedItems.Count > 0;
                }
                else if (item is BatchFieldsDefinition)
                {
                    e.CanExecute = FieldDescriptorCollectionControl.CurrentListView != null
                                && FieldDescriptorCollectionControl.CurrentListView.SelectedItems.Count > 0;
                }
                else if (item is BatchDefinitionCollection && BatchDefinitionsProperties.CurrentListView != null
                        && BatchDefinitionsProperties.CurrentListView.SelectedItems.Count > 0)
                {
                    // A selection holding a default batch definition can never be cut; returning
                    // early leaves CanExecute false.
                    foreach (BatchDefinition b in BatchDefinitionsProperties.CurrentListView.SelectedItems)
                    {
                        if (b.IsDefault)
                        {
                            return;
                        }
                    }
                    e.CanExecute = BatchDefinitionsProperties.CurrentListView.SelectedItems.Count > 0;
                }
                else if (item is DocumentFieldsDefinition)
                {
                    e.CanExecute = FieldDescriptorCollectionControl.CurrentListView != null
                            && FieldDescriptorCollectionControl.CurrentListView.SelectedItems.Count > 0;
                }
                else if (item is DocumentDefinitionCollection && DocumentDefinitionsProperties.CurrentListView != null
                        && DocumentDefinitionsProperties.CurrentListView.SelectedItems.Count > 0)
                {
                    // Same rule as for batches: a default document definition in the selection
                    // blocks the cut.
                    foreach (DocumentDefinition d in DocumentDefinitionsProperties.CurrentListView.SelectedItems)
                    {
                        if (d.IsDefault)
                        {
                            return;
                        }
                    }
                    e.CanExecute = DocumentDefinitionsProperties.CurrentListView.SelectedItems.Count > 0;
                }
                else if (item is PageDefinitionCollection
                        && PagesProperties.CurrentListView != null
                        && PagesProperties.CurrentListView.SelectedItems.Count > 0)
                {
                    e.CanExecute = PagesProperties.CurrentListView.SelectedItems.Count > 0;
                }
                else if (item is OutputTypeCollection && OutputTypesControl.CurrentListView != null)
                {
                    e.CanExecute = OutputTypesControl.CurrentListView.SelectedItems.Count > 0;
                }
                else if (item is FieldDescriptorCollection && FieldDescriptorCollectionControl.CurrentListView != null)
                {
                    e.CanExecute = FieldDescriptorCollectionControl.CurrentListView.SelectedItems.Count > 0;
                }
                else
                {
                    SimpleClipBoard.Instance.CanCopy(sender, e);
                }
            }
            else
            {
                SimpleClipBoard.Instance.CanCut(sender, e);
            }
        }

        /// <summary>
        /// In design mode the cut goes to the list view that shows the selected collection, or to
        /// SimpleClipBoard for anything else. Otherwise a new cut replaces the old one: the
        /// previous clipboard is cleared and the selected nodes are marked as moving.
        /// </summary>
        private void OnCut(object sender, ExecutedRoutedEventArgs e)
        {
            if (IsInDesignMode)
            {
                if (DesignerHelper.ProjectTree.SelectedItems.Any())
                {
                    var item = DesignerHelper.ProjectTree.SelectedItems.First();
                    if (item is ImageDefinitionCollection)
                    {
                        Cut(sender, SampleListControl.CurrentListView);
                    }
                    else if (item is PageDefinitionCollection)
                    {
                        Cut(sender, PagesProperties.CurrentListView);
                    }
                    else if (item is BatchFieldsDefinition)
                    {
                        Cut(sender, FieldDescriptorCollectionControl.CurrentListView);
                    }
                    else if (item is BatchDefinitionCollection)
                    {
                        Cut(sender, BatchDefinitionsProperties.CurrentListView);
                    }
                    else if (item is DocumentFieldsDefinition)
                    {
                        Cut(sender, FieldDescriptorCollectionControl.CurrentListView);
                    }
                    else if (item is DocumentDefinitionCollection)
                    {
                        Cut(sender, DocumentDefinitionsProperties.CurrentListView);
                    }
                    else if (item is FieldDescriptorCollection)
                    {
                        Cut(sender, FieldDescriptorCollectionControl.CurrentListView);
                    }
                    else if (item is OutputTypeCollection)
                    {
                        Cut(sender, OutputTypesControl.CurrentListView);
                    }
                    else
                    {
                        SimpleClipBoard.Instance.Cut(sender, e);
                    }
                }
                else
                {
                    SimpleClipBoard.Instance.Cut(sender, e);
                }
                return;
            }

            ClearClipboard();
            isCopy = false;
            var sortedNodes = NodeSelection.GetSortedNodes();
            if ((sortedNodes != null) && sortedNodes.Any())
            {
                var nodesToMove = new List<Node>();
                foreach (var n in sortedNodes)
                {
                    // An image is cut as its parent, so the whole parent moves. Example: selecting
                    // two pages and a batch gives their two parents and the batch.
                    nodesToMove.Add(n.Type == ItemType.Image ? n.RealParent : n);
                }
                _clipboard = nodesToMove.ToArray();
                foreach (var node in _clipboard)
                {
                    // The property change is recorded before IsMoving is set, so the undo entry is
                    // taken before the value changes.
                    UndoManager.AddProperty(node, "IsMoving");
                    node.IsMoving = true;
                }
            }
            return;
        }
        /// <summary>
        /// Copies the items selected in a designer list view one at a time, as Cut does, but
        /// through Copy with its last argument false. Every selected item is cast to
        /// IHierarchicalData instead of being filtered by type.
        /// </summary>
        private void Copy(object sender, System.Windows.Controls.ListView list)
        {
            if ((list == null) || (list.SelectedItems.Count < 1))
            {
                return;
            }
            disableUsingTree = true;
            ClearClipboard();
            SimpleClipBoard.Instance.ClearClippedList();
            foreach (IHierarchicalData item in list.SelectedItems)
            {
                SimpleClipBoard.Instance.ClippedItem = item;
                SimpleClipBoard.Instance.Copy(sender, null, false);
            }
            disableUsingTree = false;
            SimpleClipBoard.Instance.ClippedItem = DesignerHelper.ProjectTree.SelectedItems.First();
        }
        #endregion
    }
}
