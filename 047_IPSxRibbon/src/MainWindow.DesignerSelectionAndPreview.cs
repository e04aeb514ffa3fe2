/*
 * Drives the designer's right-hand area. Select tests the type of the chosen tree item, binds it
 * to one properties control and shows that control while hiding the others. For settings items it
 * also asks for an image preview: RefreshSettings queues a (settings, image) request in
 * PreviewItems, guarded by the Synch handle, and wakes one background STA thread running Preview.
 * That thread keeps only the newest request and runs the settings' image-processing and Bates
 * plugins on a temporary stream in OnPreview. OnFinishPreview then runs on the UI dispatcher,
 * writes the result to a temp file, loads it into the image view and rebinds zones. Zone change
 * handlers keep the project tree's selection in step with the selected zone.
 */
namespace IPSxRibbon {
    using IdrsImage;
    using IPSx.Api;
    using RenvaVel;
    using IPSxCore;
    using IPSxDesigner;
    using DraneTia;
    using CyvaTixApi;
    using System.Windows.Controls.Ribbon;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Interop;
    using System.Windows.Threading;

    public partial class MainWindow : RibbonWindow, IProgressListener, IPSxCore.IApplication, IEventListener, INotifyPropertyChanged, IHierarchicalDataClipBoardHost, IException {
        #region Public Properties

        /// <summary>
        /// Exposes the designer grid grdDesigner to callers outside the window.
        /// </summary>
        public Grid GridDesigner {
            get { return grdDesigner; }
        }

        /// <summary>
        /// True while processThread holds a thread; that field is set and cleared elsewhere in the
        /// class.
        /// </summary>
        private bool IsProcessing {
            get { return processThread != null; }
        }

        public ScanMode CurrentScanMode {
            get;
            set;
        }

        /// <summary>
        /// Explicit IApplication implementation that returns the window's own Dispatcher, so core
        /// code can marshal work onto the UI thread.
        /// </summary>
        Dispatcher IPSxCore.IApplication.Dispatcher {
            get { return Dispatcher; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns early for a null item, for re-selecting the current item unless forceUpdate is
        /// set, and outside design mode. Otherwise it ends the pending edit and runs an if/else
        /// chain on the item's type; the first test that matches wins, so a branch for a derived
        /// type must sit above its base type's branch. Only the Settings branch sets properties,
        /// which is then passed to UpdateRightPanel; every other branch passes null.
        /// </summary>
        public void Select(IHierarchicalData item, bool forceUpdate = false) {
            if (item == null || (!forceUpdate && item == lastSelectedItem) || !IsInDesignMode) {
                return;
            }
            FrameworkElement properties = null;
            EndEdit();
            // Selecting a zone makes its owning Settings the current settings, just as selecting a
            // Settings does, before the type-specific panel is chosen.
            if (item is Settings) {
                Selection.Instance.CurrentSettings = item as Settings;
            }
            else if (item is Zone) {
                Selection.Instance.CurrentSettings = item.FindAncestorOfType<Settings>();
            }
            if (item is BatchDefinition) {
                var batchDefinition = item as BatchDefinition;
                // The system flag decides whether a batch shows its fields grid or its plain
                // properties panel; the document branch below follows the same pattern.
                if (SystemVariables.ShowFieldsInBatches) {
                    batchFields.BatchDefinition = batchDefinition;
                    Show(batchFields);
                }
                else {
                    this.batchDefinitionProperties.BatchDefinition = batchDefinition;
                    Show(batchDefinitionProperties);
                }
            }
            else if (item is BatchFieldsDefinition) {
                // A fields node carries no data of its own, so the fields grid is bound to the
                // definition it wraps.
                var batchFieldsDefinition = item as BatchFieldsDefinition;
                batchFields.BatchDefinition = batchFieldsDefinition.Definition;
                Show(batchFields);
                }
            else if (item is DocumentDefinition) {
                var documentDefinition = item as DocumentDefinition;
                if (SystemVariables.ShowFieldsInDocuments) {
                    documentFields.DocumentDefinition = documentDefinition;
                    Show(documentFields);
                }
                else {
                    documentDefinitionProperties.DocumentDefinition = documentDefinition;
                    Show(documentDefinitionProperties);
                }
            }
            else if (item is DocumentFieldsDefinition) {
                var documentFieldsDefinition = item as DocumentFieldsDefinition;
                documentFields.DocumentDefinition = documentFieldsDefinition.Definition;
                Show(documentFields);
            }
            else if (item is OutputType) {
                outputTypeProperties.Initialize(item as OutputType);
                Show(outputTypeProperties);
            }
            else if (item is OutputTypeCollection) {
                Show(this.outputTypesControl);
                // Clearing Outputs first means the setter goes through a change from null even
                // when the same collection is selected again.
                outputTypesControl.Outputs = null;
                outputTypesControl.Outputs = item as OutputTypeCollection;
            }
            else if (item is ProjectProperties) {
                Show(projectProperties);
                // The project panel is bound to Project.Current, not to the selected item.
                projectProperties.Project = Project.Current;
            }
            else if (item is FieldDescriptorCollection) {
                FieldDescriptorCollection fields = item as FieldDescriptorCollection;
                fieldDescriptors.Fields = fields;
                Show(fieldDescriptors);
            }
            else if (item is FieldDescriptor) {
                FieldDescriptor descriptor = item as FieldDescriptor;
                fieldDescriptorProperties.DescriptorProperties.Descriptor = descriptor;
                Show(fieldDescriptorProperties);
            }
            else if (item is PageDefinition) {
                // If the previous selection was not a page, or was a page under a different
                // parent, the parent is selected first so its panel and state are set up. The page
                // panel then replaces it. The recursive call passes forceUpdate false and records
                // the parent as lastSelectedItem.
                if ((lastSelectedItem != null && !(lastSelectedItem is PageDefinition))
                    || (lastSelectedItem is PageDefinition && !lastSelectedItem.Parent.Equals(item.Parent)))
                {
                    Select(item.Parent, false);
                }
                PageDefinition pageItem = item as PageDefinition;
                pageProperties.DataContext = pageItem;
                Show(pageProperties);
            }
            else if (item is SettingsCollection) {
                // A null previous selection also counts as coming from elsewhere, so the parent is
                // selected first in that case too.
                if (lastSelectedItem == null || !(lastSelectedItem is SettingsCollection) || (lastSelectedItem is SettingsCollection && lastSelectedItem.Parent != null && !lastSelectedItem.Parent.Equals(item.Parent))) {
                    Select(item.Parent, false);
                }
                SettingsCollection settings = item as SettingsCollection;
                Show(this.ImageView);
                // With at least one settings, the last one is previewed. The exception is a
                // previous selection that was a zone inside this same collection; then the preview
                // already on screen is kept.
                if (settings.Count > 0) {
                    if (!(lastSelectedItem is Zone) || ((lastSelectedItem as Zone)).FindAncestorOfType<SettingsCollection>() != item) {
                        RefreshSettings(settings.Last(), null);
                    }
                }
                else {
                    // An empty collection has nothing to preview, so the viewer shows the current
                    // image of the nearest page, batch or document definition, in that order.
                    // Failing those it shows the project's current image, or nothing.
                    var pageDefinition = settings.FindAncestorOfType<PageDefinition>();
                    var batchDefinition = settings.FindAncestorOfType<BatchDefinition>();
                    var documentDefinition = settings.FindAncestorOfType<DocumentDefinition>();
                    if (pageDefinition != null) {
                        ImageView.Set(pageDefinition.CurrentImage.Image.Node, null, false, true);
                    }
                    else if (batchDefinition != null) {
                        ImageView.Set(batchDefinition.CurrentImage.Image.Node, null, false, true);
                    }
                    else if (documentDefinition != null) {
                        ImageView.Set(documentDefinition.CurrentImage.Image.Node, null, false, true);
                    }
                    else {
                        Project project = Project.Current;
                        if(project.CurrentImage != null && project.CurrentImage.Image != null){
                            ImageView.Set(project.CurrentImage.Image.Node, null, false, true);
                        }
                        else{
                            ImageView.Set(null, null, false, true);
                        }
                    }
                }
                // A collection has no single zone set, so the viewer's zones, tool and current
                // zone are cleared.
                Show(this.ImageView);
                ImageViewer.Instance.Zones = null;
                ImageViewer.Instance.Tool = Tool.None;
                ImageViewer.Instance.CurrentZone = null;
            }
            else if (item is Settings) {
                //if the lastSelectedItem is a Zone then do not change the image definition as
                //the user has just clicked on a zone
                var tempItem = lastSelectedItem;
                // Returning from one of this settings' own zones clears the viewer's current zone
                // but keeps the image already shown.
                if (lastSelectedItem != null && lastSelectedItem is Zone && (lastSelectedItem as Zone).FindAncestorOfType<Settings>() == item) {
                    ImageViewer.Instance.CurrentZone = null;
                }
                Show(this.ImageView);             
                var settings = item as Settings;

                //to prevent recursive (due to an event triggered) processings we test here...
                if (((settings.Parent).DisplayName.Equals("Outputs", StringComparison.InvariantCultureIgnoreCase) == false)) {
                    // The preview is re-run only when this settings differs from the one owning
                    // the previous selection. Returning from an item under the same settings just
                    // makes the viewer visible again.
                    if (tempItem == null || settings != tempItem.FindAncestorOfType<Settings>()) {
                        RefreshSettings(settings);
                    }
                    else {
                        ImageViewer.Instance.Visibility = System.Windows.Visibility.Visible;
                    }
                    // A "Direct" user interface, when the settings provides one, becomes the
                    // properties panel. ShowProperties starts its edit.
                    properties = settings.GetUserInterface("Direct");
                    if (properties != null) {
                        ShowProperties(properties);
                        if (properties is OperationStackControl) {
                            ((OperationStackControl)properties).Settings = (settings as OperationStackSettings);
                        }
                        var operationStack = properties as OperationStackControl;
                        if (operationStack != null) {
                            // The handler delegate is cached once. Removing it before adding it
                            // keeps a single subscription on the control however often the same
                            // settings is selected.
                            if (imageChanged == null) {
                                imageChanged = DesignerView_ImageChanged;
                            }
                            operationStack.ImageChanged -= imageChanged;
                            operationStack.ImageChanged += imageChanged;
                        }
                    }
                }
                // Without zones, no zone tools are offered. With zones, the viewer is rebound only
                // when the collection differs, and select, edit and insert tools are enabled.
                var settingsZones = settings.Zones;
                if (settingsZones == null) {
                    ImageViewer.Instance.Tool = Tool.None;
                }
                else {
                    if (ImageViewer.Instance.Zones != settingsZones) {
                        ImageViewer.Instance.Zones = settingsZones;
                    }
                    ImageViewer.Instance.Tool = Tool.SelectZone | Tool.Edit | Tool.InsertZone;
                }
            }
            else if (item is Zone) {
                // Coming from a non-zone, or from a zone with another parent, selects the zone's
                // grandparent first to prepare the viewer. The owning Settings is then unselected
                // but expanded so the tree shows the zone under it.
                if (lastSelectedItem == null || !(lastSelectedItem is Zone) || (lastSelectedItem is Zone && lastSelectedItem.Parent != null && !lastSelectedItem.Parent.Equals(item.Parent))) {
                    if (item.Parent != null) {
                        Select(item.Parent.Parent, false);
                        var setting = item.FindAncestorOfType<Settings>();
                        setting.IsSelected = false;
                        setting.IsExpanded = true;
                    }
                }
                // The zone becomes the viewer's current zone and is bound to the zone panel.
                // ShowProperties makes the image view visible if it was hidden.
                ImageViewer.Instance.CurrentZone = item as Zone;
                zoneProperties.Zone = item as Zone;
                ShowProperties(zoneProperties);
            }
            else if (item is BatchDefinitionCollection) {
                batchDefinitionsProperties.BatchDefinitions = item as BatchDefinitionCollection;
                Show(batchDefinitionsProperties);
            }
			else if (item is DocumentDefinitionCollection) {
                documentDefinitionsProperties.DocumentDefinitions = item as DocumentDefinitionCollection;
				Show(documentDefinitionsProperties);
			}
			else if (item is ScriptTypeCollection) {
			    this.scriptTypesProperties.Initialize(item as ScriptTypeCollection);
				Show(scriptTypesProperties);
			}
			else if (item is ScriptType) {
			    this.scriptTypeProperties.Initialize(item as ScriptType);
			    Show(scriptTypeProperties);
			}
			else if (item is DataSourceTypeCollection) {
			    this.dataSourceTypesProperties.Initialize(item as DataSourceTypeCollection);
			    Show(dataSourceTypesProperties);
			}
			else if (item is DataSourceType) {
			    this.dataSourceTypeProperties.Initialize(item as DataSourceType);
			    Show(dataSourceTypeProperties);
			}
			else if (item is PageDefinitionCollection) {
				var pages = item as PageDefinitionCollection;
				pagesProperties.Pages = pages;
				Show(pagesProperties);
			}
			else if (item is ImageDefinitionCollection) {
				// Cleared first for the same reason as Outputs above, so re-selecting the same
				// collection still reaches the setter as a change.
				imageList.Images = null;
				imageList.Images = item as ImageDefinitionCollection;
				Show(imageList);
            }
            else if (item is ProjectParametersCollection) {
                this.parametersControl.Initialize(item as ProjectParametersCollection);
                Show(this.parametersControl);
            }
            else {
                //default, we collapse all
                CollapseAll();
            }

            // A Project is never recorded as the last selection, so the parent and zone
            // comparisons above still see the item chosen before it.
            if(!(item is Project)){
                lastSelectedItem = item;
            }
            // Every item that passes the early return becomes the clipboard's clipped item, so
            // clipboard commands act on the current selection.
            SimpleClipBoard.Instance.ClippedItem = item;
            UpdateRightPanel(properties);
        }

        /// <summary>
        /// Starts an edit on controls that implement IEditableObject and keeps them in
        /// editableObject. Zone properties also force the image view visible, since zones are
        /// edited on the image.
        /// </summary>
        public void ShowProperties(FrameworkElement properties) {
            if (properties is IEditableObject) {
                editableObject = ((IEditableObject)properties);
                editableObject.BeginEdit();
            }
            if (properties == this.zoneProperties && !ImageView.IsVisible) {
                ImageView.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Hooked in OnFinishPreview to the previewed settings' zones. When the last zone is
        /// removed, the host of element properties is emptied and collapsed.
        /// </summary>
        private void zones_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) {
            ZoneCollection zones = sender as ZoneCollection;
            if (zones != null && zones.Count == 0 && UIElementPropertiesExtension.Host != null) {
                UIElementPropertiesExtension.Host.Content = null;
                UIElementPropertiesExtension.Host.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// After any change to a settings' zone list, every zone is re-hooked. Removing before
        /// adding keeps zones that were already hooked at one handler.
        /// </summary>
        private void Zones_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) {
            ZoneCollection collection = sender as ZoneCollection;
            if (collection != null && collection.Any()) {
                foreach (Zone zone in collection) {
                    zone.PropertyChanged -= zone_PropertyChanged;
                    zone.PropertyChanged += zone_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// When a zone becomes selected in the viewer, the same zone is selected in the project
        /// tree unless the tree already has it selected.
        /// </summary>
        private void zone_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            Zone zone = sender as Zone;
            if (zone != null && e.PropertyName == "IsSelected" && zone.IsSelected) {
                if (!DesignerHelper.ProjectTree.Tree.SelectedItems.Contains(zone)) {
                    DesignerHelper.SelectItem(zone);
                }
            }
        }

        /// <summary>
        /// Raised by an operation stack control when its image changes. It re-previews the first
        /// selected tree item; an item that is not a Settings turns into null and RefreshSettings
        /// ignores it. In navigation mode it does nothing.
        /// </summary>
        private void DesignerView_ImageChanged(object sender, EventArgs e) {
            if (IsInNavigationMode) {
                return;
            }
            var items = DesignerHelper.ProjectTree.SelectedItems;
            if (items != null && items.Any()) {
                RefreshSettings(items.First() as Settings);
            }
        }

        /// <summary>
        /// Null settings and navigation mode do nothing, and calls from other threads are re-run on
        /// the UI thread. Without an explicit image, the current image of the nearest
        /// IndexingDefinition is used, else the project's; if there is still none, nothing happens.
        /// </summary>
        private void RefreshSettings(Settings settings, ImageDefinition image = null) {
            if (settings == null) {
                return;
            }
            if (!Dispatcher.CheckAccess()) {
                this.Dispatcher.Invoke(
                    () => {
                        RefreshSettings(settings, image);
                    });
                return;
            }
            if (IsInNavigationMode) {
                return;
            }
            if (image == null) {
                var i = settings != null ? settings.FindAncestorOfType<IndexingDefinition>() : null;
                image = i != null ? i.CurrentImage : Project.Current.CurrentImage;
            }
            if (image == null) {
                return;
            }
            // The wait cursor and modal progress shown here are undone by OnPreview's early
            // returns or by OnFinishPreview.
            Cursor = Cursors.Wait;
            ShowModalProgress();
            // The preview thread is created lazily, once, as a single-threaded apartment thread
            // that runs Preview until _isRunning goes false.
            if(_preview == null){
                _preview = new Thread(new ThreadStart(() => {
                    Preview();
                })) { Name = "PreviewThread" };
                _preview.SetApartmentState(ApartmentState.STA);
                _preview.Start();
            }
            // Synch gates PreviewItems: it is waited on before the list is touched and set
            // afterwards. WakeUp then rouses the preview thread if it is idle.
            Synch.WaitOne();
            PreviewItems.Add(new PreviewItem(settings, image));
            Synch.Set();
            WakeUp.Set();
        }

        /// <summary>
        /// Clears _isRunning under the gate and wakes the thread; it leaves its loop after the pass
        /// it is in.
        /// </summary>
        private void StopPreview() {
            Synch.WaitOne();
            _isRunning = false;
            Synch.Set();
            WakeUp.Set();
        }

        /// <summary>
        /// Runs on the preview thread. Each pass drops stale requests under the gate. For example,
        /// if requests A, B and C queued during a long preview, A and B are removed and only C is
        /// processed. The gate is released before OnPreview, so new requests can queue while it
        /// works. When the list is empty the thread blocks on WakeUp.
        /// </summary>
        private void Preview() {
            _isRunning = true;
            do {
                while (PreviewItems.Count > 0) {
                    Synch.WaitOne();
                    //we take the last item to be processed and clear the others...
                    while (PreviewItems.Count > 1) {
                        PreviewItems.RemoveAt(0);
                    }
                    var item = PreviewItems[0];
                    PreviewItems.RemoveAt(0);
                    Synch.Set();
                    OnPreview(item.Settings, item.Image);
                }
                //processing is done so we wait for an event to occur
                WakeUp.WaitOne();
            } while (_isRunning);
        }

        /// <summary>
        /// Runs on the preview thread and stores a fresh temporary stream in the stream field,
        /// which OnFinishPreview reads. Settings with no parent return null, and a disabled
        /// designer preview returns the unprocessed stream; both paths restore the cursor and hide
        /// progress through the dispatcher. Otherwise each operation is run through ProcessPlugin
        /// and errors are logged. OnFinishPreview is then invoked synchronously, so this thread
        /// waits until the UI has loaded the result.
        /// </summary>
        private StreamContext OnPreview(Settings settings, ImageDefinition sample) {
            //One process per OperationStack (we go until next OperationStack) 
            stream = GlobalContext.NewTemporaryStreamContext();
            //In IDEA mode, 'sample' have been previously freed...
            sample.Image.Free();

            // Resets system and batch variables and pins page and image index to 1, so every
            // preview runs as the first image of a first page.
            stream.Global.SetSystemVariables(null);
            stream.Global.ClearBatchVariables();
            stream.Global.Variables["Page.Index"] = 1;
            stream.Global.Variables["Image.Index"] = 1;
            stream.Global.Image = sample.Image;
            stream.IsImporting = false;
            GlobalContext.Instance.IsExporting = false;

            //As we use this kind of method to trigger updates in controls..
            ImageView.Set(null, null, true, false);
            
            // The previous preview image is freed before this run; OnFinishPreview builds the
            // replacement.
            if(_image != null){
                _image.Free();
            }
            //here we don't clone the idrs image as we ONLY need to transfer from one image plugin to another...
            stream.IdrsImage = sample.Image.IdrsImage;
            //We might stop scanning this image and go on to next without getting a new memory space (avoid further memory leaks)
            if (settings.Parent == null) {
                this.Dispatcher.Invoke(() => { Cursor = Cursors.Arrow; HideModalProgress(); });
                return null;
            }
            if (UserSettings.Current.EnablePreviewInDesigner == false) {
                this.Dispatcher.Invoke(() => { Cursor = Cursors.Arrow; HideModalProgress(); });
                return stream;
            }
            try {
                var settingsEnum = settings.GetAllOperations();
                GlobalContext.SendEvent("bates", null);
                if (settingsEnum != null && settingsEnum.Count() > 0) {
                    foreach (var current in settingsEnum) {
                        ProcessPlugin(stream, current);
                    }
                }
            }
            catch(Exception e) {
                Log.TraceException(e);
            }
            this.Dispatcher.Invoke(
                () => {
                    OnFinishPreview(settings, sample);
                });
            return stream;
        }

        /// <summary>
        /// Runs on the UI thread. The zones CollectionChanged hook moves from the previous zones to
        /// this settings' zones, and the zones get the sample's width, height, depth and resolution
        /// when these can be read. Sample images take their type from the file path; other images
        /// take type and side from their node.
        /// </summary>
        private void OnFinishPreview(Settings settings, ImageDefinition sample) {
            try {
                if (zones != null) {
                    zones.CollectionChanged -= zones_CollectionChanged;
                }
                zones = TryGetZones(settings);
                if (zones != null) {
                    int width, height, depth, resolution;
                    if (sample != null && sample.GetProperties(out width, out height, out depth, out resolution)) {
                        zones.ImageInfo = new ImageInfo(width, height, depth, resolution);
                    }
                    zones.CollectionChanged += zones_CollectionChanged;
                }
                //load the result into the ImageView
                string path = sample.PathOnDisk;
                ImageType imageType = ImageType.Unreadable;
                ImageSide side = ImageSide.Unset;
                if (sample.Image.IsSample) {
                    imageType = IPSxCore.Image.GetFromPath(path);
                }
                else {
                    imageType = sample.Image.Node.ImageType;
                    side = sample.Image.Node.Side;
                }
                // When the plugins left an IDRS image on the stream, it is saved to a new
                // GUID-named temp file and disposed, and the sample is freed. The file is wrapped
                // as a new sample Image with the sample's orientation and its original path as
                // input, added to Node.Pending and shown.
                if(stream.HasIdrsImage){
                    path = System.IO.Path.Combine(FileIO.GetTempPath(), Guid.NewGuid().ToString());
                    stream.IdrsImage.SaveExternal(path);
                    //we should free the idrsImage now
                    stream.IdrsImage.Dispose();
                    stream.IdrsImage = null;

                    sample.Image.Free();

                    _image = new IPSxCore.Image(path , imageType, side);
                    _image.Node.OrientationInDegrees = sample.OrientationInDegrees;
                    _image.Node.Item.SetInput(sample.PathOnDisk, 0);
                    _image.IsSample = true;
                    Node.Pending.Add(_image.Node, false);
                    //should load the temporary image
                    ImageView.Set(_image.Node, null, true, false);
                }
                Selection.Instance.CurrentImageDefinition = sample;
	            //only the settings zones remains
                if (settings != null && settings.Zones != null) {
                    // Zone handlers are re-hooked with remove-then-add so repeated previews of the
                    // same settings subscribe once.
                    settings.Zones.CollectionChanged -= Zones_CollectionChanged;
                    settings.Zones.CollectionChanged += Zones_CollectionChanged;
                    foreach (var current in settings.Zones) {
                        current.PropertyChanged -= zone_PropertyChanged;
                        current.PropertyChanged += zone_PropertyChanged;
                    }
                    // The index only advances when a zone is kept. For example, [T, P, T] with T
                    // temporary loses index 0 to become [P, T]; P is kept at index 0, then index 1
                    // is removed, leaving [P].
                    for (int i = 0; i < settings.Zones.Count; ) {
                        if (settings.Zones[i].IsTemporary) {
                            settings.Zones.RemoveAt(i);
                        }
                        else {
                            ++i;
                        }
                    }
                }
                ImageViewer.Instance.Zones = settings != null ? settings.Zones : null;
                // The image view is shown without collapsing the other panels. A zone already
                // marked selected is restored as the current zone, and zone tools are enabled only
                // when zones exist.
                Show(ImageView, false);
                if (ImageViewer.Instance.Zones != null) {
                    Zone sel = ImageViewer.Instance.Zones.FirstOrDefault(z => { return z.IsSelected; } );
                    if (sel != null) {
                        ImageViewer.Instance.CurrentZone = sel;
                    }
                }
                ImageViewer.Instance.Tool = ImageViewer.Instance.Zones != null ? Tool.SelectZone | Tool.Edit | Tool.InsertZone : Tool.None;
            }
            catch (Exception ex) {
                Log.TraceException(ex);
            }
            // These run even after an exception: the current scanning context is stopped, the
            // cursor restored and progress hidden.
            Node.CurrentScanningContext?.Stop();
            Cursor = Cursors.Arrow;
            HideModalProgress();
        }

        /// <summary>
        /// Only enabled settings whose factory category is "ImageProcessing" or "Bates" run;
        /// everything else is skipped. StoreImage on an operation stack is switched off for the run
        /// and then restored. Free is always called in finally, with a null context if Begin threw.
        /// A failing plugin does not stop the remaining operations.
        /// </summary>
        private void ProcessPlugin(StreamContext stream, Settings settings) {
            if (settings == null ||
                settings.IsDisabled ||
                (!settings.Factory.Category.Equals("ImageProcessing") &&
                !settings.Factory.Category.Equals("Bates"))
                ) {
                return;
            }
            //we should not try to store the image (this is the designer...)
            var input = settings.Factory.CreateInstance(null);

            OperationStackSettings op = settings as OperationStackSettings;
            bool save = false;
            if(op != null){
                save = op.StoreImage;
                op.StoreImage = false;
            }
            IPSxCore.IPluginContext context = null;
            try {
                context = input.Begin(settings);
                context.Stream = stream;
                input.Run(context);
                Reporting.LogData(new RunPluginData(input, context));
                input.End(context);
            }
            catch {
            }
            finally {
                input.Free(context);
            }
            if(op != null){
                op.StoreImage = save;
            }
        }

        /// <summary>
        /// Returns a zone collection only for Settings items and null for everything else, pages
        /// included.
        /// </summary>
        private ZoneCollection TryGetZones(IHierarchicalData item) {
            if (item is PageDefinition) {
                return null;
            }
            if (item is Settings) {
                return ((Settings)item).Zones;
            }
            return null;
        }

        /// <summary>
        /// Collapses every panel, the image view included, then makes each given element visible.
        /// </summary>
        public void Show(List<FrameworkElement> elements) {
            this.CollapseAll();
            foreach (var current in elements) {
                current.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Depth-first search of the logical tree. It returns the element itself if it is an
        /// EditableControl, else the first one found among its descendants, else null.
        /// </summary>
        private EditableControl GetEditableControl(object element) {
            if (element is EditableControl) {
                return element as EditableControl;
            }
            if (element is FrameworkElement) {
                EditableControl editableControl = null;
                foreach(var child in LogicalTreeHelper.GetChildren(element as FrameworkElement)){
                    if((editableControl = GetEditableControl(child)) != null){
                        return editableControl;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Re-runs itself on the UI thread when needed. An EditableControl found in the element
        /// becomes editableObject; if none is found, the stored one stays and BeginEdit is called
        /// on it again. The scroll viewer scvDesigner is hidden while the image view is the shown
        /// element.
        /// </summary>
        public void Show(FrameworkElement element, bool collapseAll = true) {
            if (!Dispatcher.CheckAccess()) {
                this.Dispatcher.Invoke(
                    () => {
                        Show(element, collapseAll);
                    });
                return;
            }
            var edit = GetEditableControl(element);
            if(edit != null){
                editableObject = edit;
            }
            if (editableObject != null) {
                editableObject.BeginEdit();
            }
            if (collapseAll) {
                this.CollapseAllExcept(element);
            }
            element.Visibility = System.Windows.Visibility.Visible;
            scvDesigner.Visibility = element == ImageView ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Collapses every designer panel. Only the image view is spared when passed; any other
        /// element passed in is collapsed too and is made visible afterwards by Show.
        /// </summary>
        public void CollapseAllExcept(FrameworkElement element) {
            if (element != ImageView) {
                ImageView.Visibility = System.Windows.Visibility.Collapsed;
            }
            fieldDescriptorProperties.Visibility = System.Windows.Visibility.Collapsed;
            fieldDescriptors.Visibility = System.Windows.Visibility.Collapsed;
            documentFields.Visibility = System.Windows.Visibility.Collapsed;
            documentDefinitionsProperties.Visibility = System.Windows.Visibility.Collapsed;
            documentDefinitionProperties.Visibility = System.Windows.Visibility.Collapsed;
            batchFields.Visibility = System.Windows.Visibility.Collapsed;
            batchDefinitionsProperties.Visibility = System.Windows.Visibility.Collapsed;
            batchDefinitionProperties.Visibility = System.Windows.Visibility.Collapsed;
            projectProperties.Visibility = System.Windows.Visibility.Collapsed;
            outputTypeProperties.Visibility = System.Windows.Visibility.Collapsed;
            imageList.Visibility = System.Windows.Visibility.Collapsed;
            pagesProperties.Visibility = System.Windows.Visibility.Collapsed;
            pageProperties.Visibility = System.Windows.Visibility.Collapsed;
            scriptTypeProperties.Visibility = System.Windows.Visibility.Collapsed;
            scriptTypesProperties.Visibility = System.Windows.Visibility.Collapsed;
            dataSourceTypeProperties.Visibility = System.Windows.Visibility.Collapsed;
            dataSourceTypesProperties.Visibility = System.Windows.Visibility.Collapsed;
            outputTypesControl.Visibility = System.Windows.Visibility.Collapsed;
            parametersControl.Visibility = Visibility.Collapsed;            
        }

        /// <summary>
        /// Passes null, so the image view is collapsed as well.
        /// </summary>
        public void CollapseAll() {
            CollapseAllExcept(null);
        }

        #endregion Public Methods

        #region IHierarchicalDataHost Members

        /// <summary>
        /// IntPtr.Zero means no handle yet. The handle is created once through the interop helper
        /// and then cached.
        /// </summary>
        private void EnsureWindowHandle() {
            if (windowHandle == IntPtr.Zero) {
                windowHandle = interop.EnsureHandle();
            }
        }

        /// <summary>
        /// Reading the property creates the window handle on first access, so the handle is
        /// available even before the window is shown.
        /// </summary>
        public IntPtr WindowHandle {
            get {
                EnsureWindowHandle();
                return windowHandle;
            }
        }

        #endregion
    }
}
