/*
 * Routes the main window's ribbon and routed commands for image-processing steps, item creation,
 * renaming, copying, select-all and deletion. Every image-operation command goes through
 * OnIpOperation, which appends a named step to the operation stack of the current page definition,
 * selects that step and raises an event for plugins. Item creation first asks GetInsertPoint for a
 * concrete item type, parent and index, then builds a folder, optionally shows a creation dialogue
 * and inserts the folder; while this runs, the isCreating flag makes CanCreate refuse. Outside
 * design mode deletion goes to Delete, while in design mode DesignerDelete maps tree collections
 * to their list views and records one undo change per removed item. The CanXxx handlers set
 * CanExecute for WPF command routing and leave it at its default false when they return early.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.ServiceProcess;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using IPSx.Api;
using RenvaVel;
using IPSxCore;
using IPSxDesigner;
using IPSxManager;
using DraneTia;
using CyvaTixApi;
using System.Windows.Controls.Ribbon;
using Microsoft.Win32;
using Next;
using NLog;
using WPFLocalizeExtension.Engine;
using Exception = System.Exception;
using TreeView = IPSxDesigner.TreeView;
using System.Windows.Controls.Primitives;

namespace IPSxRibbon
{
    public partial class MainWindow : IProgressListener, IApplication, INotifyPropertyChanged, IHierarchicalDataClipBoardHost
    {
        /// <summary>
        /// Appends one processing step to the current page's operation stack and makes it the only
        /// selected and expanded element. Nothing happens unless the current page is a page
        /// definition and the ImageProcessing factory produces OperationStackSettings.
        /// </summary>
        private void OnIpOperation(IpOperation ip)
        {
            // A fresh settings object is created on every call; it serves only for the type check
            // below.
            Settings psSettings = PluginManager.GetFactory("ImageProcessing").CreateSettings();

            OperationStackControl OpStackControl = this.Operations;
                IPSxCore.Page currentPage = Selection.Instance.CurrentPage;
                // Image operations apply to page definitions only; on any other page type, or with
                // no current page, the command does nothing at all.
                if (currentPage != null && currentPage.Type == ItemType.PageDefinition)
                {
                    // Switches the right panel to the operations view so that the new step is
                    // visible as soon as it is added.
                    this.btnOperations.IsChecked = true;
                    this.btnFields.IsChecked = false;
                    this.UpdateRightPanel();

                    OperationStackSettings osSettings = psSettings as OperationStackSettings;
                    // If the plugin settings are not an operation stack, the method leaves after
                    // the panel switch and adds nothing.
                    if (osSettings == null) return;

                    // From here on the control's own settings are edited, not the factory object,
                    // so the step joins the stack that is already shown.
                    osSettings = OpStackControl.Settings;

                    // The strings are the element names given to the stack, and some differ from
                    // the enum names: ContrastB adds "ContrastBrightness", ColorDropOut adds
                    // "ColorDrop" and Grayscale adds "Greyscale". Renaming a string changes which
                    // element gets added.
                    switch (ip)
                    {
                    case IpOperation.ContrastB:
                        osSettings.Stack.Add("ContrastBrightness");
                        break;
                    case IpOperation.Crop:
                        osSettings.Stack.Add("Crop");
                        break;
                    case IpOperation.Negative:
                        osSettings.Stack.Add("Negative");
                        break;
                    case IpOperation.Binarize:
                        osSettings.Stack.Add("Binarize");
                        break;
                    case IpOperation.Grayscale:
                        osSettings.Stack.Add("Greyscale");
                        break;
                    case IpOperation.ColorDropOut:
                        osSettings.Stack.Add("ColorDrop");
                        break;
                    case IpOperation.AutoRotate:
                        osSettings.Stack.Add("AutoRotate");
                        break;
                    case IpOperation.Rotate90:
                        // Rotations use AddRotation with an angle in degrees instead of a name:
                        // 90, 180 or 270.
                        osSettings.AddRotation(90);
                        break;
                    case IpOperation.Rotate180:
                        osSettings.AddRotation(180);
                        break;
                    case IpOperation.Rotate270:
                        osSettings.AddRotation(270);
                        break;
                    case IpOperation.Deskew:
                        osSettings.Stack.Add("Deskew");
                        break;
                    case IpOperation.Despeckle:
                        osSettings.Stack.Add("Despeckle");
                        break;
                    case IpOperation.LineRemoval:
                        // By the mapping in these three cases, the first flag goes with vertical
                        // and the second with horizontal: both lines use (true, true), vertical
                        // uses (true, false) and horizontal uses (false, true).
                        osSettings.AddLineRemoval(true, true);
                        break;
                    case IpOperation.LineRemovalVertical:
                        osSettings.AddLineRemoval(true, false);
                        break;
                    case IpOperation.LineRemovalHorizontal:
                        osSettings.AddLineRemoval(false, true);
                        break;
                    case IpOperation.BlackBorderRemoval:
                        osSettings.Stack.Add("BlackBorderRemoval");
                        break;
                    case IpOperation.RemovePunchHole:
                        osSettings.Stack.Add("PunchHoleRemoval");
                        break;
                    case IpOperation.RemoveDither:
                        osSettings.Stack.Add("DitherRemoval");
                        break;
                    case IpOperation.Stamp:
                        osSettings.Stack.Add("Stamp");
                        break;
                    case IpOperation.StampImage:
                        osSettings.Stack.Add("StampImage");
                        break;
                    case IpOperation.StampBarcode:
                        osSettings.Stack.Add("StampBarcode");
                        break;
                    case IpOperation.Downscale:
                        osSettings.Stack.Add("Downscale");
                        break;
                    case IpOperation.PerspectiveCorrection:
                        osSettings.Stack.Add("Perspective");
                        break;
                    default:
                        // An IpOperation value without a case here throws, so each new enum member
                        // needs its own case.
                        throw new ArgumentOutOfRangeException("ip", ip, null);
                    }

                    // Clears selection and expansion on every element, then selects and expands
                    // only the last one, which is the step just added. An empty stack skips this
                    // block.
                    if (osSettings.Stack.Elements.LastOrDefault() != null)
                    {
                        foreach (var item in osSettings.Stack.Elements)
                        {
                            item.IsSelected = false;
                            item.IsExpanded = false;
                        }

                        var element = osSettings.Stack.Elements.LastOrDefault();
                        if (element != null)
                        {
                            element.IsExpanded = true;
                            element.IsSelected = true;
                        }
                    }
                    
                    // Reassigns the edited settings to the control and sets SettingsAlreadyAdded
                    // before the event goes out, so listeners see the flag already set.
                    OpStackControl.Settings = osSettings;
                    OpStackControl.Settings.SettingsAlreadyAdded = true;
                    // Actualize the Image Viewer
                    PluginManager.SendEvent(new AppEvent("addImageOperations", OpStackControl.Settings));
                }
            
        }

        /// <summary>
        /// Each ribbon handler from here to OnIpCrop only forwards its fixed operation to
        /// OnIpOperation; sender and arguments are ignored.
        /// </summary>
        private void OnIpContrastB(object sender, ExecutedRoutedEventArgs e)
        {
            OnIpOperation(IpOperation.ContrastB);
        }

        private void OnIpDownscale(object sender, ExecutedRoutedEventArgs e)
        {
            OnIpOperation(IpOperation.Downscale);
        }

        private void OnIpPerspectiveCorrection(object sender, ExecutedRoutedEventArgs e)
        {
            OnIpOperation(IpOperation.PerspectiveCorrection);
        }

        private void OnIpStampBarcode(object sender, ExecutedRoutedEventArgs e)
        {
            OnIpOperation(IpOperation.StampBarcode);
        }

        private void OnIpStampImage(object sender, ExecutedRoutedEventArgs e)
        {
            OnIpOperation(IpOperation.StampImage);
        }

        private void OnIpStamp(object sender, ExecutedRoutedEventArgs e)
        {
            OnIpOperation(IpOperation.Stamp);
        }

        private void OnIpRemoveDither(object sender, ExecutedRoutedEventArgs e)
        {
            OnIpOperation(IpOperation.RemoveDither);
        }

        private void OnIpRemovePunchHole(object sender, ExecutedRoutedEventArgs e)
        {
            OnIpOperation(IpOperation.RemovePunchHole);
        }

        private void OnIpBlackBorderRemoval(object sender, ExecutedRoutedEventArgs e)
        {
            OnIpOperation(IpOperation.BlackBorderRemoval);
        }

        private void OnIpLineRemoval(object sender, ExecutedRoutedEventArgs e)
        {
            OnIpOperation(IpOperation.LineRemoval);
        }

        private void OnIpLineRemovalHorizontal(object sender, ExecutedRoutedEventArgs e)
        {
            OnIpOperation(IpOperation.LineRemovalHorizontal);
        }

        private void OnIpLineRemovalVertical(object sender, ExecutedRoutedEventArgs e)
        {
            OnIpOperation(IpOperation.LineRemovalVertical);
        }

        private void OnIpDespeckle(object sender, ExecutedRoutedEventArgs e)
        {
            OnIpOperation(IpOperation.Despeckle);
        }

        private void OnIpDeskew(object sender, ExecutedRoutedEventArgs e)
        {
            OnIpOperation(IpOperation.Deskew);
        }

        private void OnIpRotate270(object sender, ExecutedRoutedEventArgs e)
        {
            OnIpOperation(IpOperation.Rotate270);
        }

        private void OnIpRotate180(object sender, ExecutedRoutedEventArgs e)
        {
            OnIpOperation(IpOperation.Rotate180);
        }

        private void OnIpRotate90(object sender, ExecutedRoutedEventArgs e)
        {
            OnIpOperation(IpOperation.Rotate90);
        }

        private void OnIpAutoRotate(object sender, ExecutedRoutedEventArgs e)
        {
            OnIpOperation(IpOperation.AutoRotate);
        }

        private void OnIpColorDropOut(object sender, ExecutedRoutedEventArgs e)
        {
            OnIpOperation(IpOperation.ColorDropOut);
        }

        private void OnIpGrayscale(object sender, ExecutedRoutedEventArgs e)
        {
            OnIpOperation(IpOperation.Grayscale);
        }

        private void OnIpBinarize(object sender, ExecutedRoutedEventArgs e)
        {
            OnIpOperation(IpOperation.Binarize);
        }

        private void OnIpNegative(object sender, ExecutedRoutedEventArgs e)
        {
            OnIpOperation(IpOperation.Negative);
        }

        private void OnIpCrop(object sender, ExecutedRoutedEventArgs e)
        {
            OnIpOperation(IpOperation.Crop);
        }

        /// <summary>
        /// When false, CanDelete refuses nodes of type ImageDefinition outside design mode; other
        /// node types are not affected.
        /// </summary>
        public bool CanDeleteImages { get; set; }

        #region Create Item

        /// <summary>
        /// Refuses while a creation is running, when not ready, without create permission, or in
        /// design mode. Otherwise it asks whether GetInsertPoint finds a parent for the type.
        /// </summary>
        private bool CanCreate(ItemType type)
        {
            if (isCreating || !IsReady() || !CreatePermission || IsInDesignMode) return false;
            Node parent;
            int index;

            // The type is passed by ref into a parameter copy, so the promotion of Item to a
            // concrete type is dropped here; only the true or false result counts.
            return GetInsertPoint(ref type, out parent, out index);
        }

        private void HasClipboard(object sender, CanExecuteRoutedEventArgs e)
        {
            // Paste is enabled exactly when something is held in _clipboard.
            e.CanExecute = _clipboard != null;
        }

        private void CanCopy(object sender, CanExecuteRoutedEventArgs e)
        {
            // Returning here leaves CanExecute false, which disables copying.
            if (!IsReady() || !CopyPermission)
                return;

            // Copy is also disabled while mnAppInfo is visible and SystemVariables.IRISmart() is
            // true.
            if (SystemVariables.IRISmart() && mnAppInfo.IsVisible) return;

            // When the command comes from the image viewer, copying depends only on whether the
            // viewer holds an image.
            if (Equals(e.Source, ImageViewer))
            {
                e.CanExecute = ImageViewer.HasImage;
                return;
            }


            // In design mode the first selected tree item decides which list view's selection is
            // checked. Each branch enables copy only when that list view exists and has at least
            // one selected row.
            if (IsInDesignMode)
            {
                if (DesignerHelper.ProjectTree.SelectedItems.Any())
                {
                    var selected = DesignerHelper.ProjectTree.SelectedItems.First();

                    if (selected is ImageDefinitionCollection && SampleListControl.CurrentListView != null)
                    {
                        e.CanExecute = SampleListControl.CurrentListView.SelectedItems.Count > 0;
                    }
                    else if (selected is BatchFieldsDefinition)
                    {
                        // Batch and document field definitions both use the field descriptor list
                        // view, so their two branches run the same test.
                        e.CanExecute = FieldDescriptorCollectionControl.CurrentListView != null && FieldDescriptorCollectionControl.CurrentListView.SelectedItems.Count > 0;
                    }
                    else if (selected is BatchDefinitionCollection && BatchDefinitionsProperties.CurrentListView != null)
                    {
                        e.CanExecute = BatchDefinitionsProperties.CurrentListView.SelectedItems.Count > 0;
                    }
                    else if (selected is DocumentFieldsDefinition)
                    {
                        e.CanExecute = FieldDescriptorCollectionControl.CurrentListView != null && FieldDescriptorCollectionControl.CurrentListView.SelectedItems.Count > 0; ;
                    }
                    else if (selected is DocumentDefinitionCollection && DocumentDefinitionsProperties.CurrentListView != null)
                    {
                        e.CanExecute = DocumentDefinitionsProperties.CurrentListView.SelectedItems.Count > 0;
                    }
                    else if (selected is PageDefinitionCollection && PagesProperties.CurrentListView != null)
                    {
                        e.CanExecute = PagesProperties.CurrentListView.SelectedItems.Count > 0;
                    }
                    else if (selected is OutputTypeCollection && OutputTypesControl.CurrentListView != null)
                    {
                        e.CanExecute = OutputTypesControl.CurrentListView.SelectedItems.Count > 0;
                    }
                    else if (selected is FieldDescriptorCollection && FieldDescriptorCollectionControl.CurrentListView != null)
                    {
                        e.CanExecute = FieldDescriptorCollectionControl.CurrentListView.SelectedItems.Count > 0;
                    }
                    else if (selected is DataSourceTypeCollection && DataSourceTypesProperties.CurrentListView != null)
                    {
                        e.CanExecute = DataSourceTypesProperties.CurrentListView.SelectedItems.Count > 0;
                    }
                    else if (selected is ProjectParametersCollection && ProjectParametersControl.CurrentListView != null && ProjectParametersControl.CurrentListView.SelectedItems.Count > 0)
                    {
                        // Any default project parameter in the selection returns early and
                        // disables copy. Example: two rows selected, one with IsDefault, gives
                        // false.
                        foreach (var item in ProjectParametersControl.CurrentListView.SelectedItems)
                        {
                            if (((ProjectParameter)item).IsDefault)
                            {
                                return;
                            }
                        }
                        e.CanExecute = ProjectParametersControl.CurrentListView.SelectedItems.Count > 0;
                    }
                    else
                    {
                        // Any other selected tree item, or an empty tree selection, leaves the
                        // decision to SimpleClipBoard.
                        SimpleClipBoard.Instance.CanCopy(sender, e);
                    }
                }
                else
                {
                    SimpleClipBoard.Instance.CanCopy(sender, e);
                }
            }
            else
            {
                // Outside design mode, copying only requires a selected node.
                e.CanExecute = SelectedItem != null;
            }
        }
        #endregion

        private static void CanSelectAll(object sender, CanExecuteRoutedEventArgs e)
        {
            // Select all needs at least one selected node, because the parents of the selected
            // nodes decide which children get selected.
            e.CanExecute = NodeSelection.Nodes.Count > 0;
        }

        private void OnSelectAll(object sender, ExecutedRoutedEventArgs e)
        {
            // ItemHelper.Locked stays true for the whole selection loop and is released before the
            // tree and list are refreshed.
            ItemHelper.Locked = true;
            var parents = new List<Node>();

            // Collects each distinct RealParent of the selected nodes, skipping nodes with no
            // parent or a parent without children. Two nodes in the same folder give one parent.
            foreach (Node node in NodeSelection.Nodes)
            {
                Node parent = node.RealParent;
                if ((parent == null) || (parent.Children == null))
                {
                    continue;
                }

                if (!parents.Contains(parent))
                {
                    parents.Add(parent);
                }
            }

            // Selects every child of those parents that is not yet selected and adds it to
            // NodeSelection, so nodes already selected are not added twice.
            foreach (Node node in parents)
            {
                foreach (Node child in node.Children)
                {
                    if (!child.IsSelected)
                    {
                        child.IsSelected = true;
                        NodeSelection.Nodes.Add(child);
                    }
                }
            }
            ItemHelper.Locked = false;

            // The tree and the list are refreshed once, after all selection changes are done.
            Tree.Update();

            List.Update(false);
        }


        #region CreateItemsCommands

        /// <summary>
        /// Finishes a newly inserted node: builds its children, expands it and shows it. Only
        /// FingerprintedDocument and Batch nodes also raise a script event and a report entry.
        /// </summary>
        private void OnCreate(Node node)
        {
            node.CreateChildren();

            node.IsExpanded = true;

            Show(node, true, true, true);

            // A new FingerprintedDocument raises UpdateBatch, a new Batch raises NewBatch; other
            // types raise neither.
            if (node.Type == ItemType.FingerprintedDocument)
            {
                SendEvent(ScriptEvent.UpdateBatch);
                Reporting.LogData(new NodeEventData(ScriptEvent.UpdateBatch, node));
            }
            else if (node.Type == ItemType.Batch)
            {
                SendEvent(ScriptEvent.NewBatch);
                Reporting.LogData(new NodeEventData(ScriptEvent.NewBatch, node));
            }
        }
        #endregion

        #region InsertionManagement

        /// <summary>
        /// Decides where a new item goes. It may replace type with a concrete type, and it returns
        /// false when no insertion is allowed. An index of -1 is passed on to Insert when no
        /// position next to a sibling is chosen.
        /// </summary>
        bool GetInsertPoint(ref ItemType type, out Node parent, out int index)
        {
            // Case 1: insert next to selected node
            Node selectedNode = SelectedItem;
            parent = null;
            index = -1;
            if (selectedNode != null)
            {
                ItemType selectedType = selectedNode.Type;
                // A selected node whose type has a byte value above 4 blocks creation, unless it
                // is a PageDefinition.
                if (((byte)selectedType > 4 && selectedType != ItemType.PageDefinition))
                    return false;

                // A generic Item becomes a concrete type: FingerprintedDocument if the selection
                // is checked in, otherwise ScanDefinition or Batch depending on AutoCreateFolder.
                // A selected Command or ScanDefinition then overrides that choice.
                if (type == ItemType.Item)
                {
                    if (selectedNode.IsCheckedIn)
                    {
                        type = ItemType.FingerprintedDocument;
                    }
                    else
                    {
                        if (GlobalContext.AutoCreateFolder)
                        {
                            type = ItemType.ScanDefinition;
                        }
                        else
                        {
                            type = ItemType.Batch;
                        }
                    }

                    if (selectedType == ItemType.Command)
                    {
                        type = ItemType.FingerprintedDocument;
                    }
                    else if (selectedType == ItemType.ScanDefinition)
                    {
                        type = ItemType.Batch;
                    }
                }
                // Same type as the selection means a sibling right after it. Example: a Batch at
                // index 2 is selected and Item resolves to Batch, so the new batch goes into the
                // same parent at index 3.
                if (type == selectedType)
                {
                    index = selectedNode.Index + 1;
                    parent = selectedNode.RealParent;
                }
                else if (type == ItemType.FingerprintedDocument)
                {
                    // A FingerprintedDocument of a different type than the selection is always put
                    // under the root.
                    parent = root;
                }
                else if (type == ItemType.Batch && selectedNode.Type == ItemType.PageDefinition)
                {
                    // A Batch created from a selected page goes into the page's
                    // FingerprintedDocument ancestor, right after the page's direct parent.
                    parent = selectedNode.GetParent(ItemType.FingerprintedDocument);
                    index = selectedNode.RealParent.Index + 1;
                }
                else
                {
                    parent = selectedNode;
                }
                // A checked-in FingerprintedDocument cannot take new children. A
                // FingerprintedDocument type is moved to the root, and any other type makes
                // insertion fail.
                if (parent != null && parent.Type == ItemType.FingerprintedDocument && parent.IsCheckedIn)
                {
                    if (type != ItemType.FingerprintedDocument)
                        return false;
                    else
                        parent = root;
                }
            }
            else
            {
                // Without a selection only a FingerprintedDocument under the root can be created,
                // and Item resolves to that type.
                parent = root;
                if (type == ItemType.Item)
                    type = ItemType.FingerprintedDocument;
                if (type != ItemType.FingerprintedDocument) return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Also handed to FinalizeCreation as a callback, so the project can set the creating flag
        /// itself.
        /// </summary>
        public void SetIsCreating(bool value)
        {
            isCreating = value;
        }

        /// <summary>
        /// Creates an item of the given type. With silent set, no dialogue is shown and the
        /// creation goes ahead as if confirmed.
        /// </summary>
        void OnCreate(ItemType type,bool silent=false)
        {
            isCreating = true;
            Node parent;
            int index;

            // Insertion check
            if (!GetInsertPoint(ref type, out parent, out index))
                return;

            // System variables and the settings counter are refreshed before the folder is built,
            // so the dialogue starts from current values.
            GlobalContext.Instance.SetSystemVariables();
            Project.Current.ReadSettingsCounter(); 

            // Show creation dialogue
            VariableCollection variables = new VariableCollection(GlobalContext.Instance.Variables);

            // The new folder is built with parent as its parent but is inserted into parent only
            // after confirmation, so a cancelled dialogue inserts nothing.
            Folder newFolder = (Folder)Folder.Create(parent, type, false).Item;

            Node child = newFolder.Node;
            bool? dialogResult = null;
            // Only the dialogue can set dialogResult; a result of false or null means cancel.
            if (!silent)
            {
                dialogResult = CreateFolderControl.ShowDialog(newFolder, parent: parent, variables: variables);
            }

            if (silent || dialogResult==true)
            {
                object typeValue;
                // The dialogue works on its own VariableCollection. Only Batch.Type is written
                // back to the global variables, and the batch variables are then set from the
                // folder's Kind.
                if (variables.TryGetValue("Batch.Type", out typeValue))
                {
                    GlobalContext.Instance.Variables["Batch.Type"] = typeValue;
                    GlobalContext.Instance.SetBatchVariables(newFolder.Kind);
                }

                bool startScanAtCreate = false;
                // Scanning at creation is read from the dialogue and applies only to
                // FingerprintedDocument items created without silent.
                if (type == ItemType.FingerprintedDocument && !silent)
                {
                    startScanAtCreate = CreateFolderControl.Current.IsStartScanAtCreationEnabled;
                }

                // Finalization runs before Insert, so the node is finished when it enters the
                // tree.
                Project.Current.FinalizeCreation(child, SetIsCreating);

                // Uses the index from GetInsertPoint, which is -1 when no sibling position was
                // chosen.
                parent.Insert(child, index);

                OnCreate(child);
                
                // The imprinter start index is reset to "1" before the scan starts for the new
                // document.
                if (startScanAtCreate)
                {
                    GlobalContext.Instance.ImprinterStartIndex = "1";
                    Scan(silent);
                }
            }

            // Also reached after a cancelled dialogue, so the creating flag is cleared in both
            // cases.
            isCreating = false;
        }
        #region RenamingCommands



        /// <summary>
        /// Only a Batch, or a FingerprintedDocument that is not checked in, can be renamed; every
        /// other type or no selection disables the command.
        /// </summary>
        void CanRename(object sender, CanExecuteRoutedEventArgs e)
        {
            if (!IsReady()) return;
            Node node = SelectedItem;
            bool canRename = false;
            if (node != null)
            {
                switch (node.Type)
                {
                    case ItemType.FingerprintedDocument:
                        canRename = !node.IsCheckedIn;
                        break;
                    case ItemType.Batch:
                        canRename = true;
                        break;
                    default:
                        break;
                }
            }
            e.CanExecute = canRename;
        }

        /// <summary>
        /// The command is ignored unless SystemVariables.ShowRename is set.
        /// </summary>
        void OnRename(object sender, ExecutedRoutedEventArgs e)
        {
            if (!SystemVariables.ShowRename) return;
            Node node = SelectedItem;
            if (node == null) return;

            Rename(node);
        }

        private void Rename(Node node)
        {
            // Checks ShowRename again and also refuses in design mode, since callers other than
            // OnRename may use this method.
            if (node == null || IsInDesignMode || !SystemVariables.ShowRename) return;

            node.StartRenaming();
        }
        #endregion

        #region DeleteItemsCommands

        /// <summary>
        /// The checks run in order: design mode defers to CanDeleteInDesign, then any current zone
        /// enables deleting, and only then is the selected node tested.
        /// </summary>
        void CanDelete(object sender, CanExecuteRoutedEventArgs e)
        {
            if (!IsReady() || !DeletePermission) return;

            if (IsInDesignMode)
            {
                e.CanExecute = CanDeleteInDesign();
                return;
            }

            if (GetCurrentZone() != null)
            {
                e.CanExecute = true;
                return;
            }

            // The node must not be the root, locked or sealed, and image definitions also need
            // CanDeleteImages. Example: with CanDeleteImages false, a selected ImageDefinition
            // gives false.
            Node node = SelectedItem;
            e.CanExecute = IsReady() && node != null && !node.IsRoot && !node.IsLocked && !node.IsSealed &&
                           (CanDeleteImages || node.Type != ItemType.ImageDefinition);
        }

        void OnDelete(object sender, ExecutedRoutedEventArgs e)
        {
            // Deleting is ignored while the file menu is open.
            if (isFileMenuOpened) return;

            if (IsInDesignMode)
            {
                DesignerDelete(sender, e);
                return;
            }

            Delete();
        }

        void DesignerDelete(object sender, RoutedEventArgs e)
        {
            if (!IsInDesignMode) return;

            // A delete from the keyboard only applies when the project tree has keyboard focus, so
            // the Delete key in other controls does not remove project items.
            if (e is KeyboardEventArgs && !DesignerHelper.ProjectTree.IsKeyboardFocusWithin)
            {
                return;
            }
            DesignerDelete();
        }

        /// <summary>
        /// Asks once for several items at a time; the count fills the MultipleDelete text, and only
        /// Yes returns true.
        /// </summary>
        private bool MessageDelete(int count)
        {
            string text = string.Format(Babl.GetString("MultipleDelete"), count);
            return CMessageBox.Show(this, text, Babl.GetString("ConfirmDeleteTitle"), eMessageBoxButton.YesNo,
                                    eMessageBoxImage.Question, eMessageBoxResult.None) ==
                   eMessageBoxResult.Yes;
        }

        /// <summary>
        /// Deletes a list view's selected rows. Several rows are confirmed together and then each
        /// one is deleted silently; a single row gets its own confirmation.
        /// </summary>
        private void DesignerDelete(System.Windows.Controls.ListView list)
        {
            if (list == null || list.SelectedItems.Count < 1) return;

            int count = list.SelectedItems.Count;
            if (count > 1)
            {
                if (!MessageDelete(count)) return;

                // The selection is copied first because each removal changes SelectedItems while
                // the loop runs.
                List<IHierarchicalData> toRemove = new List<IHierarchicalData>();
                foreach (IHierarchicalData item in list.SelectedItems)
                {
                    toRemove.Add(item);
                }
                foreach (var item in toRemove)
                {
                    DesignerDelete(item, true);
                }
            }
            else
            {
                DesignerDelete(list.SelectedItems[0] as IHierarchicalData);
            }
        }

        /// <summary>
        /// Without an argument the first project tree selection is used. A selected collection node
        /// sends the delete to the list view that shows its members, and only plain items reach the
        /// removal code below.
        /// </summary>
        private void DesignerDelete(IHierarchicalData itemToDelete = null, bool silent = false)
        {
            IHierarchicalData item = itemToDelete ?? DesignerHelper.ProjectTree.SelectedItems.FirstOrDefault();
            if (item == null) return;

            if (item is ImageDefinitionCollection)
            {
                DesignerDelete(SampleListControl.CurrentListView);
                return;
            }

            if (item is PageDefinitionCollection)
            {
                DesignerDelete(PagesProperties.CurrentListView);
                return;
            }

            if (item is BatchFieldsDefinition)
            {
                DesignerDelete(FieldDescriptorCollectionControl.CurrentListView);
                return;
            }

            if (item is BatchDefinitionCollection)
            {
                DesignerDelete(BatchDefinitionsProperties.CurrentListView);
                return;
            }

            if (item is DocumentFieldsDefinition)
            {
                DesignerDelete(FieldDescriptorCollectionControl.CurrentListView);
                return;
            }

            if (item is DocumentDefinitionCollection)
            {
                DesignerDelete(DocumentDefinitionsProperties.CurrentListView);
                return;
            }

            if (item is FieldDescriptorCollection)
            {
                DesignerDelete(FieldDescriptorCollectionControl.CurrentListView);
                return;
            }

            if (item is ProjectParametersCollection)
            {
                DesignerDelete(ProjectParametersControl.CurrentListView);
                return;
            }

            if (item is DataSourceTypeCollection)
            {
                DesignerDelete(DataSourceTypesProperties.CurrentListView);
                return;
            }

            // If any selected output type has a ConnectorDrareNo destination, the data sources
            // are refreshed afterwards. ToArray fixes the selection before items are removed.
            if (item is OutputTypeCollection)
            {
                bool hasConnectorDrareNo = false;

                var selectedOutputTypes = OutputTypesControl.CurrentListView.SelectedItems.Cast<OutputType>().ToArray();

                foreach (OutputType outputType in selectedOutputTypes)
                {
                    // The loop stops at the first output type with such a destination, which is
                    // enough to trigger the refresh.
                    hasConnectorDrareNo =
                        outputType.Destinations.Any(d => d.Name == "ConnectorDrareNo");
                    if (hasConnectorDrareNo)
                        break;
                }

                int count = selectedOutputTypes.Length;
                // Several output types get one confirmation and are then deleted silently; a
                // single one is deleted with its own confirmation.
                if (count > 1)
                {
                    if (MessageDelete(count))
                    {
                        foreach (OutputType outputType in selectedOutputTypes)
                        {
                            DesignerDelete(outputType, true);
                        }
                    }
                }
                else
                {
                    DesignerDelete(selectedOutputTypes[0]);
                }

                // The data sources are refreshed only when the project exists and a
                // ConnectorDrareNo destination was found.
                if (!hasConnectorDrareNo) return;
                if (Project.Current != null)
                    Project.Current.UpdateDataSources(true);
                return;
            }

            Settings settings = item as Settings;
            // The name in the prompt is the settings' LocalizedName for settings, otherwise a
            // non-empty ImageName of an image definition, otherwise DisplayName.
            string itemName = settings == null ? (((item as ImageDefinition)?.ImageName) != null && !string.IsNullOrEmpty(((item as ImageDefinition).ImageName)) ? (item as ImageDefinition).ImageName : item.DisplayName) : settings.LocalizedName;

            bool hasFpPages = false;
           
            // An image whose grandparent is a page definition with fingerprinting enabled marks
            // the deletion as touching fingerprinted pages.
            var testPage=(itemToDelete as ImageDefinition)?.Parent?.Parent;
            if (testPage != null)
            {
                hasFpPages = (testPage as PageDefinition)?.EnableFingerPrint ?? false;              
            }
           
            // isDeleting is true during the removals and is cleared both on cancel and after the
            // removals.
            isDeleting = true;
            if (!silent)
            {
                string msg;
                // An explicit item, or exactly one tree selection, gets a named prompt; a larger
                // tree selection gets the count prompt.
                if (itemToDelete != null || DesignerHelper.ProjectTree.SelectedItems.Count() == 1)
                {
                    msg = Babl.GetString("Delete") + " " + itemName + "?";
                }
                else
                {
                    msg = string.Format(Babl.GetString("MultipleDelete"),
                                        DesignerHelper.ProjectTree.SelectedItems.Count());
                }

                if (CMessageBox.Show(this, msg, Babl.GetString("ConfirmDeleteTitle"), eMessageBoxButton.YesNo,
                                     eMessageBoxImage.Question, eMessageBoxResult.None) !=
                    eMessageBoxResult.Yes)
                {
                    isDeleting = false;
                    return;
                }
            }

            var imageToDelete = itemToDelete as ImageDefinition;
            // If the image being deleted has the same path on disk as the project's current image,
            // the current image is cleared first.
            if (imageToDelete?.PathOnDisk != null && Project.Current.CurrentImage?.PathOnDisk != null && Project.Current.CurrentImage.PathOnDisk.Equals(imageToDelete.PathOnDisk))
            {
                Project.Current.CurrentImage = null;
            }


            if (itemToDelete == null)
            {
                // Works on a snapshot of the tree selection, because Remove changes the selection.
                // Every selected page definition with fingerprinting enabled sets hasFpPages.
                foreach (IHierarchicalData treeItem in DesignerHelper.ProjectTree.Tree.SelectedItems.ToArray())
                {
                    hasFpPages |= (treeItem as PageDefinition)?.EnableFingerPrint??false;
                    // The index is taken before removal and is kept by Remove for undo. Each item
                    // gets its own undo change, so undo restores items one by one.
                    int indexInParent = treeItem.Parent.Children.IndexOf(treeItem);
                    var change = new RemoveHierarchicalChange(treeItem);
                    change.RedoEvent += RedoRemoveHierarchical;
                    change.UndoEvent += UndoRemoveHierarchical;
                    UndoManager.Add(change);

                    Remove(treeItem, indexInParent);
                }
            }
            else
            {
                int indexInParent = itemToDelete.Parent.Children.IndexOf(itemToDelete);

                var change = new RemoveHierarchicalChange(itemToDelete);
                change.RedoEvent += RedoRemoveHierarchical;
                change.UndoEvent += UndoRemoveHierarchical;
                UndoManager.Add(change);

                Remove(itemToDelete, indexInParent);
            }
            isDeleting = false;

            // Fingerprints are reset only if a fingerprinted page or its image was removed;
            // Refactor runs after every removal that reaches this point.
            if (Project.Current != null && hasFpPages)
            {
                Project.Current.ResetFingerPrint();
            }
            if (Project.Current != null)
            {
                Project.Current.Refactor();
            }
        }

        /// <summary>
        /// After undo, the tree goes to single selection and the restored item is selected, except
        /// for project parameters, which are not selected in the tree.
        /// </summary>
        private static void UndoRemoveHierarchical(object sender, ContainerEventArgs e)
        {
            DesignerHelper.ProjectTree.Tree.SelectionMode = SelectionModalities.Single;
            if (!(e.Item is ProjectParameter))
                DesignerHelper.SelectItem(e.Item as IHierarchicalData);
        }

        /// <summary>
        /// Redo removes the item again at the index stored in the change; a sender that is not a
        /// RemoveHierarchicalChange or an item that is not IHierarchicalData is ignored.
        /// </summary>
        private void RedoRemoveHierarchical(object sender, ContainerEventArgs e)
        {
            var change = sender as RemoveHierarchicalChange;
            if (change == null) return;
            var item = e.Item as IHierarchicalData;
            if (item == null) return;

            Remove(item, change.Index);
        }
        #endregion
    }
}
