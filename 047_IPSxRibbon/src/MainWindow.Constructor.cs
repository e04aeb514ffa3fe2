/*
 * Sets up the main ribbon window: the constructor builds its wait handles, collections and
 * permission flags, loads the XAML, and then wires drag and drop, undo and redo, side panes, the
 * project tree context menu and control events. InitApplicationMenuPanes hands callbacks from this
 * window to the application-menu panes so they can reach its project and data-update logic. The
 * drop handlers either reorder and reparent hierarchical designer items, link a zone to a field
 * through a formula, or pass the drop to whichever field set is visible. The remaining members are
 * bound properties that raise PropertyChanged, plus helpers for the quick access toolbar, menus
 * and directory cleanup.
 */
using RenvaVel;
using IPSxCore;
using IPSxCore.Expression;
using IPSxDesigner;
using IPSxManager;
using DraneTia.Operation;
using DraneTia.Printer;
using CyvaTixApi;
using Microsoft.Win32;
using System.Windows.Controls.Ribbon;
using Microsoft.Windows.Themes;
using Next;
using NLog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.ServiceProcess;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Resources;
using System.Windows.Shell;
using System.Xml.Serialization;
using CommandManager=System.Windows.Input.CommandManager;
using WPFLocalizeExtension.Engine;

namespace IPSxRibbon
{
	public partial class MainWindow : RibbonWindow, IProgressListener, IApplication, IPSx.Api.IEventListener, INotifyPropertyChanged, IHierarchicalDataClipBoardHost, IException
	{
		#region Methods

		#region Constructors

		private void InitApplicationMenuPanes()
		{
			// Connects pane callbacks to this window's methods. Plain assignments replace any
			// earlier callback, but PaneTemplates events use +=, so calling this more than once
			// subscribes those handlers again.
			ProjectPropertiesControl.RefreshPermCallback = UpdatePermissions;
			ProjectPropertiesControl.StartDataUpdate = StartDataUpdate;
			ProjectPropertiesControl.StopDataUpdate = StopDataUpdate;
			ProjectPropertiesControl.OnRename = RenameProject;
			RevokeControl.StartDataUpdate = StartDataUpdate;
			RevokeControl.StopDataUpdate = StopDataUpdate;

			ActivateControl.StartDataUpdate = StartDataUpdate;
			ActivateControl.StopDataUpdate = StopDataUpdate;

			BatchesViewMainApp.OpeningCallback = OnLoadingProject;
			BatchesViewMainApp.OpenAndImportCallback = OpenAndImport;
			BatchesViewMainApp.CanOpenAndImportCallback = CanOpenAndImport;
			BatchesViewMainApp.OnDeleteBatch = OnDeleteBatch;

			BatchViewCustomItemMainApp.OpenAndImportCallback = OpenAndImport;
			BatchViewCustomItemMainApp.CanOpenAndImportCallback = CanOpenAndImport;
			// Close requests from panes all go through CloseProject with true, as the lambdas here
			// and below show.
			BatchesViewMainApp.CloseCallBack = () => CloseProject(true);

			ProjectsNavigatorControl.LoadingCallback = OnLoadingProject;
			ProjectsNavigatorControl.CanDeleteCallback = CanDeleteProject;
			ProjectsNavigatorControl.OnDeleteProject = OnDeleteProject;
			ProjectsNavigatorControl.SaveCallback = SaveConfirm;
			ProjectsNavigatorControl.OnDeleteManagedProject = DeleteManagedProject;
			ProjectsNavigatorControl.OnStopDataUpdate = StopDataUpdate;
			ProjectsNavigatorControl.OnStartDataUpdate = StartDataUpdate;
			ProjectsNavigatorControl.ExportProjects = OnExportProjects;

			ProjectManagerSettingsControl.SaveCallback = SaveConfirm;
			ProjectManagerSettingsControl.CloseCallback = () => CloseProject(true);
            
			ProjectManagerSettingsControl.DisableCloseFileButton = () => MenuOpenProjects(true);
			ProjectManagerSettingsControl.UpdateRulesCallback = UpdatePermissions;
			LogSettingsControl.ExportDiag = ExportDiagData;
			UserData.AchievementDoneCallback = OnAchievementDone;
			PaneTemplates.OnCreateFrom += OnCreateProjectFrom;
			PaneTemplates.OnRefresh += OnRefreshTemplates;
			ProjectTemplatesControl.OpeningCallback = OnOpenProject;
			ProjectsNavigatorControl.CloseCallback = () => CloseProject(true);
			ProjectsNavigatorControl.OnRename = RenameProject;

			SimpleClipBoard.SelectItemCallBack = Remove;
		}

     	#endregion

        #region Destructors

        /// <summary>
        /// Deletes a directory tree bottom-up: files first, then each subdirectory recursively,
        /// then the directory itself. Directory.Delete is the non-recursive overload, so it fails
        /// if any file or folder could not be removed; that failure is swallowed and leaves the
        /// partial tree in place.
        /// </summary>
        private static void TryDeleteDirectory(DirectoryInfo dir)
		{
			foreach (FileInfo file in dir.GetFiles())
			{
				// FileIO.TryDelete is used so one locked file does not stop the rest of the tree
				// from being processed.
				FileIO.TryDelete(file.FullName);
			}

			foreach (DirectoryInfo subDir in dir.GetDirectories())
			{
				TryDeleteDirectory(subDir);
			}

			try
			{
				Directory.Delete(dir.FullName);
			}
			catch
			{
				//Something went wrong, probably because the folder contained folders we don't have the privilege to delete.
			}
		}

		#endregion

        #region Properties

        #region IEnumerable

		/// <summary>
		/// Setters in this region raise PropertyChanged with the property name, so bindings refresh
		/// only when the whole collection is replaced, not on a write to the old instance.
		/// </summary>
		public IEnumerable AvailableScanModes
		{
			get { return _availableScanModes; }
			set
			{
				_availableScanModes = value;
				OnPropertyChanged("AvailableScanModes");
			}
		}
		#endregion

        #region ObservableCollection

        public ObservableCollection<Control> AvailableInputs
		{
			get { return availableInputs; }
			set
			{
				availableInputs = value;
				OnPropertyChanged("AvailableInputs");
			}
		}

		public ObservableCollection<Control> AvailableOutputs
		{
			get { return availableOutputs; }
			set
			{
				availableOutputs = value;
				OnPropertyChanged("AvailableOutputs");
			}
		}

		#endregion

        #region ServiceController

        /// <summary>
        /// Reads the helper's list on every get; nothing is cached here.
        /// </summary>
        public ServiceController[] ServiceList => ProjectManagerHelper.ServiceList;

		#endregion

        #region bool

		/// <summary>
		/// Reads the managed-project service settings on each access, so a change to those settings
		/// shows up without notification.
		/// </summary>
		public bool UseRemoteServer =>
			ManagedProjectServiceSettings.Settings.UseRemoteServer;

		public bool ActivityInProgress { get; set; }

		#endregion
		#endregion
        #region Constructors

        public MainWindow()
    	{
    		// The fields below are created before InitializeComponent and before any handler is
    		// attached, so events raised during XAML loading find them non-null.
    		PluginMethods = new Dictionary<string, Dictionary<string, MethodInfo>>();
    		PluginObjects = new Dictionary<string, object>();

    		_autoUpdate = new AutoResetEvent(false);
    		// Starts signalled while the other events start unsignalled, so waiters on _dataUpdate
    		// are not blocked until something resets it.
    		_dataUpdate = new ManualResetEvent(true);
    		_dataUpdateDone = new AutoResetEvent(false);
    		_doProjectNavigatorUpdate = new ManualResetEvent(false);
    		_backgroundActivityCounter = new InterprocessCounter();

    		_templates = new List<ManagedProjectTO>();

    		selectedPrinter = string.Empty;
    		emptyBatches = new List<Node>();

    		AbortEvent = new EventWaitHandle(false, EventResetMode.ManualReset);

    		_captureBatches = new List<Node>();

    		_startRescan = DateTime.MinValue;
    		// The 50 is only the initial capacity of the weak-reference history list, not a limit.
    		_history = new List<WeakReference>(50);
    		windowState = WindowState.Maximized;
    		_treeHasFocus = true;
    		lastDesignerTool = Tool.Design;

    		_isInitializing = true;
    		propertyChangedHandler = project_PropertyChanged;

    		_isExpress = IPSxCore.SystemVariables.VelvaNia();
    		// TryFindResource returns null when the key is missing, so ScanIcon may be null rather
    		// than throwing.
    		string imageResource = _isExpress ? "MetroScannerSmartImage" : "MetroScanImage";
    		ScanIcon = Application.Current.TryFindResource(imageResource) as ImageSource;

    		_isFolder = false;

    		// Every permission except scanning starts granted; UpdatePermissions, called after the
    		// XAML loads, can narrow them.
    		ScanPermission = false;
    		SettingsPermission = true;
    		CreatePermission = true;
    		DeletePermission = true;
    		UndeletePermission = true;
    		SplitPermission = true;
    		CutPermission = true;
    		CopyPermission = true;
    		PastePermission = true;
    		MergePermission = true;
    		ReorderPermission = true;
    		SwapPermission = true;
    		AttachPermission = true;
    		DetachPermission = true;
    		RotatePermission = true;
    		CropPermission = true;
    		FillPermission = true;
    		DesignPermission = true;
    		CustomizePermission = true;
    		CreateProjectPermission = true;
    		DeleteProjectPermission = true;
    		ManageReportingPermission = true;
    		VerifyLeakEnabled = false;

    		InitializeVerifyLeak();

    		// RegisterWindowMessage returns the same id for the same string in every process,
    		// which lets instances exchange commands; both the current and the older name are
    		// registered.
    		cmdInterProcess = User32.RegisterWindowMessage("IPS12_Command");
    		cmdInterProcessOld = User32.RegisterWindowMessage("IPSx_Command");
    		CanDeleteImages = true;

    		// The window stays collapsed during construction, and Instance is published before
    		// InitializeComponent so that static access works while the XAML loads.
    		Visibility = Visibility.Collapsed;
    		Instance = this;
    		interop = new WindowInteropHelper(this);
    		LastColor = NodeColor.None;
    		root = Node.Master;
			_managedProjectErrorDispatcher= new ManagedProjectErrorDispatcher();

    		DataContext = this;
    		ProjectManagerHelper.ServiceNames = SystemVariables.ServiceName;
    		// IsStarting is true only around XAML loading and is cleared after the try block, even
    		// when loading throws.
    		GroupContentToVisibilityConverter.IsStarting = true;
    		Service.InitializeIdrs(Modules.All, null);
    		// Any failure in command setup or XAML loading is logged and construction continues.
    		try
    		{
    			Commands.Initialize();
    			InitializeComponent();
				projectErrorStatusBar.SetManagedProjectErrorDispatcher(this._managedProjectErrorDispatcher);
				SetValue(AutomationProperties.AutomationIdProperty, "IPSx");
    			// Bundle builds hide the IP, home and view tabs.
    			if (IsBundleVersion)
				{
					IpTab.Visibility = Visibility.Collapsed;
					homeTab.Visibility = Visibility.Collapsed;
					viewTab.Visibility = Visibility.Collapsed;
				}
    		}
    		catch (Exception ex)
    		{
    			Log.TraceException(ex);
    		}

    		UndoManager.UndoEvent += OnUndoHandler;
    		UndoManager.RedoEvent += OnRedoHandler;
    		GroupContentToVisibilityConverter.IsStarting = false;
    		UpdatePermissions();

    		UpdateCommands();
    		Loaded += OnLoaded;
    		ContentRendered += OnContentRendered;

    		DragDropHelper.Layer = AdornerLayer;

    		Width = 1024;
    		Height = 600;

    		FieldsetUI.FocusChangedEvent += OnFocusChanged;
    		// Fields0 to Fields2 handle their own drops, while Fields3 is made droppable and
    		// routed to this window's zone handlers.
    		SimpleDropHelper.SetDropCallback(Fields0, Fields0.OnDrop);
    		SimpleDropHelper.SetDropCallback(Fields1, Fields1.OnDrop);
    		SimpleDropHelper.SetDropCallback(Fields2, Fields2.OnDrop);

    		SimpleDropHelper.SetCanDropCallback(Fields0, Fields0.CanDrop);
    		SimpleDropHelper.SetCanDropCallback(Fields1, Fields1.CanDrop);
    		SimpleDropHelper.SetCanDropCallback(Fields2, Fields2.CanDrop);

    		SimpleDropHelper.SetIsDroppable(Fields3, true);

    		SimpleDropHelper.SetDropCallback(Fields3, OnDropZone);
    		SimpleDropHelper.SetCanDropCallback(Fields3, CanDropZone);
    		Node.NodeEventHandler += OnNodeEvent;

    		// FindResource throws if the storyboard key is missing, unlike TryFindResource above.
    		animOnClose = (Storyboard)FindResource("animOnClose");
    		animOnClose.Completed += animOnClose_Completed;

    		SetCommandBindings();
    		SetShortcuts();

    		RenderOptions.SetBitmapScalingMode(Ribbon, BitmapScalingMode.HighQuality);
    		SimpleClipBoard.Instance.Host = this;
    		projectTree.Tree.SelectionMode = SelectionModalities.None;
    		DesignerHelper.ProjectTree = projectTree;
    		DesignerHelper.ProjectTree.Tree.SelectionsChanged += Tree_SelectionsChanged;
    		DesignerHelper.ProjectTree.Tree.OnAddObject += Tree_OnAddObject;
    		DesignerHelper.ProjectTree.Tree.OnRemoveObject += Tree_OnRemoveObject;
    		DesignerHelper.ImagesPickerDialog = new ImagesPickerDialog {InitialPath = UserSettings.Current.LastSampleFolder};
    		expProperties.Visibility = Visibility.Collapsed;
    		RightSplitter.Visibility = Visibility.Collapsed;
    		operationsTree.Tree.SourceUpdated += Tree_SourceUpdated;

    		PageReader.AutoAnalyzeImage = false;
    		PageReader.AutoReadZonesImage = false;

    		ImageViewer.MinWidth = 32;
    		ImageViewer.FocusVisualStyle = null;
    		ImageViewer.Visibility = Visibility.Collapsed;
    		ImageViewer.ScrollBarVisibility = ScrollBarVisibility.Auto;
    		ImageViewer.Tool = Tool.AnalysisZoneMove;
    		ImageViewer.IsVisibleChanged += OnImageViewerIsVisibleChanged;
    		ImageViewer.MouseEnter += OnImageViewerMouseEnter;
    		ImageViewer.MouseLeave += OnImageViewerMouseLeave;
    		ImageViewer.ImageChanged += ImageView_ImageChanged;
    		projectTree.Tree.SelectionMode = SelectionModalities.None;
    		UpdateImageZoomValue();
    		Tree.GotKeyboardFocus += Tree_GotKeyboardFocus;
    		List.GotKeyboardFocus += List_GotKeyboardFocus;

    		// The pane content is removed from the Main grid before it is handed to the side pane,
    		// because a WPF element can have only one logical parent; columns 0 and 4 of Main are
    		// the pane columns.
    		Main.Children.Remove(LeftPaneContent);

    		LeftPane.Initialize(this, LeftPaneContent, true);
    		LeftPane.Column = Main.ColumnDefinitions[0];
    		LeftPane.Splitter = LeftSplitter;
    		LeftPane.ResizeEvent += OnResize;
    		LeftSplitter.DragCompleted += LeftSplitterDragCompleted;

    		Main.Children.Remove(RightPaneContent);

    		RightPane.Initialize(this, RightPaneContent, false);
    		RightPane.Column = Main.ColumnDefinitions[4];
    		RightPane.Splitter = RightSplitter;
    		RightPane.ResizeEvent += OnResize;
    		RightSplitter.DragCompleted += RightSplitterDragCompleted;

    		// Computed after UpdatePermissions so it reflects the final rights. For example, with
    		// Cut and Paste granted but Paste revoked and Reorder revoked, dragging is off;
    		// Reorder alone turns it on.
    		bool needDragDrop = (CutPermission && PastePermission) || ReorderPermission;
    		Tree.AllowDrag = needDragDrop;
    		List.AllowDrag = needDragDrop;
    		btnDesigner.DataContext = Commands.ShowDesigner;
    		btnNavigation.DataContext = Commands.ShowNavigator;
    		btnNavigation.IsChecked = true;
    		ImageZoom.MouseWheel += ImageZoom_MouseWheel;
    		IsHitTestVisible = true;
    		// Builds the tree context menu now; SetProjectTreeMenu then returns early on any later
    		// call.
    		SetProjectTreeMenu();
    		SetTitle(null);
    		AllowDrop = true;
    		GlobalContext.Register(this);
    		WizardControl.Register();
    		operationsTree.ImageViewer = ImageView;
    		ItemHelper.SelectionChanged += OnSelectionChanged;
    		txtBUsername.Text = ProjectManager.CurrentUser.DisplayName;
    		// The service button is hidden when the assembly name is IPSxForXtract or when
    		// VelvaNia returns true.
    		BtnService.Visibility = boolToVisibility(IPSxCore.SystemVariables.AssemblyName != "IPSxForXtract" && !(IPSxCore.SystemVariables.VelvaNia()));
    		rbnSpeed.Visibility = UserSettings.Current.HideSpeedo ? Visibility.Collapsed : Visibility.Visible;
			Ribbon.ContextMenuOpening += RibbonContextMenuOpening;
			
			ManagedBatch.SetFilter(false, false, false);
    	}

    	/// <summary>
    	/// Marking the event handled stops the ribbon's own context menu from opening.
    	/// </summary>
    	private static void RibbonContextMenuOpening(object sender, ContextMenuEventArgs e)
    	{
    		e.Handled = true;
    	}

        #endregion
        #region  Methods

        #region  Public

		/// <summary>
		/// Only a Zone can be dropped on the Fields3 zone target, and nothing can be dropped while
		/// a scan is running.
		/// </summary>
		private bool CanDropZone(SimpleDropInfo info)
    	{
			if (IsScanning)
            {
    			return false;
            }

			return info.CurrentObject is Zone;
    	}

		private bool OnDropZone(SimpleDropInfo info)
    	{
			return DropOnFieldSet(info);
    	}

		/// <summary>
		/// Priority is Fields2, then Fields1, then Fields0: the first visible one takes the drop,
		/// with true passed as its second argument. Returns false when none are visible.
		/// </summary>
		bool DropOnFieldSet(SimpleDropInfo info)
		{
			if (this.Fields2.IsVisible)
			{
				return this.Fields2.OnDrop(info, true);
			}
			else if (this.Fields1.IsVisible)
			{
				return this.Fields1.OnDrop(info, true);
			}
			else if (this.Fields0.IsVisible)
			{
				return this.Fields0.OnDrop(info, true);
			}
			return false;
		}

		/// <summary>
		/// Rejects drops during scanning and any object whose runtime type is assignable to
		/// HierarchicalData; everything else is allowed.
		/// </summary>
		private bool CanDrop(SimpleDropInfo info)
		{
			if (IsScanning)
			{
				return false;
			}

			return (info.CurrentObject as HierarchicalData == null);
		}

		/// <summary>
		/// Non-hierarchical objects go to the visible field set. Hierarchical ones are resolved
		/// against the element under the drop point, and the method returns true for that path
		/// whether or not any branch changed data.
		/// </summary>
		private bool OnDrop(SimpleDropInfo info)
		{
			IHierarchicalData dropped = info.CurrentObject as IHierarchicalData;

			if (dropped == null)
			{
				return DropOnFieldSet(info);
			}
			else
			{
				IInputElement element = this.InputHitTest(info.DropPosition);
				if (element.GetType().IsSubclassOf(typeof(FrameworkElement)))
				{
					FrameworkElement fwk = (element as FrameworkElement);
					if (fwk.DataContext is IHierarchicalData)
					{
						IHierarchicalData fwkDataContext = fwk.DataContext as IHierarchicalData;

						// Different parents mean a cross-level drop: a field onto a field
						// collection is reparented, and a zone onto a field, or a field onto a
						// zone, sets the field's formula to "Image." plus the zone's display name.
						// For example, a zone named Total gives Image.Total. Other pairs change
						// nothing.
						if (!dropped.Parent.Equals(fwkDataContext.Parent))
						{
							if (dropped is FieldDescriptor && fwkDataContext is FieldDescriptorCollection)
							{
								dropped.Parent = fwkDataContext;
							}
							else if (fwkDataContext is FieldDescriptor && dropped is Zone)
							{
								StringExpression locationExpression;
								FieldDescriptor field = fwkDataContext as FieldDescriptor;
								Zone zone = dropped as Zone;

								locationExpression = new StringExpression("Image." + zone.DisplayName);
								field.Formula = locationExpression;
							}
							else if (fwkDataContext is Zone && dropped is FieldDescriptor)
							{
								StringExpression locationExpression;
								FieldDescriptor field = dropped as FieldDescriptor;
								Zone zone = fwkDataContext as Zone;

								locationExpression = new StringExpression("Image." + zone.DisplayName);
								field.Formula = locationExpression;
							}

							return true;
						}
						else
						{
							IHierarchicalData fwkParent = fwkDataContext.Parent;

							if (info.CurrentObject.GetType().Equals(fwkDataContext.GetType()))
							{
								dropped.Parent = fwkParent;
							}

							// The index is taken before removal. With children A, B, C, dropping A
							// on C gives index 2; removing A leaves B, C, and inserting gives B,
							// C, A. Dropping C on A gives index 0 and the result C, A, B.
							int newParentIndex = fwkParent.Children.IndexOf(fwkDataContext);
							// A target not found in its parent's children gives -1, which is
							// clamped so the item goes first.
							if (newParentIndex < 0)
							{
								newParentIndex = 0;
							}

							fwkParent.Children.Remove(dropped);

							fwkParent.Children.Insert(newParentIndex, dropped);



							DesignerHelper.SelectItem(dropped);

							// A moved Settings item is refreshed so its position change is
							// applied.
							if (dropped is Settings)
							{
								RefreshSettings(dropped as Settings, null);
							}
						}
					}
					else
					{
						// Dropping onto an element without hierarchical data cancels the last undo
						// entry.
						UndoManager.CancelLast();
					}
				}
				return true;
			}

    	}
		/// <summary>
		/// Selects the dragged item on its own by turning multi-select off around SelectItem, then
		/// walks up the visual tree from the element under the mouse. If it reaches projectTree
		/// before ImageViewer, the item is deselected again. Every path returns null.
		/// </summary>
		private IEnumerable<FrameworkElement> GetSelection(SimpleDropInfo info)
		{
			MultipleSelectionTreeViewItem item = info.CurrentObjectUI as MultipleSelectionTreeViewItem;
			IHierarchicalData dataContext = null;
			if (item == null)
			{
				if (info.CurrentObjectUI is Grid)
				{
					dataContext = (info.CurrentObjectUI as Grid).DataContext as IHierarchicalData;
				}
				else
				{
					return null;
				}
			}
			else
			{
				dataContext = item.DataContext as IHierarchicalData;
			}

			if (dataContext == null)
			{
				return null;
			}

			dataContext.IsMultiSelectAllowed = false;
			DesignerHelper.SelectItem(dataContext);
			dataContext.IsMultiSelectAllowed = true;

			FrameworkElement element = this.InputHitTest(Mouse.GetPosition(this)) as FrameworkElement;
			if (element == null)
			{
				return null;
			}
			DependencyObject dep = element;
			while (dep != null && !Object.Equals(dep, ImageViewer) && !Object.Equals(dep, projectTree))
			{
				dep = VisualTreeHelper.GetParent(dep);
			}
			if (Object.Equals(dep, projectTree))
			{
				dataContext.IsSelected = false;
			}
			return null;
		}

		/// <summary>
		/// Undo and redo both refresh the list only while it is visible.
		/// </summary>
		private void OnUndoHandler(Change change)
		{
			if (this.List.IsVisible)
			{
				this.List.Update(false);
			}
		}

		private void OnRedoHandler(Change change)
		{
			if (this.List.IsVisible)
			{
				this.List.Update(false);
			}
		}

		/// <summary>
		/// Fields and Operations panel visibility follows their toggle buttons, and the given
		/// element is set after them, so it wins if it is one of those panels. The pane title
		/// prefers Fields when both are checked, and stays unchanged when neither is.
		/// </summary>
		private void RequestPropertiesAndMoreVisibility(FrameworkElement element, Visibility visibility)
		{
			this.grdFields.Visibility = boolToVisibility(this.btnFields.IsChecked == true);
			this.expOperations.Visibility = boolToVisibility(this.btnOperations.IsChecked == true);
			element.Visibility = visibility;
			if (this.btnFields.IsChecked == true)
			{
				this.RightPane.Title = WPFLocalizeExtension.Engine.Babl.GetString("Fields");
			}
			else if (this.btnOperations.IsChecked == true)
			{
				this.RightPane.Title = WPFLocalizeExtension.Engine.Babl.GetString("Operations");
			}
		}


		/// <summary>
		/// Non-image senders are ignored. The operations tree follows the viewer only in navigation
		/// mode, and the image is assigned only when it differs.
		/// </summary>
		private void ImageView_ImageChanged(object sender)
		{
			IPSxCore.Image image = sender as IPSxCore.Image;
			if (image == null)
			{
				return;
			}

			if (IsInNavigationMode && this.operationsTree.CurrentImage != image)
			{
				this.operationsTree.CurrentImage = image;
			}

			this.UpdateProperties();
		}

		/// <summary>
		/// The scan button also needs the scan module, but its menu check mirrors the user setting
		/// alone, so the box can be ticked while the button stays hidden.
		/// </summary>
		void SetQuickAccessToolbar()
		{
			this.btnQuickAccessScan.Visibility = boolToVisibility(HasScanModule && UserSettings.Current.ShowQuickAccessScan);
			this.mnuQuickScan.IsChecked = UserSettings.Current.ShowQuickAccessScan;

			this.btnQuickAccessExport.Visibility = boolToVisibility(UserSettings.Current.ShowQuickAccessExport);
			this.mnuQuickExport.IsChecked = UserSettings.Current.ShowQuickAccessExport;

			this.btnQuickAccessUndo.Visibility = boolToVisibility(UserSettings.Current.ShowQuickAccessUndo);
			this.mnuQuickUndo.IsChecked = UserSettings.Current.ShowQuickAccessUndo;

			this.btnQuickAccessRedo.Visibility = boolToVisibility(UserSettings.Current.ShowQuickAccessRedo);
			this.mnuQuickRedo.IsChecked = UserSettings.Current.ShowQuickAccessRedo;
		}

		/// <summary>
		/// FindResource throws if the image key is missing. The icon is fixed at 16 by 16.
		/// </summary>
		private static MenuItem CreateMenuItem(ControlData controlData, String image)
		{
			MenuItem menuItem = new MenuItem()
			{
				DataContext = controlData,
				Header = controlData.Label,
				Command = controlData.Command,
				Icon = new System.Windows.Controls.Image { Source = Application.Current.FindResource(image) as ImageSource, Width = 16, Height = 16 }
			};
			return menuItem;
		}

		private void SetProjectTreeMenu()
		{
			// The add item doubles as a built-once flag, so the menu and its Opened handler are
			// attached only once.
			if (addProjectMenuItem != null)
			{
				return;
			}
			ContextMenu rightClickDesignMenu = new ContextMenu();
			addProjectMenuItem = CreateMenuItem(Commands.DesignerAdd, "MetroAddImage");
			
			// Overrides the command and header set by CreateMenuItem, while the DataContext
			// remains Commands.DesignerAdd.
			addProjectMenuItem.Command = DesignerCommands.Add;
			addProjectMenuItem.Header = WPFLocalizeExtension.Engine.Babl.GetString("CreateProject");
			rightClickDesignMenu.Items.Add(addProjectMenuItem);

			// The separator and the set-as-default item are kept in fields so other members can
			// reach them after the menu is built.
			setAsDefaultSeparator = new Separator();
			rightClickDesignMenu.Items.Add(setAsDefaultSeparator);
			setAsDefaultItem = new System.Windows.Controls.MenuItem();
			setAsDefaultItem.Header = WPFLocalizeExtension.Engine.Babl.GetString("SetAsDefault");
			setAsDefaultItem.Click += SetAsDefaultItem_Click;
			rightClickDesignMenu.Items.Add(setAsDefaultItem);

			rightClickDesignMenu.Items.Add(new Separator());

			rightClickDesignMenu.Items.Add(CreateMenuItem(Commands.Cut, "MetroCutImage"));
			rightClickDesignMenu.Items.Add(CreateMenuItem(Commands.Copy, "MetroCopyImage"));
			rightClickDesignMenu.Items.Add(CreateMenuItem(Commands.Paste, "MetroPaste2013Image"));
			rightClickDesignMenu.Items.Add(new Separator());
			rightClickDesignMenu.Items.Add(CreateMenuItem(Commands.Erase, "MetroDeleteImage"));

			DesignerHelper.ProjectTree.Tree.Menu = rightClickDesignMenu;
			rightClickDesignMenu.Opened += rightClickDesignMenu_Opened;
		}

		/// <summary>
		/// Acts only on the first selected item, and only for InputType, DocumentDefinition or
		/// BatchDefinition; for any other type, or an empty selection, nothing happens.
		/// </summary>
		private void SetAsDefaultItem_Click(object sender, RoutedEventArgs e)
		{
			IHierarchicalData hierarchicalData = DesignerHelper.ProjectTree.SelectedItems.FirstOrDefault();
			if (hierarchicalData == null)
			{
				return;
			}
			if (hierarchicalData is CyvaTixApi.InputType)
			{
				(hierarchicalData as CyvaTixApi.InputType).IsDefault = true;
			}
			else if (hierarchicalData is CyvaTixApi.DocumentDefinition)
			{
				(hierarchicalData as CyvaTixApi.DocumentDefinition).IsDefault = true;
			}
			else if (hierarchicalData is CyvaTixApi.BatchDefinition)
			{
				(hierarchicalData as CyvaTixApi.BatchDefinition).IsDefault = true;
			}
		}

		#endregion
        #endregion
		#endregion
	}
}
