/*
 * Builds the main window's whole visual tree in code and keeps nearly every control in an internal
 * field, so the rest of the partial class can reach them by name. It also reacts to tree and list
 * selection. InitializeComponent fills two shared roots in a fixed order. MainContent, a
 * DockPanel, receives the ribbon, the path bar, the status bar and then the three-pane main area.
 * MainGrid stacks MainContent under the overlay canvases, the open-menu button and the
 * application-menu popup. The small static helpers at the end do the repeated work of adding
 * items, children and grid columns.
 */
using System;
using System.Runtime.CompilerServices;
using RenvaVel;
using IPSxCore;
using IPSxDesigner;
using IPSxManager;
using DraneTia;
using CyvaTixApi;
using Microsoft.Win32;
using System.Windows.Controls.Ribbon;
using Next;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Controls;
using System.IO;
using IPSx.Api;
using System.ComponentModel;
using System.Windows.Controls.Primitives;
using WPFLocalizeExtension.Engine;
using Image = System.Windows.Controls.Image;
using MessageBox = System.Windows.MessageBox;
using Point = System.Windows.Point;
using Orientation = System.Windows.Controls.Orientation;
using Panel = System.Windows.Controls.Panel;
using TextBox = System.Windows.Controls.TextBox;
using WpfControls = System.Windows.Controls;
using WpfShapes = System.Windows.Shapes;
using RibbonControls = System.Windows.Controls.Ribbon;

namespace IPSxRibbon
{
    #region VariableMetaData

    /// <summary>
    /// The values are given explicitly, so casting to or from int gives 0 for LeftToRight and 1 for
    /// RightToLeft.
    /// </summary>
    public enum LanguageDirectionEnum
    {
        LeftToRight = 0,
        RightToLeft = 1
    }

    /// <summary>
    /// An immutable value: UserName is fixed by the constructor. A default(ServiceSettings) holds a
    /// null UserName.
    /// </summary>
    public struct ServiceSettings
    {
        public readonly string UserName;

        public ServiceSettings(string userName)
        {
            UserName = userName;
        }
    }

    /// <summary>
    /// An immutable carrier for three thumbnail options, all set once by the constructor. A default
    /// instance has false and two nulls.
    /// </summary>
    public struct ThumbnailSettings
    {
        public readonly bool ShowThumbnailText;
        public readonly string ThumbnailSizeProp;
        public readonly string ThumbnailContent;

        public ThumbnailSettings(bool showThumbnailText, string thumbnailSizeProp, string thumbnailFile)
        {
            ShowThumbnailText = showThumbnailText;
            ThumbnailSizeProp = thumbnailSizeProp;
            // The constructor's thumbnailFile argument is stored in ThumbnailContent.
            ThumbnailContent = thumbnailFile;
        }
    }
    #endregion

    public partial class MainWindow : IProgressListener, IApplication, IEventListener, INotifyPropertyChanged, IHierarchicalDataClipBoardHost, IException
    {
        #region Events

        /// <summary>
        /// Runs for selection changes from the tree, a tree item or a list item. Senders of any
        /// other type are ignored, as are empty or null selections. Only the first selected item is
        /// used.
        /// </summary>
        private void OnSelectionChanged(object sender, SelectionChangedEvent args)
        {
            // Stops at a null list or a count of 0, so the [0] index below cannot go out of range.
            if (args.Items == null || args.Items.Count < 1)
                return;

            if (!(sender is IPSxDesigner.TreeView || sender is TreeItem || sender is ListItem))
                return;

            // With several items selected, only the first one drives the global node and the Show
            // call.
            var item = args.Items[0];
            if (item == null)
                return;

            // Project and batch nodes become the global node themselves. A page makes its
            // RealParent the global node instead. Any other node type leaves the global node
            // unchanged. The global node is updated before Show runs.
            var node = item.Node;
            if (node.Type == ItemType.Project || node.Type == ItemType.Batch)
                GlobalContext.Instance.SetNode(node);

            if (node.Type == ItemType.Page)
                GlobalContext.Instance.SetNode(node.RealParent);

            // The last argument is false only for a single click on a list item. A double click on
            // a list item (ClickCount 2) gives true, and so does any selection from the tree,
            // whatever its click count.
            Show(item.Node, false, false, true, sender is ListItem && args.ClickCount == 1 ? false : true);
        }

        /// <summary>
        /// IsVisibleChanged fires both when Details appears and when it disappears. Only the first
        /// case refreshes, so a hidden Details does no work but is refreshed each time it comes
        /// back into view.
        /// </summary>
        private void OnDetailsVisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!Details.IsVisible)
                return;

            Details.Refresh();
        }
        #endregion

        #region Layout

        /// <summary>
        /// Set to this at the start of InitializeComponent, so it refers to the window itself once
        /// the tree is built.
        /// </summary>
        internal MainWindow RibbonWindow;
        internal WpfControls.Grid MainGrid;
        internal WpfControls.DockPanel MainContent;

        internal RibbonControls.Ribbon Ribbon;
        internal RibbonControls.RibbonQuickAccessToolBar quickAccessToolBar;
        internal RibbonControls.RibbonButton btnQuickAccessScan;
        internal RibbonControls.RibbonButton btnQuickAccessExport;
        internal RibbonControls.RibbonButton btnQuickAccessUndo;
        internal RibbonControls.RibbonButton btnQuickAccessRedo;
        internal RibbonControls.RibbonMenuItem mnuQuickScan;
        internal RibbonControls.RibbonMenuItem mnuQuickExport;
        internal RibbonControls.RibbonMenuItem mnuQuickUndo;
        internal RibbonControls.RibbonMenuItem mnuQuickRedo;

        internal RibbonControls.RibbonTab homeTab;
        internal RibbonControls.RibbonGroup grpEdit;
        internal RibbonControls.RibbonButton CheckOut;
        internal RibbonControls.RibbonButton CheckOutIMF;
        internal RibbonControls.RibbonSplitButton btnscan;
        internal RibbonControls.RibbonMenuItem btnRescan;
        internal RibbonControls.RibbonSeparator ctlModes;
        internal RibbonControls.RibbonSeparator ctlInputs;
        internal RibbonControls.RibbonSeparator ctlSettings;
        internal RibbonControls.RibbonSplitButton btnCreate;
        internal RibbonControls.RibbonSplitButton btnDelete;
        internal RibbonControls.RibbonSplitButton btnProcess;
        internal RibbonControls.RibbonMenuItem MenuItemAllBatches;
        internal RibbonControls.RibbonMenuItem MenuItemDiscard;
        internal RibbonControls.RibbonSeparator ctlDestinations;
        internal RibbonControls.RibbonSeparator ctlDestinationSettings;
        internal RibbonControls.RibbonMenuItem rmiDestinationSettings;
        internal RibbonControls.RibbonButton btnSettings;
        internal RibbonControls.RibbonSplitButton btnAttach;
        internal RibbonControls.RibbonButton btnSplit;
        internal RibbonControls.RibbonSplitButton btnMerge;
        internal RibbonControls.RibbonMenuItem rmiMergePrev;
        internal RibbonControls.RibbonMenuItem rmiMergeNext;
        internal RibbonControls.RibbonSplitButton btnReorder;
        internal RibbonControls.RibbonMenuItem rmiReorderAutoModeCoverFirst;
        internal RibbonControls.RibbonMenuItem rmiReorderAutoModeCoverLast;
        internal RibbonControls.RibbonMenuItem rmiReorderAutoModeReverse;
        internal RibbonControls.RibbonButton btnInsertBlankPage;
        internal RibbonControls.RibbonGroup RibbonHelp;
        internal RibbonControls.RibbonButton RibbonVideo;
        internal RibbonControls.RibbonButton RibbonSupport;
        internal RibbonControls.RibbonButton RibbonFeedback;
        internal RibbonControls.RibbonSplitButton RibbonGetMore;
        internal RibbonControls.RibbonMenuItem RibbonUpdate;
        internal RibbonControls.RibbonMenuItem RibbonRefill;
        internal RibbonControls.RibbonMenuItem RibbonUpgrade;
        internal RibbonControls.RibbonGroup WizardInNavigation;
        internal RibbonControls.RibbonGroup VerifyLeak;
        internal RibbonControls.RibbonButton btnVerifyLeak;

        internal RibbonControls.RibbonTab designTab;
        internal RibbonControls.RibbonButton btnAdd;
        internal RibbonControls.RibbonGroup WizardInDesigner;
        internal RibbonControls.RibbonButton btnShowWizard;

        internal RibbonControls.RibbonTab viewTab;
        internal RibbonControls.RibbonGroup rbnGColor;
        internal RibbonControls.RibbonSplitButton showButton;
        internal RibbonControls.RibbonSplitButton btnCheck;
        internal RibbonControls.RibbonGroup rbnGFilters;
        internal RibbonControls.RibbonSplitButton showFilters;
        internal RibbonControls.RibbonSplitButton btnFit;
        internal RibbonControls.RibbonSplitButton btnCapture;
        internal RibbonControls.RibbonGroup rbnShowAndHide;
        internal RibbonControls.RibbonCheckBox rbnSpeed;
        internal RibbonControls.RibbonCheckBox rbnDetails;
        internal RibbonControls.RibbonCheckBox rnbAdvancedHilight;
        internal RibbonControls.RibbonCheckBox rnbAutoZoom;
        internal RibbonControls.RibbonGroup rbnShowAndHideDesigner;
        internal RibbonControls.RibbonCheckBox chkRulerDesigner;

        internal RibbonControls.RibbonTab IpTab;
        internal RibbonControls.RibbonGroup rbnGIp;

        internal WpfControls.Border PathBarBorder;
        internal WpfControls.Grid PathBar;
        internal RenvaVel.PathBar ItemPath;
        internal RenvaVel.SearchControl SearchControl;

        internal WpfControls.Primitives.StatusBar StatusBar;
        internal WpfControls.Button BtnService;
        internal RenvaVel.ServiceStatusControl ServiceStatusControl;
        internal RenvaVel.NetworkStatusControl NetworkStatusControl;
        internal WpfControls.TextBlock txtBUsername;
        internal IPSxManager.ProjectErrorStatus projectErrorStatusBar;
        internal WpfControls.Grid ThumbnailZoom;
        internal WpfControls.Primitives.RepeatButton rptThumbnailDecrease;
        internal WpfControls.Primitives.RepeatButton rptThumbnailIncrease;
        internal WpfControls.Grid ImageZoom;
        internal WpfControls.Primitives.RepeatButton rptImageDecrease;
        internal WpfControls.Slider sldImageZoom;
        internal WpfControls.Primitives.RepeatButton rptImageIncrease;
        internal WpfControls.Grid DocZoom;
        internal WpfControls.Button rptDocDecrease;
        internal WpfControls.Button rptDocIncrease;
        internal WpfControls.Grid grdPosition;

        internal WpfControls.Grid Main;
        internal Next.DockPanel LeftPane;
        internal WpfControls.Grid LeftPaneContent;
        internal IPSxDesigner.TreeView Tree;
        internal IPSxDesigner.TreeDocumentViewControl projectTree;
        internal WpfControls.Grid LeftPaneTabs;
        internal WpfControls.Primitives.ToggleButton btnNavigation;
        internal WpfControls.Primitives.ToggleButton btnDesigner;
        internal WpfControls.GridSplitter LeftSplitter;

        internal WpfControls.Grid CenterPane;
        internal IPSxDesigner.ListView List;
        internal RenvaVel.ImageViewer ImageView;
        internal RenvaVel.SpeedoMeter Speedo;
        internal IPSxDesigner.Details Details;
        internal WpfControls.Grid scvDesigner;
        internal WpfControls.Grid grdDesigner;
        internal IPSxDesigner.FieldDescriptorCollectionControl fieldDescriptors;
        internal IPSxDesigner.FieldDescriptorProperties fieldDescriptorProperties;
        internal IPSxDesigner.SampleListControl imageList;
        internal IPSxDesigner.DocumentFields documentFields;
        internal IPSxDesigner.DocumentDefinitionProperties documentDefinitionProperties;
        internal IPSxDesigner.DocumentDefinitionsProperties documentDefinitionsProperties;
        internal IPSxDesigner.BatchFields batchFields;
        internal IPSxDesigner.BatchDefinitionProperties batchDefinitionProperties;
        internal IPSxDesigner.BatchDefinitionsProperties batchDefinitionsProperties;
        internal IPSxDesigner.ProjectPropertiesControl projectProperties;
        internal IPSxDesigner.OutputTypeProperties outputTypeProperties;
        internal IPSxDesigner.OutputTypesControl outputTypesControl;
        internal IPSxDesigner.ScriptTypesProperties scriptTypesProperties;
        internal IPSxDesigner.ScriptTypeProperties scriptTypeProperties;
        internal IPSxDesigner.DataSourceTypesProperties dataSourceTypesProperties;
        internal IPSxDesigner.DataSourceTypeProperties dataSourceTypeProperties;
        internal IPSxDesigner.PagesProperties pagesProperties;
        internal IPSxDesigner.PageProperties pageProperties;
        internal IPSxDesigner.ProjectParametersControl parametersControl;

        internal Next.DockPanel RightPane;
        internal WpfControls.Grid RightPaneContent;
        internal WpfControls.ScrollViewer grdFields;
        internal IPSxDesigner.FieldsetUI Fields0;
        internal IPSxDesigner.FieldsetUI Fields1;
        internal IPSxDesigner.FieldsetUI Fields2;
        internal WpfControls.Border Fields3;
        internal WpfControls.ScrollViewer expOperations;
        internal IPSxDesigner.OperationsTreeControl operationsTree;
        internal DraneTia.OperationStackControl Operations;
        internal WpfControls.ScrollViewer expProperties;
        internal WpfControls.ContentControl Properties;
        internal RenvaVel.ZoneProperties zoneProperties;
        internal WpfControls.Primitives.ToggleButton btnFields;
        internal WpfControls.Primitives.ToggleButton btnOperations;
        internal WpfControls.GridSplitter RightSplitter;

        internal RenvaVel.ActivityControl ActivityControl;
        internal WpfControls.Canvas MainAdornerLayer;
        internal WpfControls.Button btnOpenMenu;

        internal WpfControls.Grid PART_Popup;
        internal WpfControls.Border MainPaneBorder;
        internal WpfControls.ScrollViewer PART_SubMenuScrollViewer;
        internal WpfControls.Canvas BackgroundCanvas;
        internal WpfShapes.Rectangle OpaqueRect;
        internal WpfShapes.Rectangle OverlayRect;
        internal WpfControls.Menu mnAppInfo;
        internal WpfControls.MenuItem MenuItemInfo;
        internal WpfControls.TextBlock MenuUpdateInfo;
        internal WpfShapes.Path mnAppInfo0;
        internal WpfShapes.Path mnAppInfo1;
        internal WpfControls.Menu mnAppPrin;
        internal WpfControls.MenuItem MenuItemLogin;
        internal WpfControls.MenuItem MenuItemCreateProject;
        internal WpfControls.MenuItem MenuItemOpenProjects;
        internal WpfControls.MenuItem MenuItemSaveProject;
        internal WpfControls.MenuItem MenuItemSaveProjectAs;
        internal WpfShapes.Path mnAppPrin0;
        internal WpfShapes.Path mnAppPrin1;
        internal WpfControls.Menu mnAppManage;
        internal WpfControls.MenuItem MenuItemManage;
        internal WpfShapes.Path mnAppManage0;
        internal WpfShapes.Path mnAppManage1;
        internal WpfControls.Menu mnAppPrintHelp;
        internal WpfControls.MenuItem MenuItemPrintPreview;
        internal WpfControls.MenuItem MenuItemPrint;
        internal WpfControls.MenuItem MenuItemHelp;
        internal WpfShapes.Path mnAppPrintHelp0;
        internal WpfShapes.Path mnAppPrintHelp1;
        internal WpfControls.Menu mnAppExit;
        internal WpfControls.MenuItem MenuItemExit;
        internal WpfControls.Border PART_SubmenuPlaceholder;
        internal WpfControls.TextBlock txtAMTitle;
        internal WpfControls.Grid ButtonPanel;
        internal WpfControls.Button PART_MinimizeWindowButton;
        internal WpfShapes.Path MinimizeWindowButtonGlyph;
        internal WpfControls.Button PART_RestoreWindowButton;
        internal WpfShapes.Path RestoreWindowButtonGlyph;
        internal WpfControls.Button PART_MaximizeWindowButton;
        internal WpfShapes.Path MaximizeWindowButtonGlyph;
        internal WpfControls.Button PART_CloseWindowButton;
        internal WpfShapes.Path CloseWindowButtonGlyph;
        internal WpfControls.TextBlock PaneTitle;
        internal IPSxManager.ProjectsNavigatorControl PaneProjects;
        internal IPSxManager.ProjectTemplatesControl PaneTemplates;
        internal IPSxManager.ApplicationInfosControl PaneInfo;
        internal IPSxManager.BatchesViewMainApp BatchesPane;
        internal WpfControls.Button btnCloseMenu;

        /// <summary>
        /// Both canvases are added to MainGrid last, so they are drawn above everything else in it,
        /// the open application menu included.
        /// </summary>
        internal WpfControls.Canvas ModalAdornerLayer;
        internal WpfControls.Canvas AdornerLayer;

        /// <summary>
        /// The order of calls sets the layout. In a DockPanel, docked children take their space in
        /// the order they are added, and the last child fills what remains. So the ribbon goes
        /// above the path bar, the status bar takes the bottom, and Main fills the rest.
        /// BuildSpeedoMeterMenu must follow BuildMainArea, because it uses Speedo. In MainGrid,
        /// children added later are drawn on top. The resulting order, bottom to top, is
        /// MainContent, ActivityControl, MainAdornerLayer, btnOpenMenu, PART_Popup,
        /// ModalAdornerLayer, AdornerLayer.
        /// </summary>
        public void InitializeComponent()
        {
            RibbonWindow = this;
            StateChanged += Window_StateChanged;

            MainGrid = new WpfControls.Grid();
            MainContent = new WpfControls.DockPanel();
            MainGrid.Children.Add(MainContent);

            BuildRibbon();
            BuildPathBar();
            BuildStatusBar();
            BuildMainArea();
            BuildSpeedoMeterMenu();

            ActivityControl = new RenvaVel.ActivityControl();
            MainAdornerLayer = new WpfControls.Canvas();
            btnOpenMenu = new WpfControls.Button
            {
                Command = Commands.OpenFileMenu,
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top
            };
            AddChildren(MainGrid, ActivityControl, MainAdornerLayer, btnOpenMenu);

            BuildApplicationMenu();

            ModalAdornerLayer = new WpfControls.Canvas();
            AdornerLayer = new WpfControls.Canvas();
            AddChildren(MainGrid, ModalAdornerLayer, AdornerLayer);

            Content = MainGrid;
        }

        /// <summary>
        /// Creates the ribbon with its quick-access toolbar and four tabs, Home, Design, View and
        /// image processing, in that display order. Each tab holds groups, and each group holds
        /// buttons, split buttons, check boxes and menu items. Most of these controls get no
        /// command or handler in this method.
        /// </summary>
        private void BuildRibbon()
        {
            Ribbon = new RibbonControls.Ribbon();
            // The ribbon is docked to the top and added first, so it stays above the path bar,
            // which is also docked to the top.
            WpfControls.DockPanel.SetDock(Ribbon, WpfControls.Dock.Top);
            MainContent.Children.Add(Ribbon);

            quickAccessToolBar = new RibbonControls.RibbonQuickAccessToolBar();
            // ContextMenuOpening is raised before the toolbar's context menu opens.
            quickAccessToolBar.ContextMenuOpening += OnContextMenuOpeningEvent;
            btnQuickAccessScan = new RibbonControls.RibbonButton();
            btnQuickAccessExport = new RibbonControls.RibbonButton();
            btnQuickAccessUndo = new RibbonControls.RibbonButton();
            btnQuickAccessRedo = new RibbonControls.RibbonButton();
            // The four buttons appear on the toolbar in this order: scan, export, undo, redo.
            AddItems(quickAccessToolBar, btnQuickAccessScan, btnQuickAccessExport, btnQuickAccessUndo, btnQuickAccessRedo);

            // These four entries are built with no tag, so their Tag and Header stay null. The
            // handler is attached to each entry, so the sender it receives is the entry that was
            // clicked.
            mnuQuickScan = CreateRibbonMenuItem(mnuQuickAccess_Click);
            mnuQuickExport = CreateRibbonMenuItem(mnuQuickAccess_Click);
            mnuQuickUndo = CreateRibbonMenuItem(mnuQuickAccess_Click);
            mnuQuickRedo = CreateRibbonMenuItem(mnuQuickAccess_Click);
            var quickAccessMenu = new WpfControls.ContextMenu();
            AddItems(quickAccessMenu, mnuQuickScan, mnuQuickExport, mnuQuickUndo, mnuQuickRedo);
            // A right-click on the toolbar opens this menu with the four entries in the same order
            // as the buttons.
            quickAccessToolBar.ContextMenu = quickAccessMenu;
            Ribbon.QuickAccessToolBar = quickAccessToolBar;

            // Home
            homeTab = new RibbonControls.RibbonTab();
            grpEdit = new RibbonControls.RibbonGroup();
            CheckOut = new RibbonControls.RibbonButton();
            CheckOutIMF = new RibbonControls.RibbonButton();

            // A click on the main part of the split button runs Btnscan_OnClick. The drop-down
            // holds Rescan followed by the three separators, in this order, the scan modes and the
            // inputs (bound lists) after theirs.
            btnscan = new RibbonControls.RibbonSplitButton();
            btnscan.Click += Btnscan_OnClick;
            // Rescan is a fixed entry with the ItemsCommands.Rescan command. Its label is looked
            // up with the "DigitalScan" key.
            btnRescan = new RibbonControls.RibbonMenuItem { Header = Babl.GetString("DigitalScan"), Command = ItemsCommands.Rescan };
            ctlModes = new RibbonControls.RibbonSeparator();
            ctlInputs = new RibbonControls.RibbonSeparator();
            ctlSettings = new RibbonControls.RibbonSeparator();
            btnscan.ItemsSource = new System.Windows.Data.CompositeCollection { btnRescan, ctlModes, Bound("AvailableScanModes"), ctlInputs, Bound("AvailableInputs"), ctlSettings };

            btnCreate = new RibbonControls.RibbonSplitButton();
            btnDelete = new RibbonControls.RibbonSplitButton();

            btnProcess = new RibbonControls.RibbonSplitButton();
            // The main part of the button runs BtnProcess_OnClick. The drop-down holds, in order,
            // Export all, Discard, a separator, the AvailableOutputs list, a second separator and
            // the destination-settings entry. That last entry gets no command or handler here.
            btnProcess.Click += BtnProcess_OnClick;
            MenuItemAllBatches = new RibbonControls.RibbonMenuItem { Command = ItemsCommands.ExportAll };
            MenuItemDiscard = new RibbonControls.RibbonMenuItem { Command = ItemsCommands.Discard };
            ctlDestinations = new RibbonControls.RibbonSeparator();
            ctlDestinationSettings = new RibbonControls.RibbonSeparator();
            rmiDestinationSettings = new RibbonControls.RibbonMenuItem();
            // Like btnscan, the drop-down uses a CompositeCollection, so fixed entries and the
            // bound list share one ItemsSource.
            btnProcess.ItemsSource = new System.Windows.Data.CompositeCollection { MenuItemAllBatches, MenuItemDiscard, ctlDestinations, Bound("AvailableOutputs"), ctlDestinationSettings, rmiDestinationSettings };

            btnSettings = new RibbonControls.RibbonButton();
            btnAttach = new RibbonControls.RibbonSplitButton();
            btnSplit = new RibbonControls.RibbonButton();

            btnMerge = new RibbonControls.RibbonSplitButton();
            rmiMergePrev = new RibbonControls.RibbonMenuItem();
            rmiMergeNext = new RibbonControls.RibbonMenuItem();
            // Neither merge entry gets a command or a Click handler in this method.
            AddItems(btnMerge, rmiMergePrev, rmiMergeNext);

            btnReorder = new RibbonControls.RibbonSplitButton();
            rmiReorderAutoModeCoverFirst = new RibbonControls.RibbonMenuItem();
            rmiReorderAutoModeCoverLast = new RibbonControls.RibbonMenuItem();
            rmiReorderAutoModeReverse = new RibbonControls.RibbonMenuItem();
            AddItems(btnReorder, rmiReorderAutoModeCoverFirst, rmiReorderAutoModeCoverLast, rmiReorderAutoModeReverse);

            btnInsertBlankPage = new RibbonControls.RibbonButton();
            // The order of this call is the order in which the edit controls appear in the group.
            AddItems(grpEdit, CheckOut, CheckOutIMF, btnscan, btnCreate, btnDelete, btnProcess, btnSettings,
                btnAttach, btnSplit, btnMerge, btnReorder, btnInsertBlankPage);

            RibbonHelp = new RibbonControls.RibbonGroup();
            RibbonVideo = new RibbonControls.RibbonButton { Command = DesignerCommands.ShowVideo };
            RibbonSupport = new RibbonControls.RibbonButton { Command = DesignerCommands.ShowSupport };
            RibbonFeedback = new RibbonControls.RibbonButton { Command = DesignerCommands.ShowFeedback };
            RibbonGetMore = new RibbonControls.RibbonSplitButton();
            RibbonUpdate = new RibbonControls.RibbonMenuItem { Command = DesignerCommands.ShowUpdate };
            RibbonRefill = new RibbonControls.RibbonMenuItem { Command = DesignerCommands.ShowRefill };
            RibbonUpgrade = new RibbonControls.RibbonMenuItem { Command = DesignerCommands.ShowUpgrade };
            // The three upgrade-related commands are reached only through this split button's
            // drop-down.
            AddItems(RibbonGetMore, RibbonUpdate, RibbonRefill, RibbonUpgrade);
            // The help group shows video, support and feedback, followed by the split button that
            // was just filled.
            AddItems(RibbonHelp, RibbonVideo, RibbonSupport, RibbonFeedback, RibbonGetMore);

            WizardInNavigation = new RibbonControls.RibbonGroup();
            VerifyLeak = new RibbonControls.RibbonGroup();
            btnVerifyLeak = new RibbonControls.RibbonButton();
            VerifyLeak.Items.Add(btnVerifyLeak);

            // Home holds four groups in this order. WizardInNavigation is added here empty.
            AddItems(homeTab, grpEdit, RibbonHelp, WizardInNavigation, VerifyLeak);

            // Design
            designTab = new RibbonControls.RibbonTab();
            // The group is a local, not a field, so afterwards it can only be reached through
            // designTab.Items.
            var designGroup = new RibbonControls.RibbonGroup();
            btnAdd = new RibbonControls.RibbonButton();
            designGroup.Items.Add(btnAdd);
            WizardInDesigner = new RibbonControls.RibbonGroup();
            btnShowWizard = new RibbonControls.RibbonButton();
            WizardInDesigner.Items.Add(btnShowWizard);
            // Design holds two groups: the one with btnAdd, then the wizard group.
            AddItems(designTab, designGroup, WizardInDesigner);

            // View
            viewTab = new RibbonControls.RibbonTab();
            rbnGColor = new RibbonControls.RibbonGroup();
            showButton = new RibbonControls.RibbonSplitButton();
            // The three colour entries are held in no field; Color_Click tells them apart by their
            // Tag, and their commands show the page in that colour. The same holds for Color_Check
            // on btnCheck.
            AddItems(showButton, CreateRibbonMenuItem(Color_Click, "Color", ViewerCommands.ShowColor), CreateRibbonMenuItem(Color_Click, "GS", ViewerCommands.ShowGrayscale),
                CreateRibbonMenuItem(Color_Click, "BW", ViewerCommands.ShowBlackAndWhite));
            btnCheck = new RibbonControls.RibbonSplitButton();
            AddItems(btnCheck, CreateRibbonMenuItem(Color_Check, "Color", ViewerCommands.CheckColor), CreateRibbonMenuItem(Color_Check, "GS", ViewerCommands.CheckGrayscale),
                CreateRibbonMenuItem(Color_Check, "BW", ViewerCommands.CheckBlackAndWhite));
            // Both colour split buttons share the one colour group, with show first and check
            // second.
            AddItems(rbnGColor, showButton, btnCheck);

            rbnGFilters = new RibbonControls.RibbonGroup();
            showFilters = new RibbonControls.RibbonSplitButton();
            // Five filter entries, all sharing Filter_Click (which sets the icon by Tag) and held in
            // no field; their commands filter the pages.
            AddItems(showFilters, CreateRibbonMenuItem(Filter_Click, "NOF", ViewerCommands.ShowNoFilterPages), CreateRibbonMenuItem(Filter_Click, "DL", ViewerCommands.ShowDeletedPages),
                CreateRibbonMenuItem(Filter_Click, "AT", ViewerCommands.ShowAttachedPages), CreateRibbonMenuItem(Filter_Click, "HDL", ViewerCommands.HideDeletedPages),
                CreateRibbonMenuItem(Filter_Click, "IV", ViewerCommands.IsInvalidNode));
            // btnFit and btnCapture are added with no entries, commands or handlers here.
            btnFit = new RibbonControls.RibbonSplitButton();
            btnCapture = new RibbonControls.RibbonSplitButton();
            // The colour-picker split button is held in no field. Only its main-part Click is
            // wired, to ColorPicker_Click.
            var colorPicker = new RibbonControls.RibbonSplitButton();
            colorPicker.Click += ColorPicker_Click;
            AddItems(rbnGFilters, showFilters, btnFit, btnCapture, colorPicker);

            rbnShowAndHide = new RibbonControls.RibbonGroup();
            // Only the speedometer and details check boxes get Click handlers here. The highlight
            // and auto-zoom boxes get none.
            rbnSpeed = new RibbonControls.RibbonCheckBox();
            rbnSpeed.Click += rbnSpeedo_Click;
            rbnDetails = new RibbonControls.RibbonCheckBox();
            rbnDetails.Click += rbnDetails_Click;
            rnbAdvancedHilight = new RibbonControls.RibbonCheckBox();
            rnbAutoZoom = new RibbonControls.RibbonCheckBox();
            AddItems(rbnShowAndHide, rbnSpeed, rbnDetails, rnbAdvancedHilight, rnbAutoZoom);

            rbnShowAndHideDesigner = new RibbonControls.RibbonGroup();
            chkRulerDesigner = new RibbonControls.RibbonCheckBox();
            rbnShowAndHideDesigner.Items.Add(chkRulerDesigner);

            // View holds four groups: colour, filters, show and hide, and show and hide for the
            // designer.
            AddItems(viewTab, rbnGColor, rbnGFilters, rbnShowAndHide, rbnShowAndHideDesigner);

            // Image processing
            IpTab = new RibbonControls.RibbonTab();
            rbnGIp = new RibbonControls.RibbonGroup();
            IpTab.Items.Add(rbnGIp);

            // Adding the tabs in this order fixes their left-to-right order on the ribbon.
            AddItems(Ribbon, homeTab, designTab, viewTab, IpTab);
        }

        /// <summary>
        /// Builds the strip under the ribbon: the item path on the left and the search box on the
        /// right. It is docked to the top and added after the ribbon.
        /// </summary>
        private void BuildPathBar()
        {
            PathBarBorder = new WpfControls.Border();
            WpfControls.DockPanel.SetDock(PathBarBorder, WpfControls.Dock.Top);

            PathBar = new WpfControls.Grid();
            // The first column keeps the default star width and the second is Auto. The search box
            // therefore gets its natural width and the path takes the rest. For example, in a
            // 1000-pixel-wide bar with a 200-pixel search box, the path gets 800.
            PathBar.ColumnDefinitions.Add(new WpfControls.ColumnDefinition());
            PathBar.ColumnDefinitions.Add(new WpfControls.ColumnDefinition { Width = GridLength.Auto });
            ItemPath = new RenvaVel.PathBar();
            SearchControl = new RenvaVel.SearchControl();
            PlaceInColumn(PathBar, ItemPath, 0);
            PlaceInColumn(PathBar, SearchControl, 1);

            PathBarBorder.Child = PathBar;
            MainContent.Children.Add(PathBarBorder);
        }

        /// <summary>
        /// Builds the bottom status bar: service switch, network state, user name, project errors,
        /// three zoom sets and the position grid, in that order.
        /// </summary>
        private void BuildStatusBar()
        {
            StatusBar = new WpfControls.Primitives.StatusBar();
            // It is docked to the bottom and added before Main, so Main, as the last child of
            // MainContent, fills the space between the path bar and the status bar.
            WpfControls.DockPanel.SetDock(StatusBar, WpfControls.Dock.Bottom);

            // The whole ServiceStatusControl becomes the button's content, so a click anywhere on
            // it runs the SwitchService command.
            BtnService = new WpfControls.Button { Command = Commands.SwitchService.Command };
            ServiceStatusControl = new RenvaVel.ServiceStatusControl();
            BtnService.Content = ServiceStatusControl;
            NetworkStatusControl = new RenvaVel.NetworkStatusControl();
            txtBUsername = new WpfControls.TextBlock();
            projectErrorStatusBar = new IPSxManager.ProjectErrorStatus();

            ThumbnailZoom = new WpfControls.Grid();
            AddColumns(ThumbnailZoom, 2);
            rptThumbnailDecrease = new WpfControls.Primitives.RepeatButton();
            rptThumbnailIncrease = new WpfControls.Primitives.RepeatButton();
            PlaceInColumn(ThumbnailZoom, rptThumbnailDecrease, 0);
            PlaceInColumn(ThumbnailZoom, rptThumbnailIncrease, 1);

            ImageZoom = new WpfControls.Grid();
            AddColumns(ImageZoom, 3);
            rptImageDecrease = new WpfControls.Primitives.RepeatButton();
            // No range is set here, so until other code changes it the slider keeps WPF's defaults
            // of 0 to 10.
            sldImageZoom = new WpfControls.Slider();
            rptImageIncrease = new WpfControls.Primitives.RepeatButton();
            PlaceInColumn(ImageZoom, rptImageDecrease, 0);
            PlaceInColumn(ImageZoom, sldImageZoom, 1);
            PlaceInColumn(ImageZoom, rptImageIncrease, 2);

            DocZoom = new WpfControls.Grid();
            AddColumns(DocZoom, 2);
            // Unlike the thumbnail and image zoom, the document zoom uses plain buttons. Holding
            // one down raises a single Click, where a RepeatButton keeps raising Click while it is
            // pressed.
            rptDocDecrease = new WpfControls.Button();
            rptDocIncrease = new WpfControls.Button();
            PlaceInColumn(DocZoom, rptDocDecrease, 0);
            PlaceInColumn(DocZoom, rptDocIncrease, 1);

            grdPosition = new WpfControls.Grid();

            // StatusBar is an ItemsControl. Each element here that is not already a StatusBarItem
            // is wrapped in one, and the items appear in this order.
            AddItems(StatusBar, BtnService, NetworkStatusControl, txtBUsername, projectErrorStatusBar, ThumbnailZoom, ImageZoom, DocZoom, grdPosition);
            MainContent.Children.Add(StatusBar);
        }

        /// <summary>
        /// Lays out a five-column grid. Column 0 holds the left pane, 1 the left splitter, 2 the
        /// centre pane, 3 the right splitter and 4 the right pane. Only column 2 is star-sized, so
        /// the centre gets whatever width the Auto columns leave.
        /// </summary>
        private void BuildMainArea()
        {
            Main = new WpfControls.Grid();
            Main.ColumnDefinitions.Add(new WpfControls.ColumnDefinition { Width = GridLength.Auto });
            Main.ColumnDefinitions.Add(new WpfControls.ColumnDefinition { Width = GridLength.Auto });
            Main.ColumnDefinitions.Add(new WpfControls.ColumnDefinition());
            Main.ColumnDefinitions.Add(new WpfControls.ColumnDefinition { Width = GridLength.Auto });
            Main.ColumnDefinitions.Add(new WpfControls.ColumnDefinition { Width = GridLength.Auto });

            // Left pane
            LeftPane = new Next.DockPanel();
            LeftPaneContent = new WpfControls.Grid();
            Tree = new IPSxDesigner.TreeView();
            projectTree = new IPSxDesigner.TreeDocumentViewControl();
            // Both trees sit in the same grid cell and overlap, with projectTree drawn above Tree.
            // Their Visibility decides which one the user sees.
            AddChildren(LeftPaneContent, Tree, projectTree);

            LeftPaneTabs = new WpfControls.Grid();
            // Navigation and designer toggles go in two Auto columns. Nothing in this method
            // groups them, so checking one does not uncheck the other.
            AddColumns(LeftPaneTabs, 2);
            btnNavigation = new WpfControls.Primitives.ToggleButton();
            btnDesigner = new WpfControls.Primitives.ToggleButton();
            PlaceInColumn(LeftPaneTabs, btnNavigation, 0);
            PlaceInColumn(LeftPaneTabs, btnDesigner, 1);

            var leftPaneLayout = new WpfControls.DockPanel();
            WpfControls.DockPanel.SetDock(LeftPaneTabs, WpfControls.Dock.Bottom);
            // The tabs are docked to the bottom and added first, so LeftPaneContent, the last
            // child, fills the space above them.
            AddChildren(leftPaneLayout, LeftPaneTabs, LeftPaneContent);
            ((System.Windows.Markup.IAddChild)LeftPane).AddChild(leftPaneLayout);
            PlaceInColumn(Main, LeftPane, 0);

            // Both splitters are 5 pixels wide. Each has its own DragDelta handler, which receives
            // the drag while the user moves the splitter.
            LeftSplitter = new WpfControls.GridSplitter { Width = 5 };
            LeftSplitter.DragDelta += LeftSplitterDragDelta;
            PlaceInColumn(Main, LeftSplitter, 1);

            // Center pane
            CenterPane = new WpfControls.Grid();
            List = new IPSxDesigner.ListView();
            ImageView = new RenvaVel.ImageViewer();
            Speedo = new RenvaVel.SpeedoMeter();
            Details = new IPSxDesigner.Details();
            // The handler is wired before Details is placed in the tree, so it also sees the first
            // change of visibility.
            Details.IsVisibleChanged += OnDetailsVisibilityChanged;

            scvDesigner = new WpfControls.Grid();
            grdDesigner = new WpfControls.Grid();
            fieldDescriptors = new IPSxDesigner.FieldDescriptorCollectionControl();
            fieldDescriptorProperties = new IPSxDesigner.FieldDescriptorProperties();
            imageList = new IPSxDesigner.SampleListControl();
            documentFields = new IPSxDesigner.DocumentFields();
            documentDefinitionProperties = new IPSxDesigner.DocumentDefinitionProperties();
            documentDefinitionsProperties = new IPSxDesigner.DocumentDefinitionsProperties();
            batchFields = new IPSxDesigner.BatchFields();
            batchDefinitionProperties = new IPSxDesigner.BatchDefinitionProperties();
            batchDefinitionsProperties = new IPSxDesigner.BatchDefinitionsProperties();
            projectProperties = new IPSxDesigner.ProjectPropertiesControl();
            outputTypeProperties = new IPSxDesigner.OutputTypeProperties();
            outputTypesControl = new IPSxDesigner.OutputTypesControl();
            scriptTypesProperties = new IPSxDesigner.ScriptTypesProperties();
            scriptTypeProperties = new IPSxDesigner.ScriptTypeProperties();
            dataSourceTypesProperties = new IPSxDesigner.DataSourceTypesProperties();
            dataSourceTypeProperties = new IPSxDesigner.DataSourceTypeProperties();
            pagesProperties = new IPSxDesigner.PagesProperties();
            pageProperties = new IPSxDesigner.PageProperties();
            parametersControl = new IPSxDesigner.ProjectParametersControl();
            // All 19 designer controls share one grid cell and overlap, with each later one drawn
            // above the earlier ones. Their Visibility decides which is shown.
            AddChildren(grdDesigner, fieldDescriptors, fieldDescriptorProperties, imageList, documentFields,
                documentDefinitionProperties, documentDefinitionsProperties, batchFields, batchDefinitionProperties,
                batchDefinitionsProperties, projectProperties, outputTypeProperties, outputTypesControl,
                scriptTypesProperties, scriptTypeProperties, dataSourceTypesProperties, dataSourceTypeProperties,
                pagesProperties, pageProperties, parametersControl);
            scvDesigner.Children.Add(grdDesigner);

            // The five centre views also overlap in one cell, with scvDesigner on top. The same
            // Visibility rule applies.
            AddChildren(CenterPane, List, ImageView, Speedo, Details, scvDesigner);
            PlaceInColumn(Main, CenterPane, 2);

            // Right pane
            RightPane = new Next.DockPanel();
            RightPaneContent = new WpfControls.Grid();

            grdFields = new WpfControls.ScrollViewer();
            Fields0 = new IPSxDesigner.FieldsetUI();
            Fields1 = new IPSxDesigner.FieldsetUI();
            Fields2 = new IPSxDesigner.FieldsetUI();
            Fields3 = new WpfControls.Border();
            var fieldsPanel = new WpfControls.StackPanel();
            // Fields3 is a Border, not a FieldsetUI. The StackPanel gives its children unlimited
            // height, so the ScrollViewer around it scrolls when the fieldsets are taller than the
            // pane.
            AddChildren(fieldsPanel, Fields0, Fields1, Fields2, Fields3);
            grdFields.Content = fieldsPanel;

            expOperations = new WpfControls.ScrollViewer();
            operationsTree = new IPSxDesigner.OperationsTreeControl();
            Operations = new DraneTia.OperationStackControl();
            var operationsPanel = new WpfControls.StackPanel();
            AddChildren(operationsPanel, operationsTree, Operations);
            expOperations.Content = operationsPanel;

            expProperties = new WpfControls.ScrollViewer();
            this.Properties = new WpfControls.ContentControl();
            zoneProperties = new RenvaVel.ZoneProperties();
            var propertiesPanel = new WpfControls.StackPanel();
            AddChildren(propertiesPanel, this.Properties, zoneProperties);
            expProperties.Content = propertiesPanel;

            // The fields, operations and properties viewers overlap in one cell, with
            // expProperties drawn on top.
            AddChildren(RightPaneContent, grdFields, expOperations, expProperties);

            btnFields = new WpfControls.Primitives.ToggleButton();
            // Only Checked is handled, and it fires when a toggle becomes checked. Unchecking
            // either button runs no handler from here.
            btnFields.Checked += OnFieldsChecked;
            btnOperations = new WpfControls.Primitives.ToggleButton();
            btnOperations.Checked += OnOperationsChecked;
            var rightPaneTabs = new WpfControls.Grid();
            AddColumns(rightPaneTabs, 2);
            PlaceInColumn(rightPaneTabs, btnFields, 0);
            PlaceInColumn(rightPaneTabs, btnOperations, 1);

            var rightPaneLayout = new WpfControls.DockPanel();
            WpfControls.DockPanel.SetDock(rightPaneTabs, WpfControls.Dock.Bottom);
            AddChildren(rightPaneLayout, rightPaneTabs, RightPaneContent);
            ((System.Windows.Markup.IAddChild)RightPane).AddChild(rightPaneLayout);
            // A child's column index, not the order in which it is added, decides its position.
            // The right pane therefore lands in column 4 even though it is placed before the
            // splitter in column 3.
            PlaceInColumn(Main, RightPane, 4);

            RightSplitter = new WpfControls.GridSplitter { Width = 5 };
            RightSplitter.DragDelta += RightSplitterDragDelta;
            PlaceInColumn(Main, RightSplitter, 3);

            // Main is the last child of MainContent, so DockPanel's last-child fill gives it all
            // the remaining space.
            MainContent.Children.Add(Main);
        }

        private void BuildSpeedoMeterMenu()
        {
            // The first entry has no tag, so its Tag and Header are null and the hide handler
            // needs neither.
            var speedoMenu = new WpfControls.ContextMenu();
            speedoMenu.Items.Add(CreateMenuItem(OnSpeedoMeterHide));
            // These loops fix the menu order: index 0 hides, indices 1 to 5 are the five size
            // entries, and 6 to 9 are the four location entries. Entries of one kind share a
            // handler, which tells them apart by their Tag, the entry's number within its kind.
            for (var i = 0; i < 5; i++)
                speedoMenu.Items.Add(CreateMenuItem(OnSpeedoMeterSize, i.ToString()));
            // The size tags "0" to "4" and the location tags "0" to "3" overlap, so a Tag value
            // alone does not tell a size from a location. The handler the entry calls does. For
            // example, the third size entry sits at index 3 with Tag "2", and the third location
            // entry sits at index 8, also with Tag "2".
            for (var i = 0; i < 4; i++)
                speedoMenu.Items.Add(CreateMenuItem(OnSpeedoMeterLocation, i.ToString()));
            // The menu is attached to the speedometer itself, so it opens on a right-click over
            // that control.
            Speedo.ContextMenu = speedoMenu;
        }

        /// <summary>
        /// Builds the full-window application menu. It starts collapsed and is placed in MainGrid
        /// above the main content. A title bar with four window buttons sits over a left column of
        /// menus, and a right-hand placeholder holds the project, template, info and batch panes.
        /// </summary>
        private void BuildApplicationMenu()
        {
            PART_Popup = new WpfControls.Grid { Visibility = Visibility.Collapsed };
            // IsVisibleChanged fires both when the popup is shown and when it is hidden. KeyDown
            // receives keys that bubble up from focused elements inside the popup.
            PART_Popup.IsVisibleChanged += PART_Popup_IsVisibleChanged;
            PART_Popup.KeyDown += PART_Popup_KeyDown;

            MainPaneBorder = new WpfControls.Border();
            PART_SubMenuScrollViewer = new WpfControls.ScrollViewer();
            BackgroundCanvas = new WpfControls.Canvas();
            OpaqueRect = new WpfShapes.Rectangle();
            OverlayRect = new WpfShapes.Rectangle();
            // OverlayRect is added after OpaqueRect, so it is drawn above it.
            AddChildren(BackgroundCanvas, OpaqueRect, OverlayRect);

            mnAppInfo = new WpfControls.Menu();
            MenuItemInfo = CreateMenuItem(mnAppPrin_Click, "Info");
            MenuUpdateInfo = new WpfControls.TextBlock();
            // The header first comes from the "Info" key but is replaced by the MenuUpdateInfo
            // TextBlock. The item shows whatever that TextBlock holds, while its Tag stays "Info".
            MenuItemInfo.Header = MenuUpdateInfo;
            mnAppInfo.Items.Add(MenuItemInfo);
            mnAppInfo0 = new WpfShapes.Path();
            mnAppInfo1 = new WpfShapes.Path();

            mnAppPrin = new WpfControls.Menu();
            // These entries, MenuItemInfo, MenuItemManage and the two print entries all share
            // mnAppPrin_Click, which tells them apart by their Tag.
            MenuItemLogin = CreateMenuItem(mnAppPrin_Click, "Login", Commands.ChangeUser);
            MenuItemCreateProject = CreateMenuItem(mnAppPrin_Click, "Create");
            MenuItemOpenProjects = CreateMenuItem(mnAppPrin_Click, "Open");
            MenuItemSaveProject = CreateMenuItem(mnAppPrin_Click, "Save", System.Windows.Input.ApplicationCommands.Save);
            MenuItemSaveProjectAs = CreateMenuItem(mnAppPrin_Click, "SaveAs", System.Windows.Input.ApplicationCommands.SaveAs);
            AddItems(mnAppPrin, MenuItemLogin, MenuItemCreateProject, MenuItemOpenProjects, MenuItemSaveProject, MenuItemSaveProjectAs);
            mnAppPrin0 = new WpfShapes.Path();
            mnAppPrin1 = new WpfShapes.Path();

            mnAppManage = new WpfControls.Menu();
            MenuItemManage = CreateMenuItem(mnAppPrin_Click, "Manage");
            mnAppManage.Items.Add(MenuItemManage);
            mnAppManage0 = new WpfShapes.Path();
            mnAppManage1 = new WpfShapes.Path();

            mnAppPrintHelp = new WpfControls.Menu();
            MenuItemPrintPreview = CreateMenuItem(mnAppPrin_Click, "PrintPreview", System.Windows.Input.ApplicationCommands.PrintPreview);
            MenuItemPrint = CreateMenuItem(mnAppPrin_Click, "Print", System.Windows.Input.ApplicationCommands.Print);
            // Help and Exit get no Click handler in this method: their commands do the work.
            MenuItemHelp = new WpfControls.MenuItem { Command = System.Windows.Input.ApplicationCommands.Help };
            AddItems(mnAppPrintHelp, MenuItemPrintPreview, MenuItemPrint, MenuItemHelp);
            mnAppPrintHelp0 = new WpfShapes.Path();
            mnAppPrintHelp1 = new WpfShapes.Path();

            mnAppExit = new WpfControls.Menu();
            // The exit entry's only action is the Exit command. Its header is not set in this
            // method.
            MenuItemExit = new WpfControls.MenuItem { Command = Commands.Exit.Command };
            mnAppExit.Items.Add(MenuItemExit);

            var menuPanel = new WpfControls.StackPanel();
            // Each menu is followed by its two Path shapes, and the panel stacks them top to
            // bottom in this order.
            AddChildren(menuPanel, mnAppInfo, mnAppInfo0, mnAppInfo1, mnAppPrin, mnAppPrin0, mnAppPrin1,
                mnAppManage, mnAppManage0, mnAppManage1, mnAppPrintHelp, mnAppPrintHelp0, mnAppPrintHelp1, mnAppExit);
            var menuLayout = new WpfControls.Grid();
            // BackgroundCanvas is added first, so its rectangles are drawn behind the menu panel.
            AddChildren(menuLayout, BackgroundCanvas, menuPanel);
            PART_SubMenuScrollViewer.Content = menuLayout;
            MainPaneBorder.Child = PART_SubMenuScrollViewer;

            PART_SubmenuPlaceholder = new WpfControls.Border();
            txtAMTitle = new WpfControls.TextBlock();

            ButtonPanel = new WpfControls.Grid { HorizontalAlignment = HorizontalAlignment.Right };
            // Four Auto columns hold, left to right, minimize, restore, maximize and close. Right
            // alignment pushes the whole row to the right edge.
            AddColumns(ButtonPanel, 4);
            MinimizeWindowButtonGlyph = new WpfShapes.Path();
            PART_MinimizeWindowButton = new WpfControls.Button { Content = MinimizeWindowButtonGlyph };
            RestoreWindowButtonGlyph = new WpfShapes.Path();
            PART_RestoreWindowButton = new WpfControls.Button { Content = RestoreWindowButtonGlyph };
            MaximizeWindowButtonGlyph = new WpfShapes.Path();
            PART_MaximizeWindowButton = new WpfControls.Button { Content = MaximizeWindowButtonGlyph };
            CloseWindowButtonGlyph = new WpfShapes.Path();
            PART_CloseWindowButton = new WpfControls.Button { Content = CloseWindowButtonGlyph };
            PlaceInColumn(ButtonPanel, PART_MinimizeWindowButton, 0);
            PlaceInColumn(ButtonPanel, PART_RestoreWindowButton, 1);
            PlaceInColumn(ButtonPanel, PART_MaximizeWindowButton, 2);
            PlaceInColumn(ButtonPanel, PART_CloseWindowButton, 3);

            PaneTitle = new WpfControls.TextBlock();
            PaneProjects = new IPSxManager.ProjectsNavigatorControl();
            PaneTemplates = new IPSxManager.ProjectTemplatesControl();
            PaneInfo = new IPSxManager.ApplicationInfosControl();
            BatchesPane = new IPSxManager.BatchesViewMainApp();
            var paneContent = new WpfControls.Grid();
            // The four panes overlap in one cell, with BatchesPane on top. Visibility decides
            // which one appears under PaneTitle.
            AddChildren(paneContent, PaneProjects, PaneTemplates, PaneInfo, BatchesPane);
            var paneLayout = new WpfControls.DockPanel();
            WpfControls.DockPanel.SetDock(PaneTitle, WpfControls.Dock.Top);
            AddChildren(paneLayout, PaneTitle, paneContent);
            PART_SubmenuPlaceholder.Child = paneLayout;

            var titleBar = new WpfControls.Grid();
            // The title text and the button row share one cell. The right-aligned buttons cover
            // only the right end of the title.
            AddChildren(titleBar, txtAMTitle, ButtonPanel);
            WpfControls.DockPanel.SetDock(titleBar, WpfControls.Dock.Top);
            WpfControls.DockPanel.SetDock(MainPaneBorder, WpfControls.Dock.Left);
            var popupLayout = new WpfControls.DockPanel();
            // The title bar is docked first, so it spans the full width. The menu border then
            // takes the left side below it, and the placeholder, added last, fills the rest.
            AddChildren(popupLayout, titleBar, MainPaneBorder, PART_SubmenuPlaceholder);

            btnCloseMenu = new WpfControls.Button
            {
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top
            };
            // The close button sits at the top-left, above popupLayout, because it is added after
            // it.
            btnCloseMenu.Click += btnCloseMenu_Click;

            AddChildren(PART_Popup, popupLayout, btnCloseMenu);
            // The popup is added after btnOpenMenu and before the two final canvases. When it is
            // visible it therefore covers the ribbon, the panes and the open button, but stays
            // below ModalAdornerLayer and AdornerLayer.
            MainGrid.Children.Add(PART_Popup);
        }

        /// <summary>
        /// Each call returns a new item with the handler attached once. Items from separate calls
        /// stay distinct even when they share a handler, which tells them apart by the Tag (also
        /// the label's string key); the command, if any, does the item's work after the handler.
        /// </summary>
        private static RibbonControls.RibbonMenuItem CreateRibbonMenuItem(RoutedEventHandler onClick, string tag = null, System.Windows.Input.ICommand command = null)
        {
            var item = new RibbonControls.RibbonMenuItem { Tag = tag, Header = tag == null ? null : Babl.GetString(tag), Command = command };
            item.Click += onClick;
            return item;
        }

        /// <summary>
        /// Works the same way as CreateRibbonMenuItem, but for plain menu items in context menus
        /// and the application menu. Each call yields a fresh item with the handler attached once.
        /// </summary>
        private static WpfControls.MenuItem CreateMenuItem(RoutedEventHandler onClick, string tag = null, System.Windows.Input.ICommand command = null)
        {
            var item = new WpfControls.MenuItem { Tag = tag, Header = tag == null ? null : Babl.GetString(tag), Command = command };
            item.Click += onClick;
            return item;
        }

        /// <summary>
        /// Adds the items in argument order, so the order of the call is the display order. An
        /// empty list adds nothing. This works for any ItemsControl here: ribbon, tab, group, split
        /// button, menu or status bar. An element that already has a logical parent cannot be added
        /// to a second owner.
        /// </summary>
        private static void AddItems(WpfControls.ItemsControl owner, params object[] items)
        {
            foreach (var item in items)
                owner.Items.Add(item);
        }

        /// <summary>
        /// Appends the elements in order, so later children are drawn above earlier ones in the
        /// same cell. Each element can belong to only one panel.
        /// </summary>
        private static void AddChildren(WpfControls.Panel panel, params UIElement[] children)
        {
            foreach (var child in children)
                panel.Children.Add(child);
        }

        /// <summary>
        /// Appends columns without clearing the existing ones. A count of 0 or less adds nothing.
        /// For example, AddColumns(ImageZoom, 3) gives three Auto columns for the minus button, the
        /// slider and the plus button.
        /// </summary>
        private static void AddColumns(WpfControls.Grid grid, int count)
        {
            for (var i = 0; i < count; i++)
                grid.ColumnDefinitions.Add(new WpfControls.ColumnDefinition { Width = GridLength.Auto });
        }

        private static void PlaceInColumn(WpfControls.Grid grid, UIElement child, int column)
        {
            // The column is set before the child is added. A Grid clamps an index past its last
            // column to the last one, so the calls above keep their indices within the columns
            // defined for each grid.
            WpfControls.Grid.SetColumn(child, column);
            grid.Children.Add(child);
        }
        #endregion
    }
}
