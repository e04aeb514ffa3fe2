/*
 * Runs the ribbon window's application menu, its side panes and a set of command handlers,
 * covering image display type, save prompts, service start and stop, pane splitters, context menu
 * visibility, designer and navigator switching, search, undo and redo, the quick access toolbar,
 * tree expand and collapse, restart and help links. The open menu is tracked by the shared
 * isFileMenuOpened flag and by lastTag. OnOpenFileMenu shows PART_Popup and re-clicks the item for
 * lastTag, mnAppPrin_Click shows the matching pane and records lastTag, and CloseApplicationMenu
 * restores the main content and starts the close animation, whose completion handler hides the
 * popup. UpdateCommands, reached through the static Refresh, recomputes the visibility of menu
 * items and ribbon controls from SystemVariables flags and permission properties.
 */
using IPSx.Api;
using RenvaVel;
using IPSxCore;
using IPSxDesigner;
using IPSxManager;
using DraneTia.Operation;
using DraneTia.Printer;
using CyvaTixApi;
using System.Windows.Controls.Ribbon;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ServiceProcess;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Animation;
using WPFLocalizeExtension.Engine;
using ResultContainer = RenvaVel.SearchControl.ResultContainer;

namespace IPSxRibbon
{
	public partial class MainWindow : RibbonWindow
	{
		/// <summary>
		/// Enables black-and-white display. When the image viewer is visible it decides; otherwise
		/// the command is enabled only if at least one selected node has a bitonal image, so a null
		/// or empty selection disables it.
		/// </summary>
		public void CanShowBlackAndWhite(object sender, CanExecuteRoutedEventArgs e)
		{
			if (ImageView.IsVisible)
			{
				ImageView.CanShowBlackAndWhite(sender, e);
				return;
			}
			var selectedNodes = SelectedItems;
			e.CanExecute = selectedNodes != null && selectedNodes.Any((node) => node.GetBitonal() != null);
		}

		/// <summary>
		/// Sets the display type globally (the Page default and the list item helper) and refreshes
		/// the list, then applies it to the viewer's node or else to the selected items. In the
		/// viewer case a selection image is first replaced by its real parent, then every child of
		/// that node's real parent gets the type before Goto; e.g. with a selection image shown,
		/// its page and that page's siblings change type. A null viewer node stops after the global
		/// update.
		/// </summary>
		public void Show(ImageType type)
		{
			IPSxCore.Page.DefaultDisplayImageType = type;
			Next.ItemHelper.ImageType = type;
			List.Update();
			if (ImageView.IsVisible)
			{
				var node = ImageView.Node;
				if (node == null) return;
				if (node.Type == ItemType.SelectionImage)
					node = node.RealParent;
				if (node.RealParent != null)
					Node.SetDisplayType(node.RealParent.Children, type);
				Goto(node);
				return;
			}
			Node.SetDisplayType(SelectedItems, type);
		}

		/// <summary>
		/// The three Show* executed handlers differ only in the image type they pass to Show.
		/// </summary>
		public void OnShowColor(object o, ExecutedRoutedEventArgs e)
		{
			Show(ImageType.Color);
		}

		public void OnShowGrayscale(object o, ExecutedRoutedEventArgs e)
		{
			Show(ImageType.Grayscale);
		}

		public void OnShowBlackAndWhite(object o, ExecutedRoutedEventArgs e)
		{
			Show(ImageType.Bitonal);
		}

		/// <summary>
		/// The isFileMenuOpened guard makes repeated calls do nothing until CloseApplicationMenu
		/// clears the flag.
		/// </summary>
		private void OnOpenFileMenu(object sender, RoutedEventArgs e)
		{
			if (isFileMenuOpened)
				return;

			isFileMenuOpened = true;

			// A pending edit in an editable control is ended before the main content gets hidden.
			if (editableObject is EditableControl)
				editableObject.EndEdit();

			KeyTipService.DismissKeyTips();

			PART_Popup.Visibility = Visibility.Visible;
			PART_Popup.Focus();

			// lastTag holds the tag of the last pane shown by mnAppPrin_Click, and raising Click
			// on its menu item reopens that pane. Tags without a pane do nothing here, and an
			// unknown or null tag falls back to the project list.
			switch (lastTag)
			{
				case "Create":
					MenuItemCreateProject.RaiseEvent(new RoutedEventArgs(MenuItem.ClickEvent));
					break;
				case "Open":
					MenuItemOpenProjects.RaiseEvent(new RoutedEventArgs(MenuItem.ClickEvent));
					break;
				case "Manage":
					MenuItemManage.RaiseEvent(new RoutedEventArgs(MenuItem.ClickEvent));
					break;
				case "Info":
					MenuItemInfo.RaiseEvent(new RoutedEventArgs(MenuItem.ClickEvent));
					break;
				case "Rename":
					break;
				case "SaveAs":
					break;
				case "Save":
					break;
				case "PrintPreview":
					break;
				case "Print":
					break;
				default:
					MenuItemOpenProjects.RaiseEvent(new RoutedEventArgs(MenuItem.ClickEvent));//by default open otherwise the menu disappear.
					break;
			}
			// The main content stays hidden while the menu covers the window; CloseApplicationMenu
			// makes it visible again.
			MainContent.Visibility = Visibility.Hidden;
			SetProjectNavigatorMode();
		}

		/// <summary>
		/// Ignored when the menu is not open; otherwise closes it and hides every pane, which also
		/// refocuses the image viewer through ClosePanes.
		/// </summary>
		private void btnCloseMenu_Click(object sender, RoutedEventArgs e)
		{
			if (!isFileMenuOpened) return;

			CloseApplicationMenu();

			HidePanes();
		}

		/// <summary>
		/// Returns false only when the user cancels, and with no changes it returns true without
		/// asking. Yes saves the current project and No discards its edits with CancelEdit, so
		/// callers can go on in both cases.
		/// </summary>
		private bool SaveConfirm(bool hasChange)
		{
			if (!hasChange)
				return true;
			eMessageBoxResult result = CMessageBox.Show(this, Babl.GetString("DoYouWantToSaveChanges"),
				Babl.GetString("Save") + " " + Project.Current.DisplayName, eMessageBoxButton.YesNoCancel, eMessageBoxImage.Question);
			if (result == eMessageBoxResult.Yes)
				SaveProject(Project.Current);
			else if (result == eMessageBoxResult.No)
				Project.Current.CancelEdit();
			else
				return false;
			return true;
		}

		/// <summary>
		/// Both wrappers check Project.Current for null first, so the dialog never runs without a
		/// current project. This one tests all changes; SaveLimitedConfirm tests only the limited
		/// set.
		/// </summary>
		private bool SaveConfirm()
		{
			return SaveConfirm(Project.Current != null && Project.Current.HasChanges());
		}

		private bool SaveLimitedConfirm()
		{
			return SaveConfirm(Project.Current != null && Project.Current.HasLimitedChanges());
		}

		/// <summary>
		/// Switches back to scan-and-design mode, clears menu checks, refocuses the viewer and
		/// starts the close animation. The popup itself is hidden later in animOnClose_Completed,
		/// so it stays visible while the animation plays.
		/// </summary>
		private void CloseApplicationMenu()
		{
			if (!isFileMenuOpened)
				return;
			
			isFileMenuOpened = false;

			SetScanAndDesignMode();
		
			UncheckMenuItems();

			ClosePanes();
			animOnClose.Begin(this);

			isFileMenuOpened = true;

			MainContent.Visibility = Visibility.Visible;

			isFileMenuOpened = false;
		}

		/// <summary>
		/// Runs when the close storyboard finishes: hides the popup, then refreshes the ribbon
		/// items.
		/// </summary>
		private void animOnClose_Completed(object sender, EventArgs e)
		{
			PART_Popup.Visibility = Visibility.Hidden;
			Ribbon.Items.Refresh();
		}
		
		/// <summary>
		/// The service toggle is enabled only for users with the Manage Service permission.
		/// </summary>
		private void CanSwitchService(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = SecurityManager.HasPermissions("Manage Service");
		}

		/// <summary>
		/// Starting takes priority when both actions are possible, and nothing happens when neither
		/// is. The Dispatcher is handed to the helper.
		/// </summary>
		private void OnSwitchService(object sender, ExecutedRoutedEventArgs e)
		{
			if (ProjectManagerHelper.CanStartService())
				ProjectManagerHelper.StartService(Dispatcher);
			else if (ProjectManagerHelper.CanStopService())
				ProjectManagerHelper.StopService(Dispatcher);
		}

		/// <summary>
		/// Fires on both show and hide, but the overlay, close button and opaque rectangle
		/// storyboards play only when the popup becomes visible. FindResource throws if a key is
		/// missing.
		/// </summary>
		private void PART_Popup_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (PART_Popup.Visibility != Visibility.Visible) return;
			Storyboard animOverlayStoryboard = (Storyboard)FindResource("animOverlay");
			Storyboard animBtnCloseStoryboard = (Storyboard)FindResource("animBtnClose");
			Storyboard animOpaqueRectStoryboard = (Storyboard)FindResource("animOpaqueRect");
			animOverlayStoryboard.Begin(this);
			animBtnCloseStoryboard.Begin(this);
			animOpaqueRectStoryboard.Begin(this);
		}

		/// <summary>
		/// Dispatches on the item's string Tag. Info, Create, Open and Manage show a pane and
		/// become lastTag, SaveAs only unchecks itself, and the print tags show no pane. A sender
		/// that is not a MenuItem is ignored.
		/// </summary>
		private void mnAppPrin_Click(object sender, RoutedEventArgs e)
		{
			MenuItem rmi = sender as MenuItem;
			if (rmi == null) return;
			string rmiTag = rmi.Tag as string;

			// With templates hidden, Create skips the template pane and creates the project
			// directly from the Default folder under Templates in the user data directory.
			if (rmiTag == "Create" && !SystemVariables.ShowTemplates)
			{
				rmi.IsChecked = false;
				OnCreateProjectFrom(Path.Combine(SystemVariables.UserDataDir, "Templates", "Default"));
				return;
			}
			// Login only clears its own check and changes no pane.
			if (rmiTag == "Login")
			{
				rmi.IsChecked = false;
				return;
			}

			// Every tag except SaveAs hides all panes without the close step (no refocus or
			// requery) and sets the pane title from the localized tag text.
			if (rmiTag != "SaveAs")
			{
				HidePanes(false);
				PaneTitle.Text = Babl.GetString(rmiTag);
			}

			switch (rmiTag)
			{
				case "Info":
					PaneInfo.Visibility = Visibility.Visible;
					lastTag = rmiTag;
					break;
				case "Create":
					PaneTemplates.Visibility = Visibility.Visible;
					lastTag = rmiTag;
					break;
				case "Open":
					SetProjectNavigatorMode();
					PaneProjects.Visibility = Visibility.Visible;
					lastTag = rmiTag;
					break;
				case "SaveAs":
					rmi.IsChecked = false;//uncheck the button because SaveAs don't request showing panel.
					break;
				case "Manage":
					BatchesPane.Visibility = Visibility.Visible;
					lastTag = rmiTag;
					break;
				case "PrintPreview":
					break;
				case "Print":
					break;
			}

			// Keeps the checked state exclusive: all menu items are cleared, then only the clicked
			// one is checked.
			if (rmiTag != "SaveAs")
			{
				UncheckMenuItems();
				rmi.IsChecked = true;
			}
		}

		/// <summary>
		/// Swaps the maximize and restore buttons so that only the one matching the new state is
		/// shown.
		/// </summary>
		private void Window_StateChanged(object sender, EventArgs e)
		{
			PART_MaximizeWindowButton.Visibility = boolToVisibility(WindowState != WindowState.Maximized);
			PART_RestoreWindowButton.Visibility = boolToVisibility(WindowState == WindowState.Maximized);

			CommandManager.InvalidateRequerySuggested();//update commands state
			Ribbon.Items.Refresh();
		}

		/// <summary>
		/// Clears IsChecked on every item in the five application menu groups; the foreach casts
		/// throw if a group holds anything that is not a MenuItem.
		/// </summary>
		private void UncheckMenuItems()
		{
			foreach (MenuItem mi in mnAppPrin.Items)
				mi.IsChecked = false;

			foreach (MenuItem mi in mnAppExit.Items)
				mi.IsChecked = false;

			foreach (MenuItem mi in mnAppManage.Items)
				mi.IsChecked = false;

			foreach (MenuItem mi in mnAppPrintHelp.Items)
				mi.IsChecked = false;

			foreach (MenuItem mi in mnAppInfo.Items)
				mi.IsChecked = false;
		}

		/// <summary>
		/// Returns keyboard focus to the image viewer when it is shown, then requeries command
		/// state.
		/// </summary>
		private void ClosePanes()
		{
			if (ImageView.IsVisible)
				ImageView.Focus();

			CommandManager.InvalidateRequerySuggested();//update commands state
		}

		/// <summary>
		/// Hides the four panes. Pass false to skip the refocus and requery when another pane is
		/// about to be shown.
		/// </summary>
		private void HidePanes(bool isClosing = true)
		{
			PaneInfo.Visibility = Visibility.Hidden;
			PaneProjects.Visibility = Visibility.Hidden;
			PaneTemplates.Visibility = Visibility.Hidden;
			BatchesPane.Visibility = Visibility.Hidden;

			if (isClosing)
				ClosePanes();
		}

		/// <summary>
		/// Gives the center column whatever is left of Main's width after both side columns,
		/// clamped at zero, as a star size; e.g. 1200 wide with side columns of 250 and 300 leaves
		/// 650. Skipped until both panes have a column.
		/// </summary>
		private void OnResize(object sender)
		{
			if (LeftPane.Column == null || RightPane.Column == null)
				return;

			double lpanel = Main.ActualWidth - LeftPane.Column.Width.Value - RightPane.Column.Width.Value;

			if (lpanel < 0)
			    lpanel = 0;

			Main.ColumnDefinitions[2].Width = new GridLength(lpanel, GridUnitType.Star);
		}

		/// <summary>
		/// Stores the column's actual width as the preferred width only when it exceeds 99; e.g. 80
		/// leaves the previous value, 150 is kept.
		/// </summary>
		private static void Resize(Next.DockPanel panel)
		{
			double width = panel.Column.ActualWidth;
			if (width > 99) panel.PreferedWidth = width;
		}

		/// <summary>
		/// Each splitter records its pane's width during the drag and again when it ends, and marks
		/// the event handled.
		/// </summary>
		private void LeftSplitterDragDelta(object sender, DragDeltaEventArgs e)
		{
			Resize(LeftPane);
			e.Handled = true;
		}

		private void LeftSplitterDragCompleted(object sender, DragCompletedEventArgs e)
		{
			Resize(LeftPane);
			e.Handled = true;
		}

		private void RightSplitterDragDelta(object sender, DragDeltaEventArgs e)
		{
			Resize(RightPane);
			e.Handled = true;
		}

		private void RightSplitterDragCompleted(object sender, DragCompletedEventArgs e)
		{
			Resize(RightPane);
			e.Handled = true;
		}

		/// <summary>
		/// Escape closes the menu only when startup is not limited and a project is open; otherwise
		/// the menu stays.
		/// </summary>
		private void PART_Popup_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Escape && !IsLimitedOnStart && Project.Current != null)
				CloseApplicationMenu();
		}

		/// <summary>
		/// Walks only the direct logical children of a context menu and sets each known item's
		/// visibility from its flag or permission. Nested items and unknown names are untouched,
		/// and a null menu is skipped.
		/// </summary>
		private void UpdateCommands(FrameworkElement parent)
		{
			if (parent == null) return;
			foreach (var item in LogicalTreeHelper.GetChildren(parent).OfType<FrameworkElement>())
			{
				if ((item.Name == "mnuCheck" || item.Name == "mnuCheck0" || item.Name == "mnuCheck1" || item.Name == "mnuCheck2"))
					item.Visibility = boolToVisibility(SystemVariables.ImageFiltering);
				if ((item.Name == "mnuRename" || item.Name == "mnuRename0"))
					item.Visibility = boolToVisibility(SystemVariables.ShowRename);
				if ((item.Name == "mnuRescan" || item.Name == "mnuRescan0"))
					item.Visibility = boolToVisibility(SystemVariables.ShowRescan);
				if ((item.Name == "mnuAttach" || item.Name == "mnuDetach"))
					item.Visibility = boolToVisibility(AttachPermission);
				if (item.Name == "mnuReorder")
					item.Visibility = boolToVisibility(ReorderPermission);
			}
		}

		/// <summary>
		/// Recomputes input choices, both context menus, the application menu items and the ribbon
		/// controls from the current flags and permissions, then requeries commands.
		/// </summary>
		private void UpdateCommands()
		{
			Instance.UpdateInputs();
			UpdateCommands(Tree.ContextMenu);
			UpdateCommands(List.ContextMenu);

			MenuItemPrint.Visibility = MenuItemPrintPreview.Visibility = boolToVisibility(SystemVariables.ShowPrint);
			MenuItemSaveProjectAs.Visibility = boolToVisibility(SystemVariables.ShowSaveAsProject);
			MenuItemLogin.Visibility = boolToVisibility(SystemVariables.ShowLogin);
			MenuItemCreateProject.Visibility = boolToVisibility(SystemVariables.ShowCreateProject);
			mnAppManage.Visibility = boolToVisibility(SystemVariables.ShowManage);
			mnAppManage0.Visibility = boolToVisibility(SystemVariables.ShowManage);
			mnAppManage1.Visibility = boolToVisibility(SystemVariables.ShowManage);

			// showModes collects whether any earlier group in the settings row is visible. The
			// modes control needs rescan and an insert option, the inputs control needs rescan or
			// an insert option plus more than one input, and settings need any of those plus
			// permission. E.g. rescan off, attach on and two inputs: modes hidden, inputs shown,
			// settings shown if permitted.
			bool showModes = SystemVariables.ShowRescan;
			btnRescan.Visibility = boolToVisibility(SystemVariables.ShowRescan);
			bool showInserts = SystemVariables.ShowAttach || SystemVariables.ShowInsertAfter || SystemVariables.ShowInsertBefore;
			ctlModes.Visibility = boolToVisibility(showModes && showInserts);
			showModes |= showInserts;

			bool showInputs = AvailableInputs != null && AvailableInputs.Count > 1;
			ctlInputs.Visibility = boolToVisibility(showModes && showInputs);
			showModes |= showInputs;

			ctlSettings.Visibility = boolToVisibility(showModes && SettingsPermission);

			// Each designer-related control needs design permission and its own flag.
			btnCapture.Visibility = boolToVisibility(DesignPermission && SystemVariables.ShowCapture);
			LeftPaneTabs.Visibility = boolToVisibility(DesignPermission && SystemVariables.ShowDesigner);
			WizardInDesigner.Visibility = boolToVisibility(DesignPermission && SystemVariables.ShowWizardInDesigner);
			WizardInNavigation.Visibility = boolToVisibility(DesignPermission && SystemVariables.ShowWizardInNavigation);

			CommandManager.InvalidateRequerySuggested();//update commands state
		}

		/// <summary>
		/// Static entry point that runs UpdateCommands on the shared Instance.
		/// </summary>
		private static void Refresh()
		{
			Instance.UpdateCommands();
		}

		public void CanShowDesigner(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = IsReady() && DesignPermission;
		}

		/// <summary>
		/// Ignored while processing. Starts an edit on the current project, validates the three
		/// field sets and stops scan-button polling for scan inputs before switching to the
		/// designer; OnShowNavigator restarts the polling. Project.Current must be set.
		/// </summary>
		public void OnShowDesigner(object sender, RoutedEventArgs e)
		{
			if (IsProcessing) return;
			Project.Current.BeginEdit();
			Fields0.Validate();
			Fields1.Validate();
			Fields2.Validate();
			(Project.Current.InputType.Settings as IInputScanSettings)?.StopPollingScanButtons();
			SetState(MainWindowState.Designer);
			Refresh();
		}

		private void OnShowNavigator(object sender, RoutedEventArgs e)
		{
			SetState(MainWindowState.Navigator);
			(Project.Current.InputType.Settings as IInputScanSettings)?.StartPollingScanButtons();
			Refresh();
		}

		/// <summary>
		/// Three fixed search strings, matched case-insensitively, start an animation and return no
		/// results. Any other text stops the animation and searches the tree from root, or returns
		/// nothing when no root is loaded.
		/// </summary>
		private IEnumerable<ResultContainer> OnSearch(string searchString)
		{
			ResultContainer[] emptyList = new ResultContainer[0];
			if (string.Compare(searchString, "tartealdjote", true) == 0)
			{
				StartAnim();
				return emptyList;
			}
			if (string.Compare(searchString, "trickortreat", true) == 0)
			{
				StartAnimP();
				return emptyList;
			}
			if (string.Compare(searchString, "happyeaster", true) == 0)
			{
				StartAnimEaster();
				return emptyList;
			}
			StopAnim();
			if (root != null) return SearchInChildren(root, searchString);
			return emptyList;
		}

		/// <summary>
		/// Shows the node of a search hit unless it is null or deleted, then, when the hit carries
		/// a Field, focuses that field in the field set that owns it.
		/// </summary>
		private void OnNavigate(ResultContainer result)
		{
			Node node = result?.Node;

			if (node == null || node.IsDeleted) return;
			Show(node, true, true, true);
			Field field = result.Field as Field;
			if (field == null) return;
			FieldsetUI owner = IPSxDesigner.FieldsetUI.GetOwner(field);
			owner?.FocusField(field);
		}

		/// <summary>
		/// After undoing, shows the selected node again, or the root when nothing is selected, then
		/// updates the views; Redo follows the same steps.
		/// </summary>
		public void Undo()
		{
			UndoManager.Undo();
			Node node = NodeSelection.SelectedNode ?? root;
			if (node != null) Show(node, false, false, false);
			UpdateViews();
		}

		/// <summary>
		/// Undo and redo stay at the default of not executable until IsReady.
		/// </summary>
		public void CanUndo(object sender, CanExecuteRoutedEventArgs e)
		{
			if (IsReady())
				UndoManager.CanUndo(sender, e);
		}

		public void Redo()
		{
			UndoManager.Redo();
			Node node = NodeSelection.SelectedNode ?? root;
			if (node != null) Show(node, false, false, false);
			UpdateViews();
		}

		public void CanRedo(object sender, CanExecuteRoutedEventArgs e)
		{
			if (IsReady())
				UndoManager.CanRedo(sender, e);
		}

		/// <summary>
		/// Each quick access menu item toggles its own check and its toolbar button's visibility.
		/// The first time a button is missing from the toolbar it is inserted at a fixed index:
		/// scan 0, export 1, undo 2, redo 3.
		/// </summary>
		private void mnuQuickAccess_Click(object sender, RoutedEventArgs e)
		{
			//  Scan
			if (sender.Equals(mnuQuickScan))
			{
				mnuQuickScan.IsChecked = !mnuQuickScan.IsChecked;
				btnQuickAccessScan.Visibility = boolToVisibility(mnuQuickScan.IsChecked);

				if (!quickAccessToolBar.Items.Contains(btnQuickAccessScan))
					quickAccessToolBar.Items.Insert(0, btnQuickAccessScan);
			}
			//  Export
			else if (sender.Equals(mnuQuickExport))
			{
				mnuQuickExport.IsChecked = !mnuQuickExport.IsChecked;
				btnQuickAccessExport.Visibility = boolToVisibility(mnuQuickExport.IsChecked);

				if (!quickAccessToolBar.Items.Contains(btnQuickAccessExport))
					quickAccessToolBar.Items.Insert(1, btnQuickAccessExport);
			}
			//  Undo
			else if (sender.Equals(mnuQuickUndo))
			{
				mnuQuickUndo.IsChecked = !mnuQuickUndo.IsChecked;
				btnQuickAccessUndo.Visibility = boolToVisibility(mnuQuickUndo.IsChecked);

				if (!quickAccessToolBar.Items.Contains(btnQuickAccessUndo))
					quickAccessToolBar.Items.Insert(2, btnQuickAccessUndo);
			}
			//  Redo
			else if (sender.Equals(mnuQuickRedo))
			{
				mnuQuickRedo.IsChecked = !mnuQuickRedo.IsChecked;
				btnQuickAccessRedo.Visibility = boolToVisibility(mnuQuickRedo.IsChecked);

				if (!quickAccessToolBar.Items.Contains(btnQuickAccessRedo))
					quickAccessToolBar.Items.Insert(3, btnQuickAccessRedo);
			}
		}

		/// <summary>
		/// Picks the parent button's image and the global default display type from the item's Tag:
		/// BW is bitonal, GS is grayscale and anything else is color. The list is then refreshed. A
		/// null Tag throws at ToString.
		/// </summary>
		private void Color_Click(object sender, RoutedEventArgs e)
		{
			RibbonMenuItem rmi = sender as RibbonMenuItem;
			if (rmi == null) return;

			switch (rmi.Tag.ToString())
			{
				case "BW":
					rmi.Parent.SetCurrentValue(RibbonMenuButton.SmallImageSourceProperty, TryFindResource("MetroMonitorBWImage") as ImageSource);
					rmi.Parent.SetCurrentValue(RibbonMenuButton.LargeImageSourceProperty, TryFindResource("MetroMonitorBWImage") as ImageSource);
					IPSxCore.Page.DefaultDisplayImageType = ImageType.Bitonal;
					break;
				case "GS":
					rmi.Parent.SetCurrentValue(RibbonMenuButton.SmallImageSourceProperty, TryFindResource("MetroMonitorGSImage") as ImageSource);
					rmi.Parent.SetCurrentValue(RibbonMenuButton.LargeImageSourceProperty, TryFindResource("MetroMonitorGSImage") as ImageSource);
					IPSxCore.Page.DefaultDisplayImageType = ImageType.Grayscale;
					break;
			default:
					rmi.Parent.SetCurrentValue(RibbonMenuButton.SmallImageSourceProperty, TryFindResource("MetroMonitorColorImage") as ImageSource);
					rmi.Parent.SetCurrentValue(RibbonMenuButton.LargeImageSourceProperty, TryFindResource("MetroMonitorColorImage") as ImageSource);
					IPSxCore.Page.DefaultDisplayImageType = ImageType.Color;
					break;
			}
			List.Refresh();
		}

		/// <summary>
		/// Only refreshes the list, and only for ribbon menu items.
		/// </summary>
		private void Color_Check(object sender, RoutedEventArgs e)
		{
			if (!(sender is RibbonMenuItem)) return;
			List.Refresh();
		}

		/// <summary>
		/// Opens the application menu, then clicks the given item so that its pane is shown.
		/// </summary>
		private void Click(MenuItem menuItem, ExecutedRoutedEventArgs e)
		{
			OnOpenFileMenu(menuItem, e);
			menuItem.RaiseEvent(new RoutedEventArgs(MenuItem.ClickEvent));
		}

		/// <summary>
		/// Keyboard commands for the panes. Create needs the Create Project permission; the others
		/// need the helper to allow closing and no scan in progress.
		/// </summary>
		private void OpenCreatePane(object o, ExecutedRoutedEventArgs e)
		{
			if (SecurityManager.HasPermissions("Create Project"))
			{
				Click(MenuItemCreateProject, e);
			}
		}

		private void OpenOpenPane(object o, ExecutedRoutedEventArgs e)
		{
			if (ProjectManagerHelper.CanClose() && !IsScanning)
			{
				Click(MenuItemOpenProjects, e);
			}
		}

		private void OpenManagePane(object o, ExecutedRoutedEventArgs e)
		{
			if (ProjectManagerHelper.CanClose() && !IsScanning)
			{
				Click(MenuItemManage, e);
			}
		}

		private void OpenFileMenu(object o, ExecutedRoutedEventArgs e)
		{
			if (ProjectManagerHelper.CanClose() && !IsScanning)
			{
				Click(MenuItemInfo, e);
			}
		}

		/// <summary>
		/// Binds the split button to the current region color; other senders are ignored.
		/// </summary>
		private void ColorPicker_Click(object sender, RoutedEventArgs e)
		{
			var ctrl = sender as RibbonSplitButton;
			if (ctrl != null)
				ctrl.DataContext = ColorPicker.RegionColor;

		}

		/// <summary>
		/// Expand and collapse act either on the selected nodes or on all children of the master
		/// node.
		/// </summary>
		private static void ExpandAll(IEnumerable<Node> nodes)
		{
			foreach (var node in nodes)
				node.ExpandAll();
		}

		private void OnExpand(object sender, RoutedEventArgs e)
		{
			ExpandAll(NodeSelection.Nodes);
		}

		private void OnExpandAll(object sender, RoutedEventArgs e)
		{
			ExpandAll(Node.Master.Children);
		}

		private static void CollapseAll(IEnumerable<Node> nodes)
		{
			foreach (var node in nodes)
				node.CollapseAll();
		}

		private void OnCollapse(object sender, RoutedEventArgs e)
		{
			CollapseAll(NodeSelection.Nodes);
		}

		private void OnCollapseAll(object sender, RoutedEventArgs e)
		{
			CollapseAll(Node.Master.Children);
		}

		#region restart
		/// <summary>
		/// Changing user is always allowed.
		/// </summary>
		private void CanChangeUser(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = true;
		}

		/// <summary>
		/// Asks whether to restart, records whether a login should be asked (true when no user is
		/// given), confirms unsaved changes and saves the configuration and user settings. It then
		/// starts the same executable with /restart and shuts down. Declining either prompt stops
		/// before anything is saved. When the process file name ends with vshost.exe, the restart
		/// is refused with an error box.
		/// </summary>
		private void Restart(string user = null)
		{
			if (CMessageBox.Show(this, Babl.GetString("RestartNow"), Babl.GetString("Login"), eMessageBoxButton.YesNo, eMessageBoxImage.Question) != eMessageBoxResult.Yes)
				return;
			UserSettings.Current.LoginAsked = user == null;
			if (!SaveConfirm()) return;
			ProjectManagerHelper.SaveConfiguration();
			UserSettings.Save();
			string path = System.Diagnostics.Process.GetCurrentProcess().Modules[0].FileName;
			if (path.EndsWith("vshost.exe", StringComparison.InvariantCultureIgnoreCase))
			{
				CMessageBox.Show(this, "Restart doesn't work if the application is launched from Visual Studio",
					Babl.GetString("Login"), eMessageBoxButton.OK, eMessageBoxImage.Error);
				return;
			}
			System.Diagnostics.Process.Start(path, "/restart");
			Application.Current.Shutdown();
		}

		private void OnChangeUser(object sender, ExecutedRoutedEventArgs e)
		{
			Restart(null);
		}
		#endregion

		#region links
		/// <summary>
		/// Help links need IsReady, and each one starts the address stored in the current user
		/// settings.
		/// </summary>
		private void CanShowLinks(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = IsReady();
		}
		private void ShowVideo(object sender, RoutedEventArgs e)
		{
			System.Diagnostics.Process.Start(UserSettings.Current.Video);
		}
		private void ShowSupport(object sender, RoutedEventArgs e)
		{
			System.Diagnostics.Process.Start(UserSettings.Current.Support);
		}
		private void ShowFeedback(object sender, RoutedEventArgs e)
		{
			System.Diagnostics.Process.Start(UserSettings.Current.Support);
		}
		private void ShowRefill(object sender, RoutedEventArgs e)
		{
			System.Diagnostics.Process.Start(UserSettings.Current.Refill);
		}
		/// <summary>
		/// Checks for updates with a new UpdateSettings, then shows it as the content of a modal
		/// message box owned by the main window.
		/// </summary>
		private void ShowUpdate(object sender, RoutedEventArgs e)
		{
			var settings = new UpdateSettings();
			settings.CheckForUpdate();
			(new CMessageBox(eMessageBoxButton.OK, eMessageBoxImage.Update, "", Babl.GetString("Update"), eMessageBoxResult.OK,
				Application.Current.MainWindow, content: settings)).ShowDialog();
		}
		private void ShowUpgrade(object sender, RoutedEventArgs e)
		{
			System.Diagnostics.Process.Start(UserSettings.Current.Upgrade);
		}
		#endregion
	}
}
