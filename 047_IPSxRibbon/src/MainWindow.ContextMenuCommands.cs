/*
 * Runs the main window's context-menu and edit commands: copy and paste, rotation, undelete, zone
 * creation, checking images by color type, attach checks and blank-page insertion. In navigation
 * mode, copy fills the private _clipboard array with cloned tree nodes and sets isCopy. Paste then
 * reads that array, picks a parent that can hold the first clipped node, records an undo step and
 * adds each node after an anchor node. In design mode both commands hand off to SimpleClipBoard,
 * which also receives temporary copies of image files made by CopyImage. The Can* handlers only
 * set CanExecute; an early return leaves it at the WPF default of false.
 */
using Microsoft.Win32;
using System.Windows.Controls.Ribbon;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

using IPSx.Api;
using IPSxCore;
using IPSxDesigner;
using IPSxManager;
using DraneTia;
using CyvaTixApi;

using RenvaVel;

using NLog;

using WPFLocalizeExtension.Engine;

namespace IPSxRibbon
{
    public partial class MainWindow : RibbonWindow, IProgressListener, IApplication, IEventListener, System.ComponentModel.INotifyPropertyChanged, IHierarchicalDataClipBoardHost, IException
    {
        #region Contextual Menu - Edition
        /// <summary>
        /// Chooses one of three paths. In navigation mode it clones the sorted node selection into
        /// _clipboard. When the command comes from the image viewer in the designer, it copies the
        /// current zone or image. Otherwise the type of the first selected project-tree item picks
        /// the list view whose selected rows are copied.
        /// </summary>
        private void OnCopy(object sender, ExecutedRoutedEventArgs e)
        {
            // The system clipboard is emptied before any branch runs, so earlier content is gone
            // even when nothing new is copied, for example when the node selection is null.
            Clipboard.Clear();

            if (IsInNavigationMode)
            {
                // A zone on the displayed image takes priority over the tree selection; copying it
                // returns at once and leaves _clipboard unchanged.
                if (ImageViewer.CurrentZone != null)
                {
                    ImageViewer.CurrentZone.CopyToClipBoard();
                    return;
                }

                var nodes = NodeSelection.GetSortedNodes();
                if (nodes == null)
                {
                    return;
                }

                ClearClipboard();
                SimpleClipBoard.Instance.ClearClippedList();
                // The array starts with one null slot per selected node and is replaced only when
                // at least one node is kept. If every node is skipped, the first entry stays null,
                // and CanPaste then reports that paste is unavailable.
                _clipboard = new Node[nodes.Count()];

                // OnCancelCopy is the cancel callback; the normal path closes the window after the
                // loop.
                IdrsProgressWindow.Show(Babl.GetString("Copy"), Babl.GetString("Copying"), OnCancelCopy, this, 100, true);

                List<Node> list = new List<Node>();
                foreach (var node in nodes)
                {
                    // Null nodes and nodes whose item has an error are left out of the copy.
                    if (node == null || node.Item.HasError)
                    {
                        continue;
                    }
                    // IsMoving false and isCopy true tell OnPaste to clone the nodes again rather
                    // than move them.
                    node.IsMoving = false;
                    isCopy = true;

                    switch (node.Type)
                    {
                        case ItemType.Image:
                            {
                                // For an image, only its file goes to SimpleClipBoard; the tree
                                // clipboard receives a clone of the image's real parent. If two
                                // images of the same page are selected, that page is added twice.
                                if (CopyImage(sender, e, node.Item as Image, false))
                                {
                                    var parent = node.RealParent;
                                    list.Add(parent.Clone() as Node);
                                }

                                break;
                            }

                        default:
                            {
                                bool doAdd = true;

                                // For a page, the image shown in the image view is copied when
                                // that view is visible; otherwise the page's best image is copied.
                                // If the file is missing, CopyImage returns false and the page is
                                // dropped. A visible view with no image leaves doAdd true.
                                if (node.Type == ItemType.Page)
                                {
                                    var page = node.Item as Page;
                                    if (page != null)
                                    {
                                        if (ImageView.IsVisible)
                                        {
                                            if (ImageView.Image != null)
                                            {
                                                doAdd = CopyImage(sender, e, ImageView.Image, clear: false);
                                            }
                                        }
                                        else
                                        {
                                            doAdd = CopyImage(sender, e, page.GetBestImage(), clear: false);
                                        }
                                    }
                                }
                                if (doAdd)
                                {
                                    list.Add(node.Clone() as Node);
                                }

                                break;
                            }
                    }
                }

                if (list.Any())
                {
                    _clipboard = list.ToArray();
                }

                IdrsProgressWindow.Close();
            }
            else if (e.Source == ImageViewer)
            {
                // With no project-tree selection the command does nothing, even though the source
                // is the image viewer.
                if (!DesignerHelper.ProjectTree.SelectedItems.Any())
                {
                    return;
                }

                if (ImageViewer.CurrentZone != null)
                {
                    ImageViewer.CurrentZone.CopyToClipBoard();
                    SimpleClipBoard.Instance.Copy(sender, e, clear: true);
                }
                else
                {
                    // disableUsingTree is raised only around the image copy and lowered again
                    // right after.
                    disableUsingTree = true;
                    var image = DesignerHelper.ProjectTree.SelectedItems.First().GetCurrentImage();
                    if ( image != null)
                    {
                        CopyImage(sender, e, image);
                    }
                    disableUsingTree = false;
                }
            }
            else if (DesignerHelper.ProjectTree.SelectedItems.Count() > 0)
            {
                IHierarchicalData type = DesignerHelper.ProjectTree.SelectedItems.First();

                // For an image collection with selected rows, each image file is appended to
                // SimpleClipBoard with clear false. The clipped item is then set to the collection
                // itself, replacing the item that the last CopyImage call left there.
                if (type is ImageDefinitionCollection && SampleListControl.CurrentListView != null && SampleListControl.CurrentListView.SelectedItems.Count > 0)
                {
                    disableUsingTree = true;
                    ClearClipboard();
                    SimpleClipBoard.Instance.ClearClippedList();

                    foreach (var child in SampleListControl.CurrentListView.SelectedItems)
                    {
                        ImageDefinition imageDefinition = child as ImageDefinition;
                        if (imageDefinition != null)
                        {
                            CopyImage(sender, e, imageDefinition.Image, clear: false);
                        }
                    }

                    disableUsingTree = false;

                    SimpleClipBoard.Instance.ClippedItem = DesignerHelper.ProjectTree.SelectedItems.First();
                }
                else if (type is PageDefinitionCollection)
                {
                    // The remaining collection types each pass their own list view to Copy; the
                    // three field-related types share FieldDescriptorCollectionControl.
                    Copy(sender, PagesProperties.CurrentListView);
                }
                else if (type is BatchFieldsDefinition)
                {
                    Copy(sender, FieldDescriptorCollectionControl.CurrentListView);
                }
                else if (type is BatchDefinitionCollection)
                {
                    Copy(sender, BatchDefinitionsProperties.CurrentListView);
                }
                else if (type is DocumentFieldsDefinition)
                {
                    Copy(sender, FieldDescriptorCollectionControl.CurrentListView);
                }
                else if (type is DocumentDefinitionCollection)
                {
                    Copy(sender, DocumentDefinitionsProperties.CurrentListView);
                }
                else if (type is FieldDescriptorCollection)
                {
                    Copy(sender, FieldDescriptorCollectionControl.CurrentListView);
                }
                else if (type is OutputTypeCollection)
                {
                    Copy(sender, OutputTypesControl.CurrentListView);
                }
                else if (type is DataSourceTypeCollection)
                {
                    Copy(sender, DataSourceTypesProperties.CurrentListView);
                }
                else if (type is ProjectParametersCollection)
                {
                    Copy(sender, ProjectParametersControl.CurrentListView);
                }
                else
                {
                    // Any other tree item type falls back to SimpleClipBoard's own copy.
                    SimpleClipBoard.Instance.Copy(sender, e, clear: true);
                }
            }
            else
            {
                SimpleClipBoard.Instance.Copy(sender, e, clear: true);
            }
        }

        /// <summary>
        /// Dropping the array and resetting isCopy makes CanPaste report false until the next copy.
        /// </summary>
        private void OnCancelCopy()
        {
            _clipboard = null;
            isCopy = false;
            IdrsProgressWindow.Close();
        }

        /// <summary>
        /// Only the progress window is closed; _clipboard and any nodes already pasted are left as
        /// they are.
        /// </summary>
        private void OnCancelPaste()
        {
            IdrsProgressWindow.Close();
        }

        /// <summary>
        /// Returns false when no file exists at the image's PathOnDisk. Otherwise it copies the
        /// file into the temp folder under its own file name, wraps the copy in an ImageDefinition,
        /// makes that the clipped item and calls SimpleClipBoard.Copy. Two images with the same
        /// file name map to the same temp path, so the second overwrites the first.
        /// </summary>
        private bool CopyImage(object sender, ExecutedRoutedEventArgs e, Image image, bool clear = true)
        {
            var selectedImage = image;
            string pathOnDisk = selectedImage.PathOnDisk;
            if (!File.Exists(pathOnDisk))
            {
                return false;
            }
            string file = Path.GetFileName(pathOnDisk);
            FileIO.CopyFile(pathOnDisk, Path.Combine(FileIO.GetTempPath(), file), CopyFlags.ResetErrorStatus, null, 5);
            ImageDefinition item = new ImageDefinition(Path.Combine(FileIO.GetTempPath(), file), null);
            SimpleClipBoard.Instance.ClippedItem = item;
            SimpleClipBoard.Instance.Copy(sender, e, clear: clear);

            return true;
        }

        /// <summary>
        /// In navigation mode only the first clipped node is compared with ItemPath.Node. Equal
        /// types are allowed, and so are the listed child-into-parent pairs. For example, a clipped
        /// Page on a Document gives true, while a Page on a Batch gives false.
        /// </summary>
        private void CanPaste(object sender, CanExecuteRoutedEventArgs e)
        {
            if (!IsReady() || !PastePermission)
            {
                return;
            }

            // While the application info panel is visible in this mode, paste stays disabled.
            if (SystemVariables.IRISmart() && mnAppInfo.IsVisible)
            {
                return;
            }

            if (IsInDesignMode)
            {
                SimpleClipBoard.Instance.CanPaste(sender, e);
            }
            else
            {
                if (_clipboard == null || !_clipboard.Any() || !IsReady())
                {
                    e.CanExecute = false;
                    return;
                }
                Node node = ItemPath.Node;
                Node item = _clipboard.First();

                if (node == null || item == null)
                {
                    e.CanExecute = false;
                }
                else if (item.Type == node.Type)
                {
                    e.CanExecute = true;
                }
                else if (item.Type == ItemType.Batch && node.Type == ItemType.DocumentDefinition)
                {
                    e.CanExecute = true;
                }
                else if (item.Type == ItemType.Document && node.Type == ItemType.Batch)
                {
                    e.CanExecute = true;
                }
                else if (item.Type == ItemType.Page && node.Type == ItemType.Document)
                {
                    e.CanExecute = true;
                }
                else if (item.Type == ItemType.Image && node.Type == ItemType.Page)
                {
                    e.CanExecute = true;
                }
                else if (item.Type == ItemType.Image && node.Type == ItemType.Document)
                {
                    e.CanExecute = true;
                }
                else
                {
                    e.CanExecute = false;
                }
            }
        }

        /// <summary>
        /// Outside design mode, OnPaste finds a parent for the clipped nodes, adds them one after
        /// another and re-evaluates fields. For a move it also clears _clipboard. Every return path
        /// closes the progress window it opens first.
        /// </summary>
        private void OnPaste(object sender, ExecutedRoutedEventArgs e)
        {
            if (IsInDesignMode)
            {
                SimpleClipBoard.Instance.Paste(sender, e);
            }
            else
            {
                IdrsProgressWindow.Show(Babl.GetString("Paste"), Babl.GetString("Pasting"), OnCancelPaste, this, 100, true);

                var selectedNode = SelectedItem;
                Node parent;
                // This relies on CanPaste having confirmed that _clipboard holds a non-null first
                // node.
                var clip = _clipboard[0];

                // Moving a node onto itself does nothing beyond resetting the IsMoving flags.
                if (!isCopy && clip == selectedNode)
                {
                    foreach (var node in _clipboard)
                    {
                        node.IsMoving = false;
                    }
                    IdrsProgressWindow.Close();
                    return;
                }
                else
                {
                    // For a move, an image stands for its page on both sides, so the page is moved
                    // and the page is the target.
                    if (!isCopy)
                    {
                        if (clip.Type == ItemType.Image)
                        {
                            clip = clip.RealParent;
                        }
                        if (selectedNode != null && selectedNode.Type == ItemType.Image)
                        {
                            selectedNode = selectedNode.RealParent;
                        }
                    }

                    // Parent choice: a selected node that can hold the clip becomes the parent;
                    // otherwise its real parent is used. With no resolved selection it falls back
                    // to SelectedItem, and then to root.
                    if (selectedNode == null)
                    {
                        parent = SelectedItem;
                    }
                    else if (selectedNode.CanContains(clip))
                    {
                        parent = selectedNode;
                    }
                    else
                    {
                        parent = selectedNode.RealParent;
                    }
                    if (parent == null)
                    {
                        parent = root;
                    }
                    // If the parent still cannot hold the clip and has the same type, the paste
                    // goes one level up with that node as the anchor. For example, a Document
                    // pasted while a Document is targeted lands in that document's parent.
                    // Otherwise the selected node is used if it can hold the first clipped node;
                    // if not, an error message is shown.
                    if (!parent.CanContains(clip))
                    {
                        if (clip.Type == parent.Type)
                        {
                            selectedNode = parent;
                            parent = parent.Parent;
                        }
                        else if (selectedNode == null || !selectedNode.CanContains(_clipboard[0]))
                        {
                            CMessageBox.Show(string.Format(Babl.GetString("ErrPaste"), clip.TypeName, clip.Name, Environment.NewLine, parent.TypeName, parent.Name), "", eMessageBoxButton.OK, eMessageBoxImage.Error, eMessageBoxResult.None);
                            IdrsProgressWindow.Close();
                            return;
                        }
                        else
                        {
                            parent = selectedNode;
                            selectedNode = null;
                        }
                    }
                    Node[] nodesToPaste;
                    // Copies are cloned again on every paste, so one copy can be pasted several
                    // times; a move uses the original nodes.
                    if (isCopy)
                    {
                        nodesToPaste = Node.Clone(_clipboard);
                        clip = nodesToPaste[0];
                    }
                    else
                    {
                        nodesToPaste = _clipboard;
                    }
                    // The source parent is read before any node is added, so for a move it is
                    // still the old parent whose fields need re-evaluating.
                    Node sourceParent = nodesToPaste.First().RealParent;
                    // The undo step is recorded before the tree is changed.
                    UndoManager.AddChange(nodesToPaste, null);
                    IdrsProgressWindow.Instance.Start(Babl.GetString("Pasting"), nodesToPaste.Length);
                    int pastedCount = 0;

                    foreach (Node node in nodesToPaste)
                    {
                        IdrsProgressWindow.Instance.Set(pastedCount++);
                        IdrsProgressWindow.Instance.SetMessage(node.Name);
                        var nodeToAdd = node;
                        if (!isCopy)
                        {
                            if (nodeToAdd.Type == ItemType.Image)
                            {
                                nodeToAdd = nodeToAdd.RealParent;
                            }
                            parent.AddAfter(nodeToAdd, selectedNode, isCopy);
                        }
                        else
                        {
                            if (node != parent)
                            {
                                parent.AddAfter(nodeToAdd, selectedNode, isCopy);
                            }
                            else if (selectedNode.Type == clip.Type)
                            {
                                parent.Insert(nodeToAdd, selectedNode.Index, isCopy);
                            }
                            else
                            {
                                parent.AddAfter(nodeToAdd, null, isCopy);
                            }
                        }
                        Project.Current.FinalizeCreation(nodeToAdd);
                        // Each added node becomes the anchor for the next one, which keeps the
                        // pasted nodes in their clipboard order.
                        selectedNode = nodeToAdd;

                        // Update status of managed batch.
                        if (null != ManagedProjectServiceFacade.LocalService
                            && nodeToAdd.Type == ItemType.Batch)
                        {
                            // A pasted batch must have a managed record, or an exception is
                            // thrown. A suspended batch is restarted with internals hidden; any
                            // other batch is set to Finish.
                            ManagedBatch managedBatch = ManagedProjectServiceFacade.GetManagedBatch(nodeToAdd.Item.Guid, false);
                            if (managedBatch == null)
                            {
                                throw new Exception(Babl.GetString("ManagedBatchNodeError"));
                            }
                            ActivityStatus newStatus = ActivityStatus.Finish;
                            string transitionComment = Babl.GetString("Finish");
                            bool bShowInternals = true;

                            if (managedBatch.CurrentActivityStatus == ActivityStatus.Suspend)
                            {
                                newStatus = ActivityStatus.Start;
                                bShowInternals = false;
                                transitionComment = Babl.GetString("ActivityRestarted");
                            }
                            ManagedProjectServiceFacade.LocalService.UpdateManagedBatch(managedBatch, newStatus,
                                ProjectManager.CurrentUser.Id, transitionComment, bShowInternals);
                        }
                    }
                    // Fields are re-evaluated on the target, and for a move on the source as well.
                    EvaluateFields(parent);
                    if (!isCopy)
                    {
                        EvaluateFields(sourceParent);
                    }
                    // When the tree has focus, the clipped nodes are only deselected; otherwise
                    // the list is refreshed, focused and its selection cleared.
                    if (_treeHasFocus)
                    {
                        foreach (Node node in _clipboard)
                        {
                            node.IsSelected = false;
                        }
                    }
                    else
                    {
                        List.Update(false);
                        List.Focus();
                        List.ClearSelection();
                    }
                    // Navigation goes to the first pasted node: the new clone for a copy, or the
                    // moved node or its page for a move.
                    Goto(clip, true);
                    if (!isCopy)
                    {
                        // A move empties the clipboard so the same nodes cannot be moved twice; a
                        // copy stays available.
                        ClearClipboard();
                    }
                    IdrsProgressWindow.Close();
                }
            }
        }
        #endregion // Contextual Menu - Edition

        #region Contextual Menu - Rotation
        /// <summary>
        /// With the image view visible, only the displayed image is rotated and the window is
        /// invalidated. Otherwise each selected node gets a RotateChange inside one low-priority
        /// ChangeCollection, so one undo reverses the whole rotation. The method returns before the
        /// invalidate in that case.
        /// </summary>
        private void Rotate(int angle)
        {
            if (ImageView.IsVisible)
            {
                ImageView.Rotate(angle);
            }
            else if (SelectedItems != null)
            {
                var rotations = new ChangeCollection(ChangePriority.Low);

                foreach (var node in SelectedItems)
                {
                    rotations.Add(new RotateChange(node, angle));
                }

                UndoManager.Add(rotations);
                return;
            }
            // to refresh the 'can' methods
            InvalidateVisual();
        }

        private void OnRotateLeft(object sender, ExecutedRoutedEventArgs e)
        {
            // A left quarter turn is passed as 270, so the angles given to Rotate are 90, 180 or
            // 270.
            Rotate(270);
        }

        private void OnRotateRight(object sender, ExecutedRoutedEventArgs e)
        {
            Rotate(90);
        }

        private void OnRotate180(object sender, ExecutedRoutedEventArgs e)
        {
            Rotate(180);
        }

        /// <summary>
        /// Automatic rotation works only in the image view; with the view hidden the command does
        /// nothing.
        /// </summary>
        private void OnRotateAuto(object sender, ExecutedRoutedEventArgs e)
        {
            if (ImageView.IsVisible)
            {
                ImageView.OnRotateAuto(sender, e);
            }
        }
        #endregion //Contextual Menu - Rotation

        #region Contextual Menu - Undelete
        /// <summary>
        /// Undeletes the selected nodes through UndoManager, logs the action, selects the first
        /// node's image and refreshes the tree and list. It then re-applies the deleted or attached
        /// page filter.
        /// </summary>
        private void OnUndelete(object sender, ExecutedRoutedEventArgs e)
        {
            if (IsInDesignMode)
            {
                return;
            }

            var nodes = SelectedItems.ToArray();
            UndoManager.AddUndelete(nodes);
            // Fields are evaluated at document level. An undeleted image has a page as its real
            // parent, so the code moves one more level up to the document.
            var parent = nodes.First().RealParent;
            if (parent.Type == ItemType.Page)
            {
                parent = parent.RealParent;
            }
            EvaluateFields(parent);
            Reporting.LogData(new NodeUndeleteData(nodes.First()));
            GlobalContext.SendEvent("selectImage", nodes.First());
            Tree.Update();
            List.Update(false);

            // FilteredCount is reset before the tree is recounted from its root.
            FilteredCount = 0;
            var countTree = GetFilteredPageCount(Tree.Root?.Node);
            // If a filter is active and no page matches it any more, a no-pages notice is shown.
            // Otherwise the first page matching the active filter is selected, and the Deleted
            // filter is checked before Added.
            if ((IsDeleteFilter || IsAttachedFilter) && countTree <= 0)
            {
                ShowNoFilterPages(true);
                return;
            }
            if (IsDeleteFilter && countTree > 0)
            {
                SelectFirstPageWithFilter(Tree.Root?.Node, PageFilter.Deleted);
                return;
            }
            if (IsAttachedFilter && countTree > 0)
            {
                SelectFirstPageWithFilter(Tree.Root?.Node, PageFilter.Added);
            }
        }

        #endregion // Contextual Menu - Undelete

        #region Contextual Menu - Zones

        /// <summary>
        /// Adding a zone needs a temporary zone, design permission and a selected page or image.
        /// </summary>
        private void CanAddZoneToCurrent(object sender, CanExecuteRoutedEventArgs e)
        {
            var node = SelectedItem;
            e.CanExecute = IsReady()
                            && Selection.Instance.CurrentTemporaryZone != null
                            && DesignPermission
                            && node != null
                            && (node.Type == ItemType.Page || node.Type == ItemType.Image);
        }

        /// <summary>
        /// Returns the project operations that have a zone collection and whose Guid appears in the
        /// image's operation list, in AllOperations order. The list is empty when none match.
        /// </summary>
        private static List<Settings> GetExtractSettings(Image image)
        {
            var settings = new List<Settings>();

            foreach (var operation in Project.Current.AllOperations)
            {
                if (operation.Zones != null && image.Operations.Contains(operation.Guid))
                {
                    settings.Add(operation);
                }
            }

            return settings;
        }

        /// <summary>
        /// Turns the current temporary zone into a permanent zone of an extract operation. If the
        /// image has no such operation, a new one is created under the project operations and
        /// attached to the image. Otherwise the operation selected in the tree is used, or the
        /// image's first one.
        /// </summary>
        private void OnAddZoneToCurrent(object sender, ExecutedRoutedEventArgs e)
        {
            var image = ImageViewer.Instance.Image;
            if (image == null || !ImageViewer.Instance.IsVisible) return;

            var zone = ImageView.CurrentZone;
            if (zone == null || !zone.IsTemporary) return;


            var imageExtractSettings = GetExtractSettings(image);
            ExtractSettings extractSettings;

            if (imageExtractSettings.Count == 0)
            {
                var settings = ExtractDataFactory.MyCreateSettings();

                settings.Parent = Project.Current.Operations;
                imageExtractSettings.Add(settings);
                image.AddOperation(settings.Guid);
                extractSettings = settings;
            }
            else
            {
                if (operationsTree.SelectedItem is ExtractSettings)
                {
                    extractSettings = operationsTree.SelectedItem as ExtractSettings;
                }
                else
                {
                    extractSettings = imageExtractSettings.First() as ExtractSettings;
                }
            }

            // If the first matching operation is not an ExtractSettings, the cast gives null and
            // nothing is added.
            if (extractSettings == null) return;

            var tempZonesCollection = zone.Parent as ZoneCollection;
            if (tempZonesCollection != null)
            {
                int j = 0;
                // After a reassignment the same index is checked again. If the zone left the
                // collection, the next zone now sits at j; if it stayed, its Parent now matches
                // and j advances.
                while (j < tempZonesCollection.Count)
                {
                    if (tempZonesCollection[j].IsTemporary && tempZonesCollection[j].Parent != extractSettings.Zones)
                    {
                        tempZonesCollection[j].Parent = extractSettings.Zones;
                    }
                    else
                    {
                        j++;
                    }
                }
            }

            if (zone.Parent == null)
            {
                zone.Parent = extractSettings.Zones;
            }

            // The zone is named within its parent collection before it loses its temporary state.
            // The operations tree and image view are then refreshed, the zone is selected, and the
            // temporary-zone selection is cleared.
            zone.GenerateName("Zone", zone.Parent);
            zone.IsTemporary = false;
            operationsTree.SetImage(image, true);
            operationsTree.ForceUpdate();
            ImageView.Zones = extractSettings.Zones;
            operationsTree.SelectItem(zone, false);
            Project.Current.Refactor();

            Selection.Instance.CurrentTemporaryZone = null;
        }
        /// <summary>
        /// Unlike adding a zone, the wizard accepts a zone that is not temporary and creates no
        /// operation. It passes null settings when the image has no extract operations.
        /// </summary>
        private void zoneWizard_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var image = ImageViewer.Instance.Image;
            if (image == null || !ImageViewer.Instance.IsVisible) return;

            var zone = ImageView.CurrentZone;
            if (zone == null) return;

            ExtractSettings extractSettings = null;

            var imageExtractSettings = GetExtractSettings(image);
            if (imageExtractSettings.Count != 0)
            {
                if (operationsTree.SelectedItem is ExtractSettings)
                {
                    extractSettings = operationsTree.SelectedItem as ExtractSettings;
                }
                else
                {
                    extractSettings = imageExtractSettings.First() as ExtractSettings;
                }
            }

            new WizardControl(zone, extractSettings).ShowDialog(800, 660);
        }

        /// <summary>
        /// Permission is checked through SecurityManager's "Design" permission instead of the
        /// DesignPermission used by CanAddZoneToCurrent.
        /// </summary>
        private void zoneWizard_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = SecurityManager.HasPermissions("Design");
        }
        #endregion // Contextual Menu - Zones

        /// <summary>
        /// Navigates again to the node shown in the image view, lifting an image to its page, so
        /// check changes appear in the view. It does nothing when the view is hidden or empty.
        /// </summary>
        private void ReloadImageView()
        {
            if (!ImageView.IsVisible)
            {
                return;
            }
            Node node = ImageView.Node;
            if (node == null)
            {
                return;
            }
            if (node.Type == ItemType.Image)
            {
                node = node.RealParent;
            }
            Goto(node, false);
        }

        #region Contextual Menu - Check

        private void CanCheck(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = NodeSelection.Nodes.Count > 0;
        }

        // return true if there is at least one child of this type
        private bool CanCheck(ImageType type)
        {
            foreach (var node in NodeSelection.Nodes)
            {
                if (node.Children != null)
                {
                    foreach (Node item in node.Children)
                    {
                        if (item.ImageType == type)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public void CanCheckColor(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanCheck(ImageType.Color);
        }

        public void CanCheckGrayscale(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanCheck(ImageType.Grayscale);
        }

        public void CanCheckBlackAndWhite(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanCheck(ImageType.Bitonal);
        }

        /// <summary>
        /// Each child of the selected nodes ends up checked exactly when its type equals
        /// Page.DefaultDisplayImageType. Unlike Check, this does not refresh the list.
        /// </summary>
        private void OnCheck(object sender, ExecutedRoutedEventArgs e)
        {
            foreach (var node in NodeSelection.Nodes)
            {
                foreach (Node child in node.Children)
                {
                    child.IsChecked = (child.ImageType == Page.DefaultDisplayImageType);
                }
            }
            NodeSelection.Reload();
            ReloadImageView();
        }

        /// <summary>
        /// Leaves one type checked. For example, with color, grayscale and bitonal children,
        /// choosing Grayscale checks only the grayscale child and unchecks the other two.
        /// </summary>
        private void Check(ImageType type)
        {
            foreach (var node in NodeSelection.Nodes)
            {
                foreach (Node child in node.Children)
                {
                    child.IsChecked = (child.ImageType == type);
                }
            }
            NodeSelection.Reload();
            ReloadImageView();
            List.Update(clearSelection: false);
        }

        public void OnCheckColor(object o, ExecutedRoutedEventArgs e)
        {
            Check(ImageType.Color);
        }

        public void OnCheckGrayscale(object o, ExecutedRoutedEventArgs e)
        {
            Check(ImageType.Grayscale);
        }

        public void OnCheckBlackAndWhite(object o, ExecutedRoutedEventArgs e)
        {
            Check(ImageType.Bitonal);
        }

        /// <summary>
        /// The break exits only the inner loop, but CanExecute stays true once set. Any exception
        /// is swallowed, leaving CanExecute at whatever it was by then.
        /// </summary>
        private static void CanUncheck(object sender, CanExecuteRoutedEventArgs e)
        {
            try
            {
                foreach (var node in NodeSelection.Nodes)
                {
                    foreach (Node child in node.Children)
                    {
                        if (child.IsChecked)
                        {
                            e.CanExecute = true;
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void OnUncheck(object sender, ExecutedRoutedEventArgs e)
        {
            foreach (var node in NodeSelection.Nodes)
            {
                foreach (Node child in node.Children)
                {
                    child.IsChecked = false;
                }
            }
            NodeSelection.Reload();
            ReloadImageView();
        }
        #endregion  //Contextual Menu - Check 

        /// <summary>
        /// Attaching is offered for an unattached page, or for an image whose real parent page is
        /// not attached. It is never offered while scanning, while processing or in design mode.
        /// </summary>
        private void CanAttach(object sender, CanExecuteRoutedEventArgs e)
        {
            if (!AttachPermission)
            {
                return;
            }
            if (IsScanning || IsProcessing || IsInDesignMode)
            {
                return;
            }
            var selectedNode = SelectedItem;
            if (null == selectedNode)
            {
                return;
            }
            var type = selectedNode.Type;
            e.CanExecute = ((type == ItemType.Page && !selectedNode.Item.IsAttached)
                || (type == ItemType.Image && null != selectedNode.RealParent && null != selectedNode.RealParent.Item && !selectedNode.RealParent.Item.IsAttached));
        }

        /// <summary>
        /// Builds a blank image matching the anchor page's best image and feeds it to Scan as a
        /// silent scan. The anchor is the first selected node, or a document's first child, with an
        /// image lifted to its page. Without a best image the fixed defaults are kept.
        /// </summary>
        private void OnInsertBlankPage(object sender, ExecutedRoutedEventArgs e)
        {
            if (IsScanning || IsProcessing)
            {
                return;
            }
            var items = SelectedItems.ToList();
            if (!items.Any())
            {
                return;
            }

            Node selectedNode = items.First();
            if (selectedNode.Type == ItemType.Document && selectedNode.HasChildren())
            {
                selectedNode = selectedNode.Children.First();
            }

            if (selectedNode.Type == ItemType.Image)
            {
                selectedNode = selectedNode.RealParent;
            }

            uint width = 2479;
            uint height = 3405;
            uint resolution = 300;
            uint depth = 1;

            // If no best image is found, selectedNode becomes null and the defaults stay in use.
            selectedNode = selectedNode?.GetBestImage()?.Node;

            if (selectedNode?.Item is Image selectedNodeImage)
            {
                width = (uint)selectedNodeImage.Width;
                height = (uint)selectedNodeImage.Height;
                resolution = (uint)selectedNodeImage.Resolution;
                depth = (uint)selectedNodeImage.BitsPerPixel;
            }

            // Bit depth picks the color mode: 1 gives binary, 8 gives grayscale, and any other
            // depth, such as 24, gives RGB.
            IDRSNET.CImage img = new IDRSNET.CImage(
                Idrs.Instance, width, height,
                depth == 1 ? IDRSNET.ColorMode.Binary : (depth == 8 ? IDRSNET.ColorMode.Grayscale : IDRSNET.ColorMode.RGB),
                resolution);
            IDRSNET.CImageIO io = new IDRSNET.CImageIO(Idrs.Instance);

            // The same temp path is used every time, so each insert overwrites the previous blank
            // file. Binary images are saved as TIFF and the others as BMP.
            string nFile = Path.Combine(FileIO.GetTempPath(), "blank");
            io.SaveImage(img, nFile, depth == 1 ? IDRSNET.ImageFormat.Tiff : IDRSNET.ImageFormat.Bmp);

            _silentScan = true;

            Scan(false, false, new[] { nFile });
        }

        /// <summary>
        /// Enabled only when the first selected node is a batch, document or page, and no scan or
        /// processing is running.
        /// </summary>
        private void CanInsertBlankPage(object sender, CanExecuteRoutedEventArgs e)
        {
            var node = SelectedItems.FirstOrDefault();
            e.CanExecute = !IsScanning
                && !IsProcessing
                && (node != null && node.Type == ItemType.Batch
                    || node != null && node.Type == ItemType.Document
                    || node != null && node.Type == ItemType.Page);
        }
    }
}
