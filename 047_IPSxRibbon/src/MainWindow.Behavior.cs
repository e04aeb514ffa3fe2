/*
 * Handles ribbon behavior in the main window: launching web verification and the skip-verify
 * toggle stored in project parameters, choosing and configuring the output destination, and page
 * filters over the document list and tree. UpdateOutputs rebuilds the destination menu items from
 * Project.Current.OutputTypes and tags each with a lowercase destination name. Output_Click and
 * UpdateDestinationIcon use those tags to enable output types and swap the process button icon.
 * ShowWithFilter and ShowNoFilterPages keep the four filter flags mutually exclusive and push the
 * chosen PageFilter to List and Tree before selecting and refreshing. Recursive helpers walk the
 * Node tree under Tree.Root, skipping project-type nodes, to find, count or select nodes whose
 * children match the Deleted or Attached filter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using RenvaVel;
using IPSxCore;
using IPSxDesigner;
using CyvaTixApi;
using System.Windows.Controls.Ribbon;
using NLog;
using WPFLocalizeExtension.Engine;
using Application = System.Windows.Application;
using ListView = IPSxDesigner.ListView;
using TabItem = System.Windows.Controls.TabItem;
using Timer = System.Timers.Timer;
using TreeView = IPSxDesigner.TreeView;

namespace IPSxRibbon
{
    public partial class MainWindow : IProgressListener
    {
        #region Verification

        private void OnVerify(object sender, RoutedEventArgs e)
        {
            // The port comes from the project parameter WebVerifyPort. When that parameter is null
            // or empty, 8082 is used.
            var port = Project.Current.GetParameter("WebVerifyPort");
            if (string.IsNullOrEmpty(port))
                port = "8082";

            System.Diagnostics.Process.Start($"http://localhost:{port}/profile_Verify_FS_1?Lang={UserSettings.Current.Language.Code}");
        }

        private void OnSwitchSkipVerify(object o, ExecutedRoutedEventArgs e)
        {
            // Toggles through the property setter, which updates the project parameters and the
            // global flag, and then the project is saved so the choice persists.
            SkipVerify = !SkipVerify;
            SaveProject(Project.Current);
        }

        /// <summary>
        /// Reads and writes the SkipWebVerify project parameter as the strings "Yes" or "No". With
        /// no current project it reads false and ignores writes.
        /// </summary>
        private bool SkipVerify {
            get
            {
                if (Project.Current == null)
                    return false;
                
                var pp = Project.Current.Parameters.GetParameter("SkipWebVerify");
                // A missing parameter, or any value other than exactly "Yes", reads as false.
                return pp != null && pp.Value == "Yes";
            }

            set {
                if (Project.Current == null)
                    return;

                // Each parameter is written only if it already exists in the project, so setting
                // this property never adds a parameter.
                var skip = Project.Current.Parameters.GetParameter("SkipWebVerify");
                if (skip != null)
                    skip.Value = value ? "Yes" : "No";

                // ExportXtractErrors is kept equal to SkipWebVerify, so skipping web verification
                // also switches on that export, and vice versa.
                var ee = Project.Current.Parameters.GetParameter("ExportXtractErrors");
                if (ee != null)
                    ee.Value = value ? "Yes" : "No";

                // Mirrors the value into SystemVariables so code outside this window sees the same
                // setting.
                SystemVariables.SkipWebVerify = value;

                Project.Current.Parameters.Update();

                // Raised with the literal property name so ribbon bindings to SkipVerify re-read
                // the getter.
                OnPropertyChanged("SkipVerify");
            }
        }
        #endregion

        #region MasterData
        private void OnLaunchMasterData(object sender, RoutedEventArgs e)
        {
            // Starts the data editor by executable name, so it is resolved against the process
            // working directory and the search path.
            System.Diagnostics.Process.Start("IPSxDataEditor.exe");
        }
        #endregion

        #region Destination
        private void CanSetDestination(object sender, CanExecuteRoutedEventArgs e)
        {
            // The destination menu stays available only while the window reports it is ready.
            e.CanExecute = this.IsReady();
        }
        private void Output_Click(object sender, RoutedEventArgs e)
        {
            // Menu items act like radio buttons: every item is unchecked first, and then only the
            // clicked one is checked.
            foreach (RibbonMenuItem i in this.AvailableOutputs)
            {
                i.IsChecked = false;
            }
            this.AvailableOutputs.IndexOf(sender as Control);

            (sender as RibbonMenuItem).IsChecked = true;
            // The tag is the lowercased destination display name that UpdateOutputs assigned.
            var tag = (string)(sender as RibbonMenuItem).Tag;

            foreach (var o in Project.Current.OutputTypes)
            {
                // Enables each output type whose first destination name matches the tag ignoring
                // case, and disables all others. Output types that share a display name are
                // enabled together.
                o.IsEnabled = tag.Equals(o.Destinations[0].DisplayName, StringComparison.InvariantCultureIgnoreCase);
            }

            // The enabled output type is part of the project, so it is saved right away.
            SaveProject(Project.Current);

            var rmi = sender as RibbonMenuItem;
            // The process button icon follows the chosen destination.
            this.UpdateDestinationIcon(rmi);
        }

        private void CanConfigureDestination(object sender, CanExecuteRoutedEventArgs e)
        {
            if (!this.IsReady() || Project.Current == null)
            {
                e.CanExecute = false;
                return;
            }

            var cur = Project.Current.OutputTypes.FirstOrDefault(o => o.IsEnabled);
            // An enabled output type with Index 0 counts as having nothing to configure, so
            // configuration is offered only for another index.
            var hasOutputs = cur != null && cur.Index != 0;
            
            // Users also need SettingsPermission to configure a destination.
            e.CanExecute = SettingsPermission && hasOutputs;
        }
        private void OnConfigureDestination(object sender, ExecutedRoutedEventArgs e)
        {
            foreach (var o in Project.Current.OutputTypes)
            {
                // Only enabled output types are configured. Output_Click and UpdateOutputs
                // normally leave one enabled, but every enabled one gets its own wizard.
                if (!o.IsEnabled)
                    continue;

                // The wizard edits the first destination of the output type, shown in an 800 by
                // 660 dialog.
                var dlg = new WizardControl(o.Destinations[0], false);
                var res = dlg.ShowDialog(800, 660, null);
                // A null dialog result counts as cancel; only an explicit true saves the project.
                if (res.GetValueOrDefault(false))
                    SaveProject(Project.Current);
            }
        }

        private void UpdateOutputs()
        {
            // Nothing is built when destinations are hidden, no project is loaded, or the project
            // has no output types, so the previous menu items remain.
            if (!this.ShowDestinations || Project.Current == null || Project.Current.OutputTypes.Count == 0)
                return;

            var outputs = Project.Current.OutputTypes;
            var avail = new List<Control>();

            foreach (var o in outputs)
            {
                string name = o.Destinations[0].DisplayName;
                // A destination named "Folder" in any letter case gets a localized header from the
                // FolderDestination string resource.
                if (name.Equals("Folder", StringComparison.InvariantCultureIgnoreCase))
                    Babl.TryGetString("FolderDestination", out name);
                // The tag is always the raw display name in lower case, whatever header was shown.
                // For example, "Google Drive" becomes "google drive", which UpdateDestinationIcon
                // matches.
                var tag = o.Destinations[0].DisplayName.ToLower();

                // Output types sharing a destination name produce a single menu item: later
                // duplicates are skipped.
                if (avail.Any(i => (string) i.Tag == tag))
                    continue;

                var n = new RibbonMenuItem()
                {
                    Header = name,
                    Tag = tag
                };
                // Removing the handler before adding it leaves exactly one Click subscription on
                // the item.
                n.Click -= Output_Click;
                n.Click += Output_Click;

                avail.Add(n);
            }

            // The collection is replaced by a new instance rather than cleared, so earlier items
            // are dropped along with their check state.
            this.AvailableOutputs = new ObservableCollection<Control>();
            if (avail.Count >= 1)
            {
                foreach (var n in avail)
                    this.AvailableOutputs.Add(n);
            }

            // When no output type is enabled, the first one is enabled so that some destination is
            // always active.
            if (!Project.Current.OutputTypes.Any(o => o.IsEnabled))
                Project.Current.OutputTypes[0].IsEnabled = true;

            var cur = Project.Current.OutputTypes.FirstOrDefault(o => o.IsEnabled);
            if (cur == null)
                return;

            // Finds the menu item whose tag matches the enabled output's display name ignoring
            // case, so the stored mixed-case name finds its lowercase tag.
            var rmi = this.AvailableOutputs.FirstOrDefault(o => ((string) o.Tag).Equals(cur.Destinations[0].DisplayName, StringComparison.InvariantCultureIgnoreCase)) as RibbonMenuItem;
            
            // With no matching item, the check mark and the icon are left unchanged.
            if (rmi == null)
                return;

            rmi.IsChecked = true;
            this.UpdateDestinationIcon(rmi);
        }

        /// <summary>
        /// Maps a destination tag to the process button's small and large images. The switch is
        /// case-sensitive and relies on the lowercase tags from UpdateOutputs.
        /// </summary>
        private void UpdateDestinationIcon(RibbonMenuItem rmi)
        {
            if (rmi == null)
                return;

            // SetCurrentValue changes the effective image without replacing any binding or style
            // on the button.
            DependencyObject button = this.btnProcess;
            switch (rmi.Tag.ToString())
            {
                case "box":
                    button.SetCurrentValue(RibbonMenuButton.SmallImageSourceProperty, this.TryFindResource("BoxMetroImage") as ImageSource);
                    button.SetCurrentValue(RibbonMenuButton.LargeImageSourceProperty, this.TryFindResource("BoxMetroImage") as ImageSource);
                    break;
                case "dropbox":
                    button.SetCurrentValue(RibbonMenuButton.SmallImageSourceProperty, this.TryFindResource("DropboxMetroImage") as ImageSource);
                    button.SetCurrentValue(RibbonMenuButton.LargeImageSourceProperty, this.TryFindResource("DropboxMetroImage") as ImageSource);
                    break;
                case "evernote":
                    button.SetCurrentValue(RibbonMenuButton.SmallImageSourceProperty, this.TryFindResource("EvernoteMetroImage") as ImageSource);
                    button.SetCurrentValue(RibbonMenuButton.LargeImageSourceProperty, this.TryFindResource("EvernoteMetroImage") as ImageSource);
                    break;
                case "google drive":
                    button.SetCurrentValue(RibbonMenuButton.SmallImageSourceProperty, this.TryFindResource("GoogleDriveMetroImage") as ImageSource);
                    button.SetCurrentValue(RibbonMenuButton.LargeImageSourceProperty, this.TryFindResource("GoogleDriveMetroImage") as ImageSource);
                    break;
                case "onedrive":
                    button.SetCurrentValue(RibbonMenuButton.SmallImageSourceProperty, this.TryFindResource("OneDriveMetroImage") as ImageSource);
                    button.SetCurrentValue(RibbonMenuButton.LargeImageSourceProperty, this.TryFindResource("OneDriveMetroImage") as ImageSource);
                    break;
                case "sharepoint":
                    button.SetCurrentValue(RibbonMenuButton.SmallImageSourceProperty, this.TryFindResource("SharePointMetroImage") as ImageSource);
                    button.SetCurrentValue(RibbonMenuButton.LargeImageSourceProperty, this.TryFindResource("SharePointMetroImage") as ImageSource);
                    break;
                // Tags with no dedicated image, such as "folder", fall back to the generic process
                // image.
                default:
                    button.SetCurrentValue(RibbonMenuButton.SmallImageSourceProperty, this.TryFindResource("MetroProcessImage") as ImageSource);
                    button.SetCurrentValue(RibbonMenuButton.LargeImageSourceProperty, this.TryFindResource("MetroProcessImage") as ImageSource);
                    break;
            }
        }
        #endregion

        private void OnFieldsChecked(object sender, RoutedEventArgs e)
        {
            // The Fields and Operations toggles exclude each other: checking one unchecks the
            // other, and then the right panel is rebuilt.
            btnOperations.IsChecked = false;
            UpdateRightPanel(null);
        }

        private void OnOperationsChecked(object sender, RoutedEventArgs e)
        {
            btnFields.IsChecked = false;
            UpdateRightPanel(null);
        }

        public void OnDeletedPages(object o, ExecutedRoutedEventArgs e)
        {
            ShowWithFilter(PageFilter.Deleted);
        }

        public void OnShowAttachedPages(object o, ExecutedRoutedEventArgs e)
        {
            ShowWithFilter(PageFilter.Attached);
        }

        /// <summary>
        /// Applies a page filter as a toggle. Requesting the filter that is already active falls
        /// through to the last branch, which clears every flag and uses PageFilter.None. For
        /// example, choosing Deleted twice first turns the deleted view on and then back off.
        /// </summary>
        private void ShowWithFilter(PageFilter filter)
        {
            //Change Properties
            if (filter == PageFilter.Deleted && !IsDeleteFilter)
            {
                this.IsDeleteFilter = true;
                this.IsAttachedFilter = false;
                this.IsHideDeleteFilter = false;
                this.IsInvalidFilter = false;
            }
            else if (filter == PageFilter.Attached && !IsAttachedFilter)
            {
                this.IsAttachedFilter = true;
                this.IsDeleteFilter = false;
                this.IsHideDeleteFilter = false;
                this.IsInvalidFilter = false;
            }
            else if (filter == PageFilter.HideDeleted && !IsHideDeleteFilter)
            {
                this.IsDeleteFilter = false;
                this.IsAttachedFilter = false;
                this.IsHideDeleteFilter = true;
                this.IsInvalidFilter = false;
            }
            else if (filter == PageFilter.Invalid && !IsInvalidFilter)
            {
                this.IsDeleteFilter = false;
                this.IsAttachedFilter = false;
                this.IsHideDeleteFilter = false;
                this.IsInvalidFilter = true;
            }
            else
            {
                filter = PageFilter.None;

                this.IsDeleteFilter = false;
                this.IsAttachedFilter = false;
                this.IsHideDeleteFilter = false;
                this.IsInvalidFilter = false;
            }

            // List and Tree get the same filter before either is updated, so both views show the
            // same pages.
            List.SetFilter(filter);
            Tree.SetFilter(filter);

            List.SetBackground(filter);

            //Update List & Tree
            List.Update(true);
            // The tree is updated before the search below so the selection runs on nodes that
            // match the filter.
            Tree.Update();

            //Select
            SelectBatchParentWithFilter(Tree.Root.Node, filter);

            //Refresh
            List.Refresh();
        }

        public void OnShowNoFilterPages(object o, ExecutedRoutedEventArgs e)
        {
            ShowNoFilterPages();
        }

        /// <summary>
        /// Clears every filter and resets both views. selectBatch is false when a scan or process
        /// click triggers the reset, which keeps the current selection.
        /// </summary>
        private void ShowNoFilterPages(bool selectBatch = true)
        {
            //Change Properties
            this.IsAttachedFilter = false;
            this.IsDeleteFilter = false;
            this.IsHideDeleteFilter = false;
            this.IsInvalidFilter = false;

            //Set Filter
            List.SetFilter(PageFilter.None);
            Tree.SetFilter(PageFilter.None);

            //Update List & Tree None
            List.Update(false);
            Tree.Update();

            //List Background
            List.SetBackground(PageFilter.None);

            // Because this if has no braces, only SelectFirstBatch depends on selectBatch. The
            // refresh and the icon reset below always run.
            if (selectBatch)
                //Select
                SelectFirstBatch();

            //Refresh
            List.Refresh();

            //Icone
            showFilters.SetCurrentValue(RibbonMenuButton.SmallImageSourceProperty, this.TryFindResource("MetroMonitorImage") as ImageSource);
            showFilters.SetCurrentValue(RibbonMenuButton.LargeImageSourceProperty, this.TryFindResource("MetroMonitorImage") as ImageSource);
        }

        public void OnHideDeletedPages(object o, ExecutedRoutedEventArgs e)
        {
            HideDeletedPages();
        }

        private void HideDeletedPages(bool selectBatch = true)
        {
            // Works like the other filter commands, so choosing it again turns the hide-deleted
            // view off.
            ShowWithFilter(PageFilter.HideDeleted);
        }

        public void OnIsInvalidNode(object o, ExecutedRoutedEventArgs e)
        {
            IsInvalidNode();
        }

        private void IsInvalidNode()
        {
            ShowWithFilter(PageFilter.Invalid);
        }

        private void Filter_Click(object sender, RoutedEventArgs e)
        {
            var rivMenuItem = sender as RibbonMenuItem;
            if (rivMenuItem == null)
                return;

            // Swaps the parent menu button's icon for the clicked filter tag. For each filter, a
            // set flag gives the plain monitor image and an unset flag gives that filter's own
            // image. Unknown tags only refresh the list.
            switch (rivMenuItem.Tag.ToString())
            {
                case "NOF":
                    rivMenuItem.Parent.SetCurrentValue(RibbonMenuButton.SmallImageSourceProperty, this.TryFindResource("MetroMonitorImage") as ImageSource);
                    rivMenuItem.Parent.SetCurrentValue(RibbonMenuButton.LargeImageSourceProperty, this.TryFindResource("MetroMonitorImage") as ImageSource);
                    break;
                case "DL":
                    if (IsDeleteFilter)
                    {
                        rivMenuItem.Parent.SetCurrentValue(RibbonMenuButton.SmallImageSourceProperty, this.TryFindResource("MetroMonitorImage") as ImageSource);
                        rivMenuItem.Parent.SetCurrentValue(RibbonMenuButton.LargeImageSourceProperty, this.TryFindResource("MetroMonitorImage") as ImageSource);
                    }
                    else
                    {
                        rivMenuItem.Parent.SetCurrentValue(RibbonMenuButton.SmallImageSourceProperty, this.TryFindResource("MetroMonitorDeletedImage") as ImageSource);
                        rivMenuItem.Parent.SetCurrentValue(RibbonMenuButton.LargeImageSourceProperty, this.TryFindResource("MetroMonitorDeletedImage") as ImageSource);
                    }
                    break;
                case "AT":
                    if (IsAttachedFilter)
                    {
                        rivMenuItem.Parent.SetCurrentValue(RibbonMenuButton.SmallImageSourceProperty, this.TryFindResource("MetroMonitorImage") as ImageSource);
                        rivMenuItem.Parent.SetCurrentValue(RibbonMenuButton.LargeImageSourceProperty, this.TryFindResource("MetroMonitorImage") as ImageSource);
                    }
                    else
                    {
                        rivMenuItem.Parent.SetCurrentValue(RibbonMenuButton.SmallImageSourceProperty, this.TryFindResource("MetroMonitorAttachedImage") as ImageSource);
                        rivMenuItem.Parent.SetCurrentValue(RibbonMenuButton.LargeImageSourceProperty, this.TryFindResource("MetroMonitorAttachedImage") as ImageSource);
                    }
                    break;
                case "HDL":
                    if (IsHideDeleteFilter)
                    {
                        rivMenuItem.Parent.SetCurrentValue(RibbonMenuButton.SmallImageSourceProperty, this.TryFindResource("MetroMonitorImage") as ImageSource);
                        rivMenuItem.Parent.SetCurrentValue(RibbonMenuButton.LargeImageSourceProperty, this.TryFindResource("MetroMonitorImage") as ImageSource);
                    }
                    else
                    {
                        rivMenuItem.Parent.SetCurrentValue(RibbonMenuButton.SmallImageSourceProperty, this.TryFindResource("MetroMonitorHideDeletedImage") as ImageSource);
                        rivMenuItem.Parent.SetCurrentValue(RibbonMenuButton.LargeImageSourceProperty, this.TryFindResource("MetroMonitorHideDeletedImage") as ImageSource);
                    }
                    break;
                case "IV":
                    if (IsInvalidFilter)
                    {
                        rivMenuItem.Parent.SetCurrentValue(RibbonMenuButton.SmallImageSourceProperty, this.TryFindResource("MetroMonitorImage") as ImageSource);
                        rivMenuItem.Parent.SetCurrentValue(RibbonMenuButton.LargeImageSourceProperty, this.TryFindResource("MetroMonitorImage") as ImageSource);
                    }
                    else
                    {
                        rivMenuItem.Parent.SetCurrentValue(RibbonMenuButton.SmallImageSourceProperty, this.TryFindResource("MetroMonitorInvalidImage") as ImageSource);
                        rivMenuItem.Parent.SetCurrentValue(RibbonMenuButton.LargeImageSourceProperty, this.TryFindResource("MetroMonitorInvalidImage") as ImageSource);
                    }
                    break;
                default:
                    break;
            }

            this.List.Refresh();
        }

        /// <summary>
        /// Searches depth first from currentNode for the first non-project node whose children
        /// match the filter, and selects that node's parent in the tree. Project-type nodes are
        /// never matched but are still descended into. The search returns true as soon as one match
        /// is found.
        /// </summary>
        public bool SelectBatchParentWithFilter(Node currentNode, PageFilter filter, bool checkOnly = false)
        {
            bool isOk = false;
            //Select
            if (currentNode?.Children != null && currentNode.Type != ItemType.Project 
                && HavePageWithFilter(currentNode, filter))
            {
                // _selectedBatch is set only while it is null, so the first match ever found stays
                // recorded. This also happens in check-only mode.
                if (_selectedBatch == null)
                    _selectedBatch = currentNode.Parent;
                // checkOnly lets CanExecute handlers test whether any match exists without
                // changing the selection.
                if (!checkOnly)
                {
                    Tree.Select(currentNode.Parent.Item);
                    Next.ItemHelper.SelectItem(Tree, currentNode.Parent.Item, 1);
                }

                return true;
            }

            //Iteration
            if (currentNode?.Children != null)
            {
                foreach (Node n in currentNode.Children)
                {
                    // Project-type children are skipped, and isOk keeps its previous value for
                    // them. That value is always false here, because a true value returns at once.
                    if(n.Type != ItemType.Project)
                        isOk = SelectBatchParentWithFilter(n, filter, checkOnly);

                    if (isOk) return true;
                }
            }
            return false;
        }

        

        public void SelectFirstBatch()
        {
            var firstBatch = Tree.Root?.Node?.Children?.FirstOrDefault();
            if (firstBatch == null)
                return;
            Tree.Select(firstBatch.Item);
            Next.ItemHelper.SelectItem(Tree, firstBatch.Item, 1);
        }

        /// <summary>
        /// Returns true if any direct child of document matches Deleted (a deleted side) or
        /// Attached (an attached item). For any other filter it returns false on the first child,
        /// and a node with no children also gives false.
        /// </summary>
        public bool HavePageWithFilter(Node document, PageFilter filter)
        {
            //Filter
            foreach (Node n in document.Children)
            {
                switch (filter)
                {
                    case PageFilter.Deleted:
                        if (n.HasDeletedSide) return true;
                        break;
                    case PageFilter.Attached:
                        if (n.Item.IsAttached) return true;
                        break;
                    default:
                        return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds the number of matching children of each non-project node, walking recursively from
        /// mainNode, to FilteredCount and returns that running total. FilteredCount is only added
        /// to here, so any value it already held carries into the result.
        /// </summary>
        public int GetFilteredPageCount(Node mainNode)
        {
            var filter = PageFilter.None;
            if (IsDeleteFilter)
                filter = PageFilter.Deleted;
            // Attached is checked last, so it wins if both flags are set. HideDeleted and Invalid
            // leave the filter at None, which counts nothing.
            if (IsAttachedFilter)
                filter = PageFilter.Attached;

            var tmp = CountFilteredNode(mainNode, filter);
            if (mainNode?.Children != null && mainNode.Type != ItemType.Project
                && tmp > 0)
                FilteredCount += tmp;
            if (mainNode?.Children != null)
            {
                foreach (Node n in mainNode.Children)
                {
                    if (n.Type != ItemType.Project)
                        GetFilteredPageCount(n);
                }
            }

            return FilteredCount;
        }

        /// <summary>
        /// Counts the direct children of node that match the filter, returning 0 when there are no
        /// children. For None or any other filter it returns 0 at the first child.
        /// </summary>
        private int CountFilteredNode(Node node, PageFilter filter)
        {
            int count = 0;
            if (node.Children == null)
                return count;
            foreach (Node n in node.Children)
            {
                switch (filter)
                {
                    case PageFilter.Deleted:
                        if (n.HasDeletedSide) count += 1;
                        break;
                    case PageFilter.Attached:
                        if (n.Item.IsAttached) count += 1;
                        break;
                    default:
                        return count;
                }
            }
            return count;
        }

        /// <summary>
        /// Searches depth first for a node whose first matching child is itself of Batch type, and
        /// selects that child. A first match of another type does not select; the search continues
        /// into the children.
        /// </summary>
        public bool SelectFirstPageWithFilter(Node currentNode, PageFilter filter)
        {
            bool isOk = false;

            //Select
            if (currentNode?.Children != null && currentNode.Type != ItemType.Project)
            {
                var page = GetPageWithFilter(currentNode, filter);
                if (page != null && page.Type == ItemType.Batch)
                {
                    Tree.Select(page.Item);
                    Next.ItemHelper.SelectItem(Tree, page.Item, 1);

                    return true;
                }
            }

            //Iteration
            if (currentNode?.Children != null)
            {
                foreach (Node n in currentNode.Children)
                {
                    if(n.Type != ItemType.Project)
                        isOk = SelectFirstPageWithFilter(n, filter);

                    if (isOk) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first direct child that matches Deleted or Attached, or null. node.Children
        /// must be non-null; SelectFirstPageWithFilter checks this before calling.
        /// </summary>
        public Node GetPageWithFilter(Node node, PageFilter filter)
        {
            foreach (Node n in node.Children)
            {
                switch (filter)
                {
                    case PageFilter.Deleted:
                        if (n.HasDeletedSide) return n;
                        break;
                    case PageFilter.Attached:
                        if (n.Item.IsAttached) return n;
                        break;
                    default:
                        return null;
                }
            }
            return null;
        }

        #region CanDo

        public void CanDeletedPages(object sender, CanExecuteRoutedEventArgs e)
        {
            // Disabled until the tree has loaded. After that, the command is enabled only if some
            // node has a child with a deleted side, found without changing the selection.
            e.CanExecute = Tree.IsLoaded ? SelectBatchParentWithFilter(Tree.Root?.Node, PageFilter.Deleted, true) : false;
        }

        public void CanShowAttachedPages(object sender, CanExecuteRoutedEventArgs e)
        {
            // Same check-only test as above, for attached pages.
            e.CanExecute = Tree.IsLoaded ? SelectBatchParentWithFilter(Tree.Root?.Node, PageFilter.Attached, true) : false;
        }
        #endregion

        #region BtnClick

        private void Btnscan_OnClick(object sender, RoutedEventArgs e)
        {
            // Any active filter is cleared before scanning, and the current selection is kept.
            if(IsDeleteFilter || IsAttachedFilter || IsHideDeleteFilter || IsInvalidFilter)
                ShowNoFilterPages(false);
        }

        private void BtnProcess_OnClick(object sender, RoutedEventArgs e)
        {
            // Any active filter is cleared before processing, so the full document set is shown,
            // and the current selection is kept.
            if (IsDeleteFilter || IsAttachedFilter || IsHideDeleteFilter || IsInvalidFilter)
                ShowNoFilterPages(false);
        }

        #endregion


    }
}
