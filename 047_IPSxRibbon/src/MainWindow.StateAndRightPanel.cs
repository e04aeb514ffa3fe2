/*
 * Switches the main window between Navigator and Designer states and keeps the ribbon tabs, left
 * tree, image viewer tools and right pane in step with the active state. SetState is the entry
 * point. When leaving the designer it asks for confirmation first. It then calls SaveState to
 * store the per-mode details of the mode being left (tab, tool, selected path, viewer visibility),
 * restores the details saved for the new mode, and refreshes the right pane and the viewer
 * controls. UpdateRightPanel works out from the selection, the scanning flag and three fieldsets
 * whether the right pane shows fields, operations or properties. Select and GetPath convert
 * between a tree item and a slash-separated path of display names, and the last methods supply the
 * zones and enable state for the Analyze command.
 */
using IPSx.Api;
using IPSxCore;
using RenvaVel;
using IPSxDesigner;
using DraneTia;
using CyvaTixApi;
using System.Windows.Controls.Ribbon;
using Next;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Shell;
using WPFLocalizeExtension.Engine;
using Button = System.Windows.Controls.Button;
using Cursors = System.Windows.Input.Cursors;
using Grid = System.Windows.Controls.Grid;
using RenderTargetBitmap = System.Windows.Media.Imaging.RenderTargetBitmap;
using Selection = IPSxCore.Selection;
using Settings = IPSxCore.Settings;
using TextBox = System.Windows.Controls.TextBox;
using Visibility = System.Windows.Visibility;

namespace IPSxRibbon
{
    /// <summary>
    /// A class that represents the window that contains the analyzer ribbon
    /// </summary>
    public partial class MainWindow : IProgressListener, IApplication, IEventListener, IHierarchicalDataClipBoardHost, IException
    {
        /// <summary>
        /// true if current state is designer
        /// </summary>
        public bool IsInDesignMode
        {
            get { return _state == MainWindowState.Designer; }
        }


        /// <summary>
        /// true if current state is navigation
        /// </summary>
        public bool IsInNavigationMode
        {
            get { return _state == MainWindowState.Navigator; }
        }


        #region INTERFACE METHODS

        /// <summary>
        /// Updates the view to operation mode
        /// </summary>
        private void SetState(MainWindowState state)
        {
            // Leaving the designer: pending limited changes are pushed through root.UpdateAll
            // before the confirmation, and if SaveLimitedConfirm returns false the navigation
            // button is unchecked and the method returns before anything else changes, so the
            // window stays in Designer.
            if (_state == MainWindowState.Designer && state != MainWindowState.Designer)
            {
                if (Project.Current != null && Project.Current.HasLimitedChanges())
                    root.UpdateAll();
                if (!SaveLimitedConfirm())
                {
                    btnNavigation.IsChecked = false;
                    return;
                }
            }

            // These assignments run before the no-change check, so calling SetState with the
            // current state still reapplies the design flag, pane title and tree visibility.
            IPSxCore.GlobalContext.InDesign = (state == MainWindowState.Designer);
            LeftPane.Title = (state == MainWindowState.Navigator ? "Navigation" : "Designer").GetString();
            Tree.Visibility = boolToVisibility(state == MainWindowState.Navigator);
            List.Visibility = boolToVisibility(state == MainWindowState.Navigator);
            projectTree.Visibility = boolToVisibility(state == MainWindowState.Designer);

            if (state == _state) return; //no change

            // SaveState switches on _state, so it must run before _state is overwritten; it then
            // stores the details of the mode being left.
            SaveState();
            _state = state;
            operationsTree.IsInDesignMode = (state == MainWindowState.Designer);

            if (state == MainWindowState.Designer)
            {
                // Clears the current page and the viewer image so no navigation content stays
                // visible in the designer.
                Selection.Instance.CurrentPage = null;
                Speedo.Visibility = Visibility.Collapsed;
                ImageView.Visibility = Visibility.Collapsed;
                ImageViewer.Instance.Set(null);

                btnDesigner.IsChecked = true;
                btnNavigation.IsChecked = false;
                // Restores the tab saved by SaveState when the designer was last left; on the
                // first entry this is whatever _lastTabInDesignerMode holds initially.
                Ribbon.SelectedItem = _lastTabInDesignerMode;

                ThumbnailZoom.Visibility = Visibility.Collapsed;
                designTab.Visibility = Visibility.Visible; //this will show the tab and on next update, it will be selected
                viewTab.Visibility = Visibility.Visible;
                homeTab.Visibility = Visibility.Collapsed;
                IpTab.Visibility = Visibility.Collapsed;
                rbnGColor.Visibility = Visibility.Collapsed;

                if (!viewTab.IsSelected)//if in viewTab, we want to stay because it shows (a subset of) the same tools as in designTab
                    designTab.IsSelected = true;

                projectTree.Visibility = Visibility.Visible;
                PathBarBorder.Visibility = Visibility.Collapsed;
                Tree.Visibility = Visibility.Collapsed;
                List.Visibility = Visibility.Collapsed;
                rbnGFilters.Visibility = Visibility.Collapsed;
                scvDesigner.Visibility = Visibility.Visible;
                grdDesigner.Visibility = Visibility.Visible;

                // For the IPSxForXtract assembly, a saved path of only "Document" or "Batch" gets
                // the project display name prefixed (for example "Batch" becomes "Proj/Batch"),
                // because Select requires the first segment to equal the root item's DisplayName.
                if (SystemVariables.AssemblyName == "IPSxForXtract" &&
                    _designerPath != null && Project.Current != null)
                {
                    if (_designerPath.Equals("Document") ||
                        _designerPath.Equals("Batch"))
                    {
                        _designerPath = Project.Current.DisplayName + "/" + _designerPath;
                    }
                }

                // A saved path restores the previous designer selection; without one, the tree is
                // collapsed and its first item, if any, is selected.
                if (_designerPath != null)
                    Select(_designerPath, Project.Current);
                else
                {
                    CollapseAll();
                    if (DesignerHelper.ProjectTree.Tree.Items.Count > 0)
                        DesignerHelper.SelectItem(DesignerHelper.ProjectTree.Tree.Items[0] as IHierarchicalData);
                    UpdateRightPanel();
                }
                // Entering the designer reads the settings counters and restores the tool that
                // SaveState stored; the navigator branch writes the counters back at its end.
                Project.Current.ReadSettingsCounter();
                ImageViewer.Instance.Tool = lastDesignerTool;
                ContentDialog.DoHideAllInstances();
            }
            else
            {              
                // Leaving the designer drops the current image definition, image, stream image and
                // cached _image.
                Selection.Instance.CurrentImageDefinition = null;
                Selection.Instance.CurrentImage = null;
                if (stream != null)
                    stream.Global.Image = null;
                _image = null;

                // Every pending child except the one named "Home" is removed; ToList copies the
                // matches first, so removing from Children does not change the sequence being
                // enumerated.
                var pendingNodes = Node.Pending.Children?.Where(n => !n.Name.Equals("Home"))?.ToList();
                if (pendingNodes != null && pendingNodes.Count > 0)
                {
                    foreach (var pendingNode in pendingNodes)
                    {
                        Node.Pending.Children.Remove(pendingNode);
                    }
                    pendingNodes.Clear();
                }

                // An edit still open on a valid EditableControl is committed and the reference
                // cleared before switching.
                var ctrl = editableObject as EditableControl;
                if (ctrl != null && ctrl.IsValid())
                {
                    ctrl.EndEdit();
                    editableObject = null;
                }

                // speedoVisibility is the value SaveState stored when navigation was last left.
                Speedo.Visibility = speedoVisibility;
                btnDesigner.IsChecked = false;
                btnNavigation.IsChecked = true;
                ImageViewer.Tool = Tool.Pan;
                Ribbon.SelectedItem = _lastTabInNavigationMode;
                homeTab.Visibility = Visibility.Visible;
                viewTab.Visibility = Visibility.Visible;
                IpTab.Visibility = Visibility.Visible;

                designTab.Visibility = Visibility.Collapsed;
                if (!viewTab.IsSelected)//if in viewTab, we want to stay because it shows (a subset of) the same tools as in designTab
                    homeTab.IsSelected = true;
                UpdateRightPanel();

                projectTree.Visibility = Visibility.Collapsed;

                PathBarBorder.Visibility = Visibility.Visible;
                scvDesigner.Visibility = Visibility.Collapsed;
                Tree.Visibility = Visibility.Visible;
                rbnGColor.Visibility = Visibility.Visible;
                rbnGFilters.Visibility = Visibility.Visible;
                if (Tree.Root != null && btnFields != null)
                {
                    btnFields.Visibility = Visibility.Visible;
                }
                if (operationsTree.Tree.Items.Count > 0)
                {
                    RequestPropertiesAndMoreVisibility(expOperations, Visibility.Visible);
                }

                // If the viewer was visible with an image when navigation was last left, that
                // image is shown again. Otherwise a selected Image item is opened through Goto, or
                // the viewer is collapsed if it was collapsed before.
                if (lastImageInViewer != null && imageViewerVisibility == Visibility.Visible)
                {
                    ShowImage(lastImageInViewer.Node, null);
                }
                else
                {
                    if (SelectedItem != null && SelectedItem.Type == ItemType.Image)
                    {
                        Goto(SelectedItem, true);
                    }
                    else if (imageViewerVisibility == Visibility.Collapsed)
                    {
                        ImageViewer.Visibility = Visibility.Collapsed;
                    }
                }
                // Clearing the remembered image keeps it from being reopened on a later switch in
                // which no new image was stored.
                if (lastImageInViewer != null)
                {
                    lastImageInViewer = null;
                }

                // Refreshes and validates each of the three fieldsets before the right pane is
                // recomputed from their Fields.
                Validate(Fields0);
                Validate(Fields1);
                Validate(Fields2);

                UpdateRightPanel();
                Project.Current.WriteSettingsCounters();
            }

            // Runs after _state is updated, so IsInDesignMode already reports the new mode.
            SetShowAndHides();

            // Notifies bindings of the properties that depend on _state.
            OnPropertyChanged("ToolVisible");
            OnPropertyChanged("IsInNavigationMode");
            OnPropertyChanged("IsBtnOperationVisibile");
            OnPropertyChanged("IsInDesignMode");
            OnPropertyChanged("ShowTools");
            UpdateViews();
        }

        /// <summary>
        /// Refreshes and then validates one fieldset; a null fieldset is ignored.
        /// </summary>
        private static void Validate(FieldsetUI fields)
        {
            if (fields == null)
                return;

            fields.Refresh();
            fields.Validate();
        }

        /// <summary>
        /// Change the panel showing on the right side of the window (designer, fields, operations)
        /// </summary>
        private void UpdateRightPanel(FrameworkElement properties = null)
        {
            UpdateProperties();
            // While scanning, the selection is treated as null unless FieldsPanelRefresh is set,
            // so nothing is derived from the item being scanned.
            Node selection = SystemVariables.FieldsPanelRefresh || !GlobalContext.Instance.IsScanning ? SelectedItem : null;

            // The fields/operations switch applies only in Navigator with ShowDesigner on and an
            // Image or Zone selected; a Batch selection, for example, gives false.
            bool isShowingDesigner = SystemVariables.ShowDesigner && 
                _state == MainWindowState.Navigator && selection != null
                && (selection.Type == ItemType.Image || selection.Type == ItemType.Zone);
            // Properties are shown only in Designer when a properties element is passed. With the
            // default null they are hidden, although expProperties stays visible while
            // zoneProperties is visible.
            bool isPropertiesEnabled = _state == MainWindowState.Designer && properties != null;

            expProperties.Visibility = boolToVisibility(isPropertiesEnabled || zoneProperties.Visibility == Visibility.Visible);
            Properties.Visibility = boolToVisibility(isPropertiesEnabled);
            // Content is only replaced when an element is given; null keeps the previous content.
            if (properties != null)
                Properties.Content = properties;

            // Fields0 holds batch fields, Fields1 image fields and Fields2 statistic results. The
            // first two count as present when Fields is non-null, the last only when it has at
            // least one entry.
            bool isBatchFields = Fields0.FieldsSource?.Fields != null;
            bool isImageFields = Fields1.FieldsSource?.Fields != null;
            var statisticResultFieldset = Fields2.FieldsSource;
            bool isStatisticResultFields = statisticResultFieldset != null && statisticResultFieldset.Fields != null
                  && statisticResultFieldset.Fields.Any();
            bool needsFields = _state == MainWindowState.Navigator
                && (isBatchFields || isImageFields || isStatisticResultFields);

            // The same condition that nulled the selection clears every flag, so needsFields can
            // be true only when the selection came from SelectedItem.
            if (!SystemVariables.FieldsPanelRefresh && GlobalContext.Instance.IsScanning)
            {
                needsFields = false;
                isBatchFields = false;
                isImageFields = false;
                isStatisticResultFields = false;
            }

            RightPane.UpdateDisplay(expOperations, operationsTree, needsFields);

            if (needsFields)
            {
                // A Zone or ZoneCollection selection switches the toggle from operations to
                // fields.
                if (selection.Type == ItemType.ZoneCollection || selection.Type == ItemType.Zone)
                {
                    btnOperations.IsChecked = false;
                    btnFields.IsChecked = true;
                }
            }

            // Each fieldset's visibility follows its own flag, independent of the fields toggle.
            Helper.SetVisibility(isBatchFields, Fields0);
            Helper.SetVisibility(isImageFields, Fields1);
            Helper.SetVisibility(isStatisticResultFields, Fields2);

            btnFields.Visibility = boolToVisibility(needsFields && isShowingDesigner);
            grdFields.Visibility = boolToVisibility(needsFields && btnFields.IsChecked == true);

            // Each fieldset without fields is emptied: its source is set to null, Create rebuilds
            // it with no fields, and its focus is dropped. For the batch fieldset, _focusedField
            // is cleared too.
            if (!isStatisticResultFields)
            {
                Fields2.Set(null);
                Fields2.Create(); //remove previous fields
                Fields2.FocusedItem = null;
            }
            if (!isImageFields)
            {
                Fields1.Set(null);
                Fields1.Create(); //remove previous fields
                Fields1.FocusedItem = null;
            }
            if (!isBatchFields)
            {
                Fields0.Set(null);
                Fields0.Create(); //remove previous fields
                Fields0.FocusedItem = null;
                _focusedField = null;
            }
            btnOperations.Visibility = boolToVisibility(needsFields && isShowingDesigner);
            // The pane is needed for fields, the designer switch, properties or visible zone
            // properties; Show is called only when the pane has no Window yet.
            bool rightPaneNeeded = needsFields || isShowingDesigner || isPropertiesEnabled ||
                zoneProperties.Visibility == Visibility.Visible;
            RightPane.Visibility = boolToVisibility(rightPaneNeeded);
            if (rightPaneNeeded && RightPane.Window == null)
                RightPane.Show();
            // The splitter appears only when the pane is docked in place, not hidden to the tray
            // or detached.
            RightSplitter.Visibility = boolToVisibility(RightPane.State == Next.DockPanel.DockPanelState.Show && rightPaneNeeded);
            // Width is 0 when hidden or floating (the content is then in its own window), 40 in
            // the tray (the panel's Hide strip), and the preferred width only when shown in place.
            if (!RightPane.IsVisible || RightPane.State == Next.DockPanel.DockPanelState.Detach)
                RightPane.SetWidth(0);
            else if (RightPane.State == Next.DockPanel.DockPanelState.Hide)
                RightPane.SetWidth(40);
            else
                RightPane.SetWidth(RightPane.PreferedWidth);

             
            // Title precedence is Fields, then Operations, then Properties. For example, with
            // fields available but btnFields unchecked and btnOperations checked under the
            // designer switch, the title is "Operations".
            if (needsFields && btnFields.IsChecked == true)
                RightPane.Title = "Fields".GetString();
            else if (isShowingDesigner && btnOperations.IsChecked == true)
                RightPane.Title = "Operations".GetString();
            else
                RightPane.Title = "Properties".GetString();
        }

        /// <summary>
        /// Needs to be called before TreeUI selection is changed.
        /// </summary>
        private void SaveState()
        {
            // Stores the details of the mode being left. Navigator stores speedo and viewer
            // visibility, the viewer image and the tab, and it deselects the field and the
            // operations-tree item. Designer stores the tool, the tab and the path of
            // lastSelectedItem, then clears lastSelectedItem.
            switch (_state)
            {
                case MainWindowState.Navigator:
                    speedoVisibility = Speedo.Visibility;
                    imageViewerVisibility = ImageView.Visibility;
                    lastImageInViewer = ImageViewer.Instance.Image;
                    FieldsetUI.UnselectField();
                    _lastTabInNavigationMode = Ribbon.SelectedItem as RibbonTab;

                    lastOperationTreeSelection = operationsTree.SelectedItem as IHierarchicalData;
                    if (lastOperationTreeSelection != null) 
                        lastOperationTreeSelection.IsSelected = false;
                    break;
                case MainWindowState.Designer:
                    lastDesignerTool = ImageViewer.Instance.Tool;
                    _lastTabInDesignerMode = Ribbon.SelectedItem as RibbonTab;
                    _designerPath = lastSelectedItem != null ? GetPath(lastSelectedItem) : null;
                    lastSelectedItem = null;
                    break;
            }
        }

        /// <summary>
        /// Matches path segments against display names from item downward. For "P/B/Z" on an item
        /// named "P", an already selected child wins; otherwise "B/Z" is tried on each child, and
        /// if none matches, "P" itself is selected. A path with no slash (or starting with one,
        /// since i must be &gt; 0) is compared whole. An empty path or a mismatched first segment
        /// returns false without selecting anything.
        /// </summary>
        private bool Select(string path, IHierarchicalData item)
        {
            if(string.IsNullOrEmpty(path))
            {
                return false;
            }

            int i = path.IndexOf("/", StringComparison.Ordinal);
            String displayName = i > 0 ? path.Substring(0, i) : path;
            if (displayName != item.DisplayName)
            {
                return false;
            }

            if (i > -1 && item.Children != null)
            {
                foreach (var subItem in item.Children.OfType<IHierarchicalData>())
                {
                    if (subItem.IsSelected)
                    {
                        // An already selected child takes priority over the rest of the path, and
                        // the search stops there.
                        Select(subItem, true);
                        return true;                        
                    }
                }
                path = path.Substring(i + 1);                
                foreach (var subItem in item.Children.OfType<IHierarchicalData>())
                {
                    if (Select(path, subItem))
                    {
                        return true;
                    }
                }   
            }
            Select(item,true);
            item.IsSelected = true;
            return true;
        }

        /// <summary>
        /// Joins display names from the root down with "/", leaving ZoneCollection names out. Zone
        /// "Z" in a collection under Settings "S" under root "P" gives "P/S/Z", and a root item
        /// returns just its own name.
        /// </summary>
        private static string GetPath(IHierarchicalData item)
        {
            if (item.Parent != null)
            {
                return item is ZoneCollection ? GetPath(item.Parent) : GetPath(item.Parent) + "/" + item.DisplayName;
            }
            return item.DisplayName;
        }

        /// <summary>
        /// Show or hide the navigation controls (zoom, pan, rulers) in the image viewer, 
        /// depending on whether we are in Designer mode.
        /// </summary>
        private void SetShowAndHides()
        {
            // The viewer still shows the mode just left, so its ruler and pan/zoom state are first
            // saved into that mode's settings and then replaced by the new mode's. For example,
            // entering Designer with the ruler visible sets ShowRulerInNavigation true, then
            // applies ShowRulerInDesigner.
            if (IsInDesignMode)
            {
                UserSettings.Current.ShowRulerInNavigation = visibilityToBool(ImageViewer.Ruler);
                UserSettings.Current.ShowPanAndZoomInNavigation = visibilityToBool(ImageViewer.NavigatorVisibility);
                rbnShowAndHide.Visibility = Visibility.Collapsed;
                rbnShowAndHideDesigner.Visibility = Visibility.Visible;
                ImageViewer.Ruler = boolToVisibility(UserSettings.Current.ShowRulerInDesigner);
                ImageViewer.NavigatorVisibility = boolToVisibility(UserSettings.Current.ShowPanAndZoomInDesigner);
                ImageViewer.PageNavigatorButtonsVisibility = Visibility.Visible;
                DocZoom.Visibility = Visibility.Collapsed;
            }
            else
            {
                UserSettings.Current.ShowRulerInDesigner = visibilityToBool(ImageViewer.Ruler);
                UserSettings.Current.ShowPanAndZoomInDesigner = visibilityToBool(ImageViewer.NavigatorVisibility);
                rbnShowAndHide.Visibility = Visibility.Visible;
                rbnShowAndHideDesigner.Visibility = Visibility.Collapsed;
                ImageViewer.Ruler = boolToVisibility(UserSettings.Current.ShowRulerInNavigation);
                ImageViewer.NavigatorVisibility = boolToVisibility(UserSettings.Current.ShowPanAndZoomInNavigation);
                ImageViewer.PageNavigatorButtonsVisibility = Visibility.Collapsed;
                DocZoom.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Hidden and Collapsed both map to false.
        /// </summary>
        private static bool visibilityToBool(Visibility visibility)
        {
            return visibility == Visibility.Visible;
        }

        /// <summary>
        /// Only Visible or Collapsed is produced, never Hidden.
        /// </summary>
        private static Visibility boolToVisibility(bool value)
        {
            return value ? Visibility.Visible : Visibility.Collapsed;
        }

        private Zone GetCurrentZone()
        {
            // The candidate is lastSelectedItem in Designer, or the operations-tree selection in
            // Navigator when that tree is visible. A non-deleted current zone of a visible
            // ImageView overrides it, and the result is null when the candidate is not a Zone.
            object selected = IsInDesignMode ? lastSelectedItem : operationsTree.Visibility == Visibility.Visible
                ? operationsTree.SelectedItem : null;
            if (ImageView.IsVisible && ImageView.CurrentZone != null && ImageView.CurrentZone.IsDeleted==false)
                selected = ImageView.CurrentZone;
            return selected as IPSxCore.Zone;
        }

        private Settings GetCurrentExtractData()
        {
            // Takes the selected Settings, or for a selected Zone its grandparent (zone, then
            // collection, then settings). The result is kept only when it is named "ExtractData",
            // otherwise null.
            object selected = IsInDesignMode ? lastSelectedItem : operationsTree.Visibility == Visibility.Visible
                ? operationsTree.SelectedItem : null;
            var settings = selected as IPSxCore.Settings;
            if (settings == null)
                if ((selected as Zone)?.Parent != null)
                    settings = (selected as Zone).Parent.Parent as IPSxCore.Settings;
            if(settings != null && settings.Name != "ExtractData")
            {
                settings = null;
            }

                return settings;
        }

        private void CanAnalyze(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // ImageView decides first, and its refusal is final; an accepted analyze is still
            // disabled while scanning or exporting.
            ImageView.IsReady(sender, e);
            if (!e.CanExecute) return;
            if (IsScanning || IsExporting) { e.CanExecute = false; return; }
            e.CanExecute = true;
        }

        private void OnAnalyze(object sender, ExecutedRoutedEventArgs e)
        {
            // When there is no ExtractData settings object or it has no zones, a new empty
            // ZoneCollection is created and assigned to ImageView.Zones before analyzing.
            var current = GetCurrentExtractData();
            ZoneCollection col;
            if (current?.Zones == null)
            {
                col = new ZoneCollection();
                ImageView.Zones = col;
            }
            else
                col = current.Zones;
            ImageView.Analyze(col);
        }

        #endregion
    }
}
