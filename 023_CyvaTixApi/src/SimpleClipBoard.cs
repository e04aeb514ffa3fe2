using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using IPSxCore;

namespace CyvaTixApi
{
    /// <summary>
    /// Simple clipboard for hierarchical data items.
    /// </summary>
    public class SimpleClipBoard
    {
        #region members
        private static SimpleClipBoard _instance;

        /// <summary>
        /// Callback to select item in the main Project Tab Tree.
        /// </summary>
        public static Action<IHierarchicalData, int> SelectItemCallBack;

        /// <summary>
        /// Gets a single instance of simple clipboard
        /// </summary>
        public static SimpleClipBoard Instance
        {
            get
            {
                // Note: no need for protecting instance creation because this instance will be created in main UI thread.
                return _instance ?? (_instance = new SimpleClipBoard());
            }
        }

        private SimpleClipBoard()
        {
            ClippedItem = null;
            this.clippedList.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(this.clippedList_CollectionChanged);
        }

        /// <summary>
        /// Event managed when copied item collection changed.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event arguments</param>
        private void clippedList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Clipboard custom host property
        /// </summary>
        private IHierarchicalDataClipBoardHost host;

        private ClippedItemCollection clippedList = new ClippedItemCollection();

        #region events

        /// <summary>
        /// Occurs when the copied item in the browser changes.
        /// </summary>
        public event ClippedItemsChangedEventHandler OnCopiedItemsChanged;

        /// <summary>
        /// Occurs when the cutted item in the browser changes.
        /// </summary>
        public event ClippedItemsChangedEventHandler OnCutItemsChanged;

        /// <summary>
        /// Occurs when the pasted item in the browser changes.
        /// </summary>
        public event ClippedItemsChangedEventHandler OnPastedItemsChanged;
        #endregion events

        #region events routed

        /// <summary>
        /// Clipboard item changed routed event.
        /// </summary>
        public static readonly RoutedEvent ClippedItemsChangedEvent = EventManager.RegisterRoutedEvent(
            "ClippedItemsChanged", RoutingStrategy.Bubble, typeof(ClippedItemsChangedEventHandler), typeof(SimpleClipBoard));
        #endregion events routed

        #endregion members
        #region properties

        /// <summary>
        /// Gets the item on clipboard
        /// </summary>
        public IHierarchicalData ClippedItem { get; set; }

        /// <summary>
        /// Use this property to set a custom clipboard host used in application.
        /// </summary>
        public IHierarchicalDataClipBoardHost Host
        {
            // Host must be set before any command handler runs, since they all read
            // Host.ClipboardItems.
            private get { return this.host; }
            set { this.host = value; }
        }

        #endregion properties
        #region methods
        /// <summary>
        /// Clear copied item collection.
        /// </summary>
        public void ClearClippedList()
        {
            this.clippedList.Clear();
        }

        /// <summary>
        /// Indicates whether the command can be executed for the specified parameter and property of the current item
        /// </summary>
        /// <param name="sender">The sender control</param>
        /// <param name="e">Arguments about the event</param>
        public void CanCopy(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            if (Host.ClipboardItems != null && Host.ClipboardItems.Count > 0)
            {
                // Only the first selected item decides whether Copy is enabled.
                e.CanExecute = Host.ClipboardItems[0].IsMovable;
            }
            else
            {
                e.CanExecute = (this.ClippedItem != null) && this.ClippedItem.IsMovable;
            }
        }

        /// <summary>
        /// Copies the item tree that is clipped to the Clipboard
        /// </summary>
        public void Copy(object sender, System.Windows.Input.ExecutedRoutedEventArgs e, bool clear = true)
        {

            // Passing clear as false lets a caller add to what is already clipped.
            if (clear)
            {
                this.clippedList.Clear();
            }

            // The Host selection takes precedence over ClippedItem.
            if (Host.ClipboardItems != null && Host.ClipboardItems.Count > 0)
            {
                foreach (var item in Host.ClipboardItems)
                {
                    this.clippedList.Add(item);
                }
            }
            else
            {
                this.clippedList.Add(this.ClippedItem);
            }

            //if not clipboard image and metier file selected
            if (!System.Windows.Clipboard.ContainsImage() && this.ClippedItem is PageDefinition)
            {
                //send the current image on Windows clipboard (for outside copy)
                if ((this.ClippedItem as PageDefinition).CurrentImage.Image.GetBitmapSource() != null)
                {
                    System.Windows.Clipboard.SetImage((this.ClippedItem as PageDefinition).CurrentImage.Image.GetBitmapSource());
                }
                else if (this.ClippedItem is ImageDefinition)
                {
                    System.Windows.Clipboard.SetImage((this.ClippedItem as ImageDefinition).Image.GetBitmapSource());
                }
            }

            // Handlers receive the live clippedList, not a snapshot.
            if (OnCopiedItemsChanged != null)
            {
                ClippedItemEventArgs args = new ClippedItemEventArgs(ClippedItemsChangedEvent, this.clippedList);
                OnCopiedItemsChanged(this, args);
            }
        }

        /// <summary>
        /// Indicates whether the command can be executed for the specified parameter and property of the current part.
        /// </summary>
        /// <param name="sender">The sender control</param>
        /// <param name="e">Arguments about the event</param>
        public void CanCut(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            if (Host.ClipboardItems != null && Host.ClipboardItems.Count > 0)
            {
                // Host selections need both movable and removable; the ClippedItem fallback needs
                // only movable.
                e.CanExecute = Host.ClipboardItems[0].IsMovable && Host.ClipboardItems[0].IsRemovable;
            }
            else
            {
                e.CanExecute = (this.ClippedItem != null) && this.ClippedItem.IsMovable;
            }

        }

        /// <summary>
        /// Copies the selected items to the clipboard, and then removes them from their parent.
        /// </summary>
        public void Cut(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // Cut always empties the list first. Only the Host selection is cut; without one the
            // list stays empty and the event still fires.
            this.clippedList.Clear();

            if (Host.ClipboardItems != null && Host.ClipboardItems.Count > 0)
            {
                // After the loop, parent and index describe the last selected item: the item
                // itself and its index before removal. The selection callback receives these.
                int index = -1;
                IHierarchicalData parent = null;

                foreach (var item in Host.ClipboardItems)
                {
                    parent = item;
                    IHierarchicalData data = item.Parent;
                    index = data.Children.IndexOf(item);
                    // The undo entry is created while the item is still in data.Children.
                    UndoManager.Add(new RemoveHierarchicalChange(item));
                    data.Children.Remove(item);
                    // A clone is stored rather than the removed instance.
                    this.clippedList.Add(item.Clone() as IHierarchicalData);
                }
                if (index != -1 && parent != null)
                {
                    SelectItemCallBack(parent, index);
                }
            }

            if (OnCutItemsChanged != null)
            {
                ClippedItemEventArgs args = new ClippedItemEventArgs(ClippedItemsChangedEvent, this.clippedList);
                OnCutItemsChanged(this, args);
            }
        }

        /// <summary>
        /// Unlike Cut, this appends to the existing list and falls back to ClippedItem when the
        /// Host has no selection.
        /// </summary>
        public void CutWithoutClear(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            if (Host.ClipboardItems != null && Host.ClipboardItems.Count > 0)
            {
                foreach (var item in Host.ClipboardItems)
                {
                    IHierarchicalData data = item.Parent;
                    UndoManager.Add(new RemoveHierarchicalChange(item));
                    data.Children.Remove(item);
                    this.clippedList.Add(item.Clone() as IHierarchicalData);
                }
            }
            else
            {
                IHierarchicalData parent = this.ClippedItem.Parent;
                UndoManager.Add(new RemoveHierarchicalChange(this.ClippedItem));
                parent.Children.Remove(this.ClippedItem);
                this.clippedList.Add(this.ClippedItem.Clone() as IHierarchicalData);
                // The clone gets the original's PathOnDisk. It is found as the last entry with the
                // same display name.
                if (this.ClippedItem is ImageDefinition && this.clippedList.Count > 0)
                {
                    (this.clippedList.Last(x => x.DisplayName == this.ClippedItem.DisplayName) as ImageDefinition).PathOnDisk = (this.ClippedItem as ImageDefinition).PathOnDisk;
                }
            }

            if (OnCutItemsChanged != null)
            {
                ClippedItemEventArgs args = new ClippedItemEventArgs(ClippedItemsChangedEvent, this.clippedList);
                OnCutItemsChanged(this, args);
            }
        }

        /// <summary>
        /// Indicates whether the command can be executed for the specified parameter and property of the current item.
        /// </summary>
        /// <param name="sender">The sender control</param>
        /// <param name="e">Arguments about the event</param>
        public void CanPaste(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.CanPaste();
        }

        /// <summary>
        /// Indicates whether the command can be pasted for current item
        /// </summary>
        /// <returns>True if item can be pasted, false except</returns>
        public bool CanPaste()
        {
            return (this.ClippedHaveSameType || this.ClippedListAndSelectedItemsAreCompatible);
        }

        /// <summary>
        /// Inserts the contents of the Clipboard object at the insertion point or over a current selection.
        /// </summary>
        public void Paste(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // Nothing is inserted unless the Host has a selection compatible with the clipped
            // list. The event and Refactor still run.
            if (Host.ClipboardItems != null && Host.ClipboardItems.Count > 0
                && this.ClippedListAndSelectedItemsAreCompatible)
            {
                //special case
                if (ClippedHaveSameType)
                {
                    bool neededApplyFingerPrint = false;
                    IHierarchicalData selParent = Host.ClipboardItems[0].Parent;
                    int selectedIndex = selParent.Children.IndexOf(Host.ClipboardItems[0]);
                    IHierarchicalData selItem = null;
                    ClippedItemCollection items = new ClippedItemCollection();
                    for (int i = 0; i < this.clippedList.Count; i++)
                    {
                        IHierarchicalData toInsert = this.clippedList[i].Clone() as IHierarchicalData;
                        bool copy = false;
                        if (toInsert != null)
                        {
                            // Checked before the clone gets its Parent and before it is inserted,
                            // so the clone cannot match its own name.
                            copy = selParent.Children.Cast<IHierarchicalData>().Any(item => item.DisplayName.Equals(toInsert.DisplayName));
                            toInsert.Parent = selParent;
                        }
                        // Removing first means the clone is never present twice. The insert index
                        // selectedIndex + 1 + i keeps the clipped order right after the selected
                        // item: with the selection at 2 and three items, they land at 3, 4 and 5.
                        selParent.Children.Remove(toInsert);
                        selParent.Children.Insert(selectedIndex + 1 + i, toInsert);
                        // Settings keep their clipped name even when it clashes with a sibling.
                        if (!(toInsert is Settings))
                        {
                            // On a clash, HierarchicalData items are renamed from the source
                            // item's name within selParent; other items use the parameterless
                            // GenerateName.
                            if (copy)
                            {
                                if (toInsert is HierarchicalData)
                                {
                                    (toInsert as HierarchicalData).GenerateName(this.clippedList[i].DisplayName, selParent);
                                }
                                else
                                {
                                    toInsert.GenerateName();
                                }
                            }
                            else if (!(toInsert is IndexingDefinition) || (toInsert is PageDefinition))
                            {
                                //Do not rename indexing definition as it is used by document extraction settings.
                                toInsert.GenerateName(this.clippedList[i].DisplayName, selParent);
                            }
                        }
                        PageDefinition page = toInsert as PageDefinition;
                        // Accumulated with |= so the fingerprint reset runs once after the loop,
                        // when any pasted page has fingerprinting enabled.
                        neededApplyFingerPrint |= page != null && page.EnableFingerPrint;
                        items.Add(toInsert);
                        if (toInsert is IndexingDefinition)
                        {
                            // Images of a pasted indexing definition are upgraded against the
                            // project's samples directory.
                            var projectPath = Path.Combine(Project.Current.GetProjectPath(), SystemVariables.GetRelativeSamplesDir());
                            foreach (var image in (toInsert as IndexingDefinition).CurrentImages)
                            {
                                image.Upgrade(Path.Combine(projectPath));
                            }
                        }
                        selItem = toInsert;
                        //Register the change for undo
                        UndoManager.Add(new AddHierarchicalChange(toInsert));
                    }
                    if (selItem != null)
                    {
                        // Selection moves to the last inserted item, at its index after all
                        // inserts.
                        SelectItemCallBack(selItem, selItem.Parent.Children.IndexOf(selItem));
                    }
                    if (Project.Current != null && neededApplyFingerPrint)
                    {
                        Project.Current.ResetFingerPrint();
                    }
                }
                else
                {
                    //Paste from buffer to existing selected items
                    IHierarchicalData selParent = this.Host.ClipboardItems.First();
                    //If image(s) was (were) copy, paste them at the end of already set images
                    if (selParent is ImageDefinitionCollection &&
                        this.clippedList.First() is ImageDefinition)
                    {
                        // The image collection's parent page decides whether a fingerprint reset
                        // follows.
                        PageDefinition page = selParent.Parent as PageDefinition;
                        bool neededApplyFingerPrint = page != null && page.EnableFingerPrint;
                        foreach (IHierarchicalData item in this.clippedList)
                        {
                            ImageDefinition image = item as ImageDefinition;
                            ImageDefinitionCollection imageCollection = selParent as ImageDefinitionCollection;
                            if (image != null)
                            {
                                // Images are added by their file path, not as clones of the
                                // clipped objects.
                                imageCollection.AddImage(image.PathOnDisk);
                            }
                        }
                        if (Project.Current != null && neededApplyFingerPrint)
                        {
                            Project.Current.ResetFingerPrint();
                        }
                    }
                    else
                    {
                        bool neededApplyFingerPrint = false;
                        foreach (IHierarchicalData item in this.clippedList)
                        {
                            // Creates copy of item to due to the fact that the same
                            // reference can not be entracted to different tree
                            IHierarchicalData toInsert = item.Clone() as IHierarchicalData;
                            if (toInsert != null && Project.Current != null)
                            {
                                string newPageDefinitionName = null;
                                //if paste a parameter at project root
                                if (toInsert is ProjectParameter && Project.Current != null)
                                {
                                    // Parameters always go to the project parameter list, whatever
                                    // was selected.
                                    selParent = Project.Current.Parameters;
                                    toInsert.GenerateName(toInsert.DisplayName, selParent);
                                }
                                //Special case files
                                PageDefinition selItem = toInsert as PageDefinition;
                                neededApplyFingerPrint |= selItem != null && selItem.EnableFingerPrint;
                                // A page with no project has its first image copied into the
                                // samples directory. It then takes a unique page name, applied
                                // after the branches below.
                                if (selItem != null && toInsert.GetProject() == null)
                                {
                                    //Specific to duplicating a document not linked to a project
                                    CopyImageOnDisk(selItem.CurrentImages.FirstOrDefault<ImageDefinition>(), selItem.CurrentImages);
                                    toInsert.Parent = selParent;
                                    newPageDefinitionName = Project.Current != null ? Project.Current.GetUniquePageDefinitionName() : null;
                                }
                                else
                                {
                                    if (toInsert is IndexingDefinition)
                                    {
                                        toInsert.Parent = selParent;
                                        toInsert.GenerateName();
                                        //update the new indexing definition images
                                        var projectPath = Path.Combine(Project.Current.GetProjectPath(), SystemVariables.GetRelativeSamplesDir());
                                        foreach (var image in (toInsert as IndexingDefinition).CurrentImages)
                                        {
                                            image.Upgrade(projectPath);
                                        }
                                    }
                                    else
                                    {
                                        // Field descriptors are pasted into the fields of the first batch or document
                                        if (toInsert is FieldDescriptor)
                                        {
                                            if (selParent is BatchFieldsDefinition)
                                            {
                                                // Field descriptors pasted on a fields node go to
                                                // the first batch or first document, so at least one
                                                // must exist.
                                                selParent = Project.Current.Batches[0].Fields;
                                            }
                                            if (selParent is DocumentFieldsDefinition)
                                            {
                                                selParent = Project.Current.Documents[0].Fields;
                                            }
                                        }

                                        toInsert.Parent = selParent;
                                        // Only a name clash triggers a rename. Images and settings
                                        // are never renamed here.
                                        if (!(toInsert is ImageDefinition) && !(toInsert is Settings) && selParent.Children.OfType<IHierarchicalData>().FirstOrDefault(x => x.DisplayName == toInsert.DisplayName) != null)
                                        {
                                            //"Resolve" name conflict by assigning index.
                                            toInsert.GenerateName();
                                        }
                                    }
                                }
                                if (newPageDefinitionName != null)
                                {
                                    toInsert.DisplayName = newPageDefinitionName;
                                }
                                selParent.Children.Remove(toInsert);
                                // Items in this branch are always appended at the end of the
                                // target's children.
                                selParent.Children.Insert(selParent.Children.Count, toInsert);
                                UndoManager.Add(new AddHierarchicalChange(toInsert));
                            }
                        }
                        if (Project.Current != null && neededApplyFingerPrint)
                        {
                            Project.Current.ResetFingerPrint();
                        }
                    }
                }
            }
            if (OnPastedItemsChanged != null)
            {
                ClippedItemEventArgs args = new ClippedItemEventArgs(ClippedItemsChangedEvent, this.clippedList);
                OnPastedItemsChanged(this, args);
            }
            //If paste something, do a refactor.
            if (Project.Current != null)
            {
                // Refactor runs on every paste call, even when the guard above let nothing
                // through.
                Project.Current.Refactor();
            }
        }
        #endregion methods

        /// <summary>
        /// Copy an image from "outside" the workspace before the paste
        /// So that the image is on the workspace document directory
        /// </summary>
        private static void CopyImageOnDisk(ImageDefinition image, IHierarchicalData parent)
        {
            // A page without images copies nothing.
            if (image == null)
            {
                return;
            }
            string dirName = Path.GetDirectoryName(image.PathOnDisk);
            //if not yet on a document directory, used to copy image from outside
            string projectPath = Path.Combine(Project.Current.GetProjectPath(), SystemVariables.GetRelativeSamplesDir());
            // Exact string comparison, so a path that differs in case or a trailing separator
            // counts as outside the samples directory.
            if (!dirName.Equals(projectPath))
            {
                //Specific to duplicating a document not linked to a project and to paste image from outside
                //the project
                string imageSource = image.PathOnDisk;
                // A path that does not exist as given is tried relative to the project path. If it
                // is still missing, the image keeps its old path.
                if (!File.Exists(imageSource))
                {
                    imageSource = Path.Combine(Project.Current.Path, imageSource);
                }
                if (!File.Exists(imageSource))
                {
                    return;
                }
                // The destination file name is the image's display name.
                string destFullFileName = Path.Combine(projectPath, image.DisplayName);

                // An existing file is never overwritten, and PathOnDisk then keeps pointing at the
                // source.
                if (!File.Exists(destFullFileName))
                {
                    FileIO.PrepareWrite(destFullFileName, 0, 0);
                    File.Copy(imageSource, destFullFileName);
                    image.PathOnDisk = destFullFileName;
                }
            }
        }

        /// <summary>
        /// If current item can accept sub-node copied list and copied list is not empty and first item is not null.
        /// </summary>
        /// <returns>True if it's possible to copy/paste to target item, false except.</returns>
        private bool ClippedListAndSelectedItemsAreCompatible
        {
            get
            {
                // Requires a non-empty clipped list with a non-null first item and at least one
                // selected item. Only these first items are compared.
                if (this.clippedList.Count == 0 || this.clippedList[0] == null || this.Host.ClipboardItems == null || this.Host.ClipboardItems.Count == 0)
                {
                    return false;
                }
                IHierarchicalData firstNewContentItem = this.clippedList[0];
                IHierarchicalData firstSelectedItem = this.Host.ClipboardItems[0];

                Type newType = firstNewContentItem.GetType();
                Type type = firstSelectedItem.GetType();

                // Same exact type means pasting beside a sibling.
                if (newType.Equals(type))
                {
                    return true;
                }
                if (firstNewContentItem is PageDefinition && firstSelectedItem is PageDefinitionCollection)
                {
                    return true;
                }
                else if (firstNewContentItem is Settings && firstSelectedItem is SettingsCollection)
                {
                    return true;
                }
                else if (firstNewContentItem is DocumentDefinition && firstSelectedItem is DocumentDefinitionCollection)
                {
                    return true;
                }
                else if (firstNewContentItem is BatchDefinition && firstSelectedItem is BatchDefinitionCollection)
                {
                    return true;
                }
                else if (firstNewContentItem is OutputType && firstSelectedItem is OutputTypeCollection)
                {
                    return true;
                }
                else if (firstNewContentItem is ScriptType && firstSelectedItem is ScriptTypeCollection)
                {
                    return true;
                }
                else if (firstNewContentItem is DataSourceType && firstSelectedItem is DataSourceTypeCollection)
                {
                    return true;
                }
                else if (firstNewContentItem is FieldDescriptor && (
                    firstSelectedItem is BatchFieldsDefinition || firstSelectedItem is DocumentFieldsDefinition || firstSelectedItem is FieldDescriptorCollection))
                {
                    return true;
                }
                else if (firstNewContentItem is ImageDefinition && firstSelectedItem is ImageDefinitionCollection)
                {
                    return true;
                }
                else if (firstNewContentItem is ProjectParameter && firstSelectedItem is ProjectParametersCollection)
                {
                    return true;
                }
                else if (firstNewContentItem is Zone && firstSelectedItem.GetType().ToString() == "DraneTia.ExtractSettings")
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// If copied first item is not null and current item and copied item are same type.
        /// </summary>
        /// <returns>True if so, false except.</returns>
        private bool ClippedHaveSameType
        {
            get
            {
                if (this.clippedList.Count == 0 || this.clippedList.First() == null || this.ClippedItem == null)
                {
                    return false;
                }
                // Compares against ClippedItem, the single current item, not against the Host
                // selection. Paste uses this to pick the sibling-insert branch over the
                // insert-into-container branch.
                return this.clippedList[0].GetType().Equals(this.ClippedItem.GetType());
            }
        }
    }
}
