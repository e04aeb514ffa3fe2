/*
 * Shows, in a tree, the operation settings that apply to the current image, and keeps the image
 * viewer's zones, current zone and properties panel in step with the tree selection. Setting
 * CurrentImage collects the project-level and page-level Settings whose Guid is in the image's
 * Operations, replaces the tree's list only when its members changed, and rebinds the tree.
 * SelectItem routes a Settings or Zone item to selectSettings, which calls RefreshSettings.
 * RefreshSettings reloads the original image, runs the image-processing operations on it for a
 * preview, and gives the viewer the settings' zones. lastSelectedItem, lastZone and
 * firstSelection, shared across handlers, decide when a selection is re-applied.
 */
namespace IPSxDesigner;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using IPSxCore;
using RenvaVel;
using DraneTia;
using CyvaTixApi;
using Image = IPSxCore.Image;

public partial class OperationsTreeControl : UserControl
{
    private Project lastProject;
    /// <summary>
    /// Assigned once in selectSettings.
    /// </summary>
    private EventHandler imageChanged;
    /// <summary>
    /// The item most recently handled by SelectItem. It is used to restore the selection after
    /// visibility or list changes, and it is cleared when the viewer's image changes.
    /// </summary>
    private IHierarchicalData lastSelectedItem;
    /// <summary>
    /// The viewer's current zone, recorded after each tree selection change. It lets a null
    /// selection event reselect the viewer's zone only when that zone differs.
    /// </summary>
    private Zone lastZone;
    private Image currentImage;
    /// <summary>
    /// The preview image built in RefreshSettings from the processed stream.
    /// </summary>
    private Image img;
    /// <summary>
    /// Reset to true on each tree rebind, so a null SelectedItemChanged raised during the rebind is
    /// not handled as a lost selection.
    /// </summary>
    private bool firstSelection = true;
    /// <summary>
    /// The Settings shown in the tree. When an operation stack reports an image change, its first
    /// entry is refreshed.
    /// </summary>
    private ObservableCollection<Settings> list = new ();
    /// <summary>
    /// The Settings last applied by RefreshSettings. Together with the viewer's zones, it lets
    /// repeated unforced calls return early.
    /// </summary>
    private Settings currentSettings;
    /// <summary>
    /// The zone collection observed for CollectionChanged. The handler is detached before the field
    /// is replaced.
    /// </summary>
    private ZoneCollection zones;
    /// <summary>
    /// A temporary stream holding the loaded image. That image is disposed before the next load.
    /// </summary>
    private StreamContext stream;
    /// <summary>
    /// The plugin context of the most recently processed operation.
    /// </summary>
    private IPluginContext context;

    public TreeView Tree => this.tree;

    public bool IsScanning { get; set; }

    public bool IsInDesignMode { get; set; }

    public object SelectedItem => this.tree.SelectedItem;

    public OperationsTreeControl()
    {
        OriginalImage = null;
        Visible = true;
        IsInDesignMode = false;

        this.InitializeComponent();
        this.tree.SelectedItemChanged += this.tree_SelectedItemChanged;

        this.IsVisibleChanged += this.OperationsTreeControl_IsVisibleChanged;
        this.PropagateMouseWheel();

        this.Loaded += this.OperationsTreeControl_Loaded;
    }

    private void OperationsTreeControl_Loaded(object sender, RoutedEventArgs e)
    {
    }

    public bool Visible { get; set; }

    private void OperationsTreeControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        // In design mode, the visibility change is ignored while the viewer is shown.
        if (IsInDesignMode && this.ImageViewer.IsVisible) return;
        if (!(e.NewValue is bool value))
            return;

        // Hiding the control hides the zone properties panel. Showing it again re-applies the
        // tree's selection (forced) or, failing that, the last selected item.
        if (!value)
        {
            this.ZoneProperties.Visibility = Visibility.Hidden;
            return;
        }

        if (this.tree.SelectedItem != null) SelectItem(this.tree.SelectedItem as IHierarchicalData, true);
        else if (this.lastSelectedItem != null) SelectItem(this.lastSelectedItem);
    }

    /// <summary>
    /// Shows a Settings item in three steps. It refreshes the settings' zones and preview unless a
    /// scan is running, and asks PageReader to update the zone collection. Then, when the tree's
    /// selection is a Settings and an image is set, it puts the settings' direct UI into the
    /// Properties panel.
    /// </summary>
    private void selectSettings(Settings settings, bool forceUpdate = false)
    {
        if (settings == null)
            return;

        // Refresh Zones if it's not from scanning process
        if (this.IsScanning is false)
            RefreshSettings(settings, forceUpdate);

        ZoneCollection zoneCollection = settings.Zones;
        if (zoneCollection is not null)
        {
            PageReader.Instance.UpdateAsync(zoneCollection, this.Dispatcher);
        }

        if (this.tree.SelectedItem is Settings)
        {
            if (settings.GetUserInterface("Direct") is FrameworkElement appControl && this.CurrentImage != null)
            {
                if (appControl is OperationStackControl stackControl)
                {
                    // The `as` cast passes null when the settings are not OperationStackSettings.
                    stackControl.Settings = settings as OperationStackSettings;
                }

                this.Properties.Content = appControl;
                this.Properties.Visibility = Visibility.Visible;

                if (appControl is OperationStackControl opControl)
                {
                    this.imageChanged ??= this.DesignerView_ImageChanged;
                    // Detaching before attaching means reselecting the same settings subscribes
                    // the handler only once, so each image change triggers a single refresh.
                    opControl.ImageChanged -= this.DesignerView_ImageChanged;
                    opControl.ImageChanged += this.DesignerView_ImageChanged;

                    opControl.IsVisibleChanged += this.control_IsVisibleChanged;
                }
            }
            else
            {
                // With no UI or no image, the panel is hidden rather than left showing an earlier
                // operation's UI.
                this.Properties.Visibility = Visibility.Hidden;
            }
        }
    }

    private void control_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
    }

    private void DesignerView_ImageChanged(object sender, EventArgs e)
    {
        // forceUpdate makes RefreshSettings rerun even when the settings and zones are unchanged.
        if (this.list.Any()) RefreshSettings(this.list.First(), forceUpdate: true);
    }

    public void ResetLastSelectedItem()
    {
        this.lastSelectedItem = null;
    }

    public void UnselectAll()
    {
        // Deselects by clearing IsSelected on the data item rather than on the tree.
        if (this.tree.SelectedItem != null)
        {
            (this.tree.SelectedItem as IPSxCore.IHierarchicalData).IsSelected = false;
        }
    }

    public void SelectItem(IHierarchicalData item, bool forceUpdate = false)
    {
        Settings currSettings = null;
        // Every request is dropped while the last selection belongs to settings missing from the
        // current image's Operations. ResetLastSelectedItem, or an image change in the viewer,
        // clears lastSelectedItem and lifts this block.
        if (this.lastSelectedItem is not null)
        {
            currSettings = this.lastSelectedItem.FindAncestorOfType<Settings>();
            if (this.CurrentImage is not null && currSettings is Settings && this.CurrentImage.Operations != null && !this.CurrentImage.Operations.Contains(currSettings.Guid))
            {
                item = null;
            }
        }

        if (item == null)
        {
            return;
        }

        if (item is Settings settings)
        {
            this.selectSettings(settings, forceUpdate);
        }
        else if (item is Zone zone)
        {
            // Temp Zone is not under Settings Zone Collection
            if (zone.IsTemporary is true)
            {
                // The owning Settings is selected first, then the zone. The early return skips
                // updating lastSelectedItem for temporary zones.
                Settings settingsOfZone = zone.FindAncestorOfType<Settings>();
                if (settingsOfZone is not null && settingsOfZone.IsSelected is false)
                {
                    settingsOfZone.IsSelected = true;
                }

                zone.IsSelected = true;
                return;
            }

            Settings currentSettings = null;

            // This local holds the Settings owning the previous selection; it is separate from the
            // field of the same name.
            if (this.lastSelectedItem is IHierarchicalData)
            {
                currentSettings = lastSelectedItem.FindAncestorOfType<Settings>();
            }
            else
            {
                currentSettings = null;
            }

            Settings zoneSettings = zone.FindAncestorOfType<Settings>();

            // When Process other item than Settings->Zone
            // the ItemSelected will be ZoneOwner
            // Make sure the selectSettings not executed if item is same ZoneOwner
            if (item == this.lastSelectedItem || (zoneSettings != null && zoneSettings != currentSettings))
            {
                this.selectSettings(zoneSettings, forceUpdate);
            }

            // The viewer and the zone properties panel both point at the chosen zone.
            ImageViewer.Instance.CurrentZone = zone;
            this.ZoneProperties.Zone = zone;
        }
        else
        {
            // Any other item type clears the viewer's zones.
            ImageViewer.Instance.Zones = null;
        }

        if (this.firstSelection)
        {
            this.firstSelection = false;
        }

        // IsSelected is set on the data item after handling it, and the item then becomes the base
        // for later reselection.
        item.IsSelected = true;
        this.lastSelectedItem = item;
    }

    private void tree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
    {
        // After the first selection, a null new value means the tree lost its selection. The
        // viewer's current zone is then reselected, but only if it changed since the last event.
        if (this.firstSelection == false && e.NewValue == null)
        {
            var zone = ImageViewer.Instance.CurrentZone;
            if (this.lastZone != zone)
            {
                this.SelectItem(zone);
            }

            return;
        }

        // In design mode, only lastZone is updated.
        if (IsInDesignMode is false)
        {
            if (this.tree.SelectedItem is not null and IHierarchicalData hierarchicalData)
            {
                this.SelectItem(hierarchicalData);
            }
            else if (this.lastSelectedItem is not null && CurrentImage is not null && CurrentImage.Operations is object)
            {
                this.SelectItem(this.lastSelectedItem);
            }
            else
            {
                this.SelectItem(null);
            }
        }

        this.lastZone = RenvaVel.ImageViewer.Instance.CurrentZone;
    }

    public Image OriginalImage { get; set; }

    public Image CurrentImage
    {
        get => this.currentImage;

        set => this.SetImage(value);
    }

    private void UpdateTree()
    {
        // ItemsSource and selection must be changed on the dispatcher thread, so calls from other
        // threads are re-run there synchronously.
        if (!this.Dispatcher.CheckAccess())
        {
            this.Dispatcher.Invoke(this.UpdateTree);
            return;
        }

        this.firstSelection = true;

        // Assigning the same list instance leaves ItemsSource unchanged; ForceUpdate sets it to
        // null first so the tree rebinds.
        this.tree.ItemsSource = this.list;

        if (this.list is not null)
        {
            foreach (Settings setting in this.list)
            {
                if (setting.Zones is not null && setting.Zones.Contains(this.lastZone))
                {
                    if (this.tree.SelectedItem is null)
                    {
                        this.SelectItem(this.lastSelectedItem, forceUpdate: true);
                    }

                    return;
                }
            }
        }

        // If nothing is selected after the rebind, the last item is reselected with forceUpdate so
        // its zones and preview are rebuilt.
        if (this.tree.SelectedItem is null)
        {
            this.SelectItem(this.lastSelectedItem, forceUpdate: true);
        }
    }

    public void ForceUpdate()
    {
        this.tree.ItemsSource = null;
        this.UpdateTree();
    }

    public void SetImage(Image value, bool forceUpdate = false)
    {
        // The same image without forceUpdate needs no rebuild.
        if (forceUpdate == false && value == this.currentImage)
            return;

        this.currentImage = value;

        ObservableCollection<Settings> list = new ObservableCollection<Settings>();

        this.currentSettings = null;
        Project lockedProject = Project.Current;
        if (lockedProject is not null && value is not null && value.Operations is not null)
        {
            // The list follows the order of the image's Operations Guids. Project-level matches
            // are added once each, and page-level matches are appended by addPageSettingsInList.
            foreach (Guid guid in value.Operations)
            {
                foreach (Settings setting in lockedProject.Operations)
                {
                    if (setting.Guid.Equals(guid))
                    {
                        if (!list.Contains(setting))
                        {
                            list.Add(setting);
                        }
                    }
                }

                foreach (PageDefinition page in lockedProject.Pages)
                {
                    this.addPageSettingsInList(ref list, guid, page);
                }
            }
        }

        // The tree's list is replaced when either list is empty, the counts differ, or a new item
        // is missing from the old list. Otherwise the old instance stays and UpdateTree does not
        // rebind. For example, with old [A,B] and new [B,A], the count and members match, so the
        // old order stays.
        if (this.list == null)
        {
            this.list = list;
        }
        else if (this.list is not null && this.list.Count == 0 || list.Count == 0 || this.list.Count != list.Count)
        {
            this.list = list;
        }
        else
        {
            foreach (Settings setting in list)
            {
                if (!this.list.Contains(setting))
                {
                    this.list = list;
                    break;
                }
            }
        }

        this.UpdateTree();
    }

    /// <summary>
    /// Appends every operation of the page whose Guid matches; a page with no operations adds
    /// nothing.
    /// </summary>
    private void addPageSettingsInList(ref ObservableCollection<Settings> list, Guid guid, PageDefinition page)
    {
        if (page.Operations is not null && page.Operations.Count > 0)
        {
            foreach (Settings pageSetting in page.Operations)
            {
                if (pageSetting.Guid.Equals(guid))
                {
                    list.Add(pageSetting);
                }
            }
        }
    }

    public void RefreshSettings(Settings settings, bool forceUpdate = false)
    {
        if (!this.Dispatcher.CheckAccess())
        {
            this.Dispatcher.Invoke(() =>
            {
                this.RefreshSettings(settings, forceUpdate: forceUpdate);
            });
            return;
        }

        if (this.IsInDesignMode)
        {
            return;
        }

        // With no settings or no image, the viewer's zones are cleared.
        if (settings is null || this.CurrentImage == null)
        {
            ImageViewer.Instance.Zones = null;
            return;
        }

        // An unforced call returns early when these settings are already current and the bound
        // viewer already shows their zones.
        if (forceUpdate is false && this.ImageViewer.Zones == settings.Zones && settings == this.currentSettings)
        {
            return;
        }

        this.currentSettings = settings;

        // Unsubscribing from the previous collection stops its changes from reaching
        // zones_CollectionChanged.
        if (this.zones is not null)
        {
            this.zones.CollectionChanged -= this.zones_CollectionChanged;
        }

        this.zones = settings.Zones;

        // Processing reads OriginalImage because CurrentImage may already be the preview that this
        // method set.
        Image image = this.OriginalImage;
        if (image is not null)
        {
            StreamContext stream = this.RefreshProcessing(settings, image);
            this.zones = this.TryGetZones(settings);
            if (this.zones != null)
            {
                this.zones.ImageInfo = new ImageInfo(image.PixelSize.Width, image.PixelSize.Height, image.BitsPerPixel, image.Resolution);
            }

            if (UserSettings.Current.EnablePreviewInNavigator && stream is not null)
            {
                // The preview copies the original node's type and side, adopts the processed
                // bitmap and carries the original's operation Guids. SelectItem's Operations check
                // therefore still works once the preview becomes CurrentImage.
                this.img = new Image(image.Node.ImageType, image.Node.Side);

                // stream is null when preview is disabled or loading failed, so this block runs
                // only when RefreshProcessing succeeded.
                this.img.Adopt(stream.IdrsImage, true);

                foreach (Guid guid in image.Operations)
                {
                    this.img.AddOperation(guid);
                }

                // The viewer shows the preview, and any running scanning context is stopped.
                ImageViewer.Instance.Set(this.img.Node, null, false, true);
                Node.CurrentScanningContext?.Stop();
            }

            Zone zone = ImageViewer.Instance.CurrentZone;
            ZoneCollection currentZones = ImageViewer.Instance.Zones;
            // Settings without zones get an empty collection, so the viewer always receives one.
            ZoneCollection newZoneCollection = settings.Zones ?? new ZoneCollection();
            if (currentZones is not null && currentZones != newZoneCollection)
            {
                // Temporary zones move from the viewer's collection into the new one and are
                // renamed. For example, a temporary zone drawn while settings A were shown stays
                // visible after switching to settings B.
                IEnumerable<Zone> tempZones = currentZones.Where(z => z.IsTemporary);
                newZoneCollection.AddRange(tempZones);
                foreach (Zone tempZone in tempZones)
                {
                    tempZone.GenerateName();
                }

                currentZones.RemoveRange(tempZones);
            }

            var icurZones = ImageViewer.Instance;
            if (icurZones != null)
            {
                icurZones.Zones = newZoneCollection;
            }

            // The previous current zone is kept only if the new collection contains it.
            if (newZoneCollection.Contains(zone))
            {
                ImageViewer.Instance.CurrentZone = zone;
            }

            if (this.zones != null)
            {
                this.zones.ImageInfo = image.Info;
                // Removing the handler before adding it means it is attached only once.
                this.zones.CollectionChanged -= this.zones_CollectionChanged;
                this.zones.CollectionChanged += this.zones_CollectionChanged;
            }

            if (UserSettings.Current.EnablePreviewInNavigator && stream is not null)
            {
                // Setting the field rather than the property avoids calling SetImage, so
                // CurrentImage returns the preview without rebuilding the tree.
                this.currentImage = this.img;
            }
        }
    }

    private void zones_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        // When the last zone is removed, the shared properties host is emptied and hidden. A
        // non-empty collection, or no host, leaves it alone.
        if (UIElementPropertiesExtension.Host is null)
        {
            return;
        }

        if (sender is not ZoneCollection collection)
        {
            return;
        }

        if (collection.Count > 0)
        {
            return;
        }

        UIElementPropertiesExtension.Host.Content = null;
        UIElementPropertiesExtension.Host.Visibility = System.Windows.Visibility.Hidden;
    }

    private ZoneCollection TryGetZones(IHierarchicalData item)
    {
        if (!(item is Settings operationSettings))
        {
            return null;
        }

        return operationSettings.Zones;
    }

    private StreamContext RefreshProcessing(Settings settings, Image image)
    {
        // The previous load's image is disposed first, even when preview is now off.
        if (this.stream is not null && this.stream.HasIdrsImage)
        {
            this.stream.IdrsImage.Dispose();
        }

        if (!UserSettings.Current.EnablePreviewInNavigator)
        {
            return null;
        }

        // Each refresh creates a new temporary stream context that is marked as not importing.
        this.stream = GlobalContext.NewTemporaryStreamContext();
        this.stream.IsImporting = false;

        try
        {
            var idrsImageIO = new IDRSNET.CImageIO(Idrs.Instance);
            if (File.Exists(image.PathOnDisk) == false)
            {
                Debugger.Break();
            }

            // Load failures are written to the console and return null, so no preview is built.
            IDRSNET.CImage idrsImage = idrsImageIO.LoadImage(image.PathOnDisk);
            this.stream.IdrsImage = idrsImage;
            idrsImageIO.Dispose();
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex.ToString());
            return null;
        }

        // Settings without a parent still load the image but run no operations and return null.
        if (settings.Parent is null)
        {
            return null;
        }

        // Execute all available operations
        var allOperations = settings.GetAllOperations();
        if (allOperations != null)
        {
            if ((allOperations is IEnumerable<Settings>) == true && allOperations.Count() > 0)
            {
                foreach (var operation in allOperations)
                {
                    // Each operation gets the same stream, in the order GetAllOperations returns
                    // them.
                    ProcessPlugin(stream, operation);
                }
            }
        }

        return stream;
    }

    private void ProcessPlugin(StreamContext stream, Settings settings)
    {
        // Only plugins in the ImageProcessing category run.
        if (settings.Factory.Category.Equals("ImageProcessing") is false)
            return;

        Plugin plugin = settings.Factory.CreateInstance(null);

        var operationStackSettings = settings as OperationStackSettings;
        // StoreImage is switched off for this run and restored afterwards, leaving the settings as
        // they were.
        bool storeImage = operationStackSettings.StoreImage;
        operationStackSettings.StoreImage = false;

        // Begin, Run, log, End and Free all use the same context, whose Stream is the shared
        // preview stream.
        this.context = plugin.Begin(settings);
        this.context.Stream = stream;

        plugin.Run(this.context);

        Reporting.LogData(new RunPluginData(plugin, this.context));
        plugin.End(this.context);
        plugin.Free(this.context);

        operationStackSettings.StoreImage = storeImage;
    }

    //--------------------------------properties----------------------------------//
    public static readonly DependencyProperty ImageViewerProperty = DependencyProperty.Register("ImageViewer", typeof(ImageViewer), typeof(OperationsTreeControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(OnImageViewerChanged)));

    /// <summary>
    /// The dependency property binds two-way by default, and its change callback moves the
    /// ImageChanged subscription from the old viewer to the new one.
    /// </summary>
    public ImageViewer ImageViewer
    {
        get => (ImageViewer)this.GetValue(ImageViewerProperty);
        set => this.SetValue(ImageViewerProperty, value);
    }

    //--------------------------------popups-events-------------------------------//
    private void ImageViewer_ImageChanged(object sender)
    {
        // A new image in the viewer drops the remembered selection, so SelectItem's stale-settings
        // check no longer blocks requests.
        this.lastSelectedItem = null;
    }

    // --------------------------------callbacks-----------------------------------//
    private static void OnImageViewerChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
    {
        var ops = obj as OperationsTreeControl;

        var origImageViewer = args.OldValue as ImageViewer;
        if (origImageViewer != null)
        {
            // Unsubscribing from the old viewer keeps it from resetting this control's selection
            // after it is replaced.
            origImageViewer.ImageChanged -= ops.ImageViewer_ImageChanged;
        }

        if (args.NewValue is ImageViewer)
        {
            (args.NewValue as ImageViewer).ImageChanged += ops.ImageViewer_ImageChanged;
        }
    }

    //---------------------------------drag and drop callbacks--------------------//
    private static bool CanDropSimpleCallback(SimpleDropInfo info)
    {
        // Both drop callbacks refuse every drop; the public Func properties expose them as
        // delegates.
        return false;
    }

    public static Func<SimpleDropInfo, bool> CanDropSimpleCallbackFunc => CanDropSimpleCallback;

    private static bool CanDropCallback(DropInfo info)
    {
        return false;
    }

    public static Func<DropInfo, bool> CanDropCallbackFunc => CanDropCallback;
}
