using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using System.Windows.Input;
using CyvaTixApi;
using IPSxCore;
using IPSxDesigner;
using RenvaVel;
using WPFLocalizeExtension.Engine;

namespace IPSxRibbon
{
    /// <summary>The window's members its other parts call: the command guards, the title, the scan and process menus' lists, the user's settings on the window.</summary>
    public partial class MainWindow
    {
        private const int WindowMinWidth = 800;
        private const int WindowMinHeight = 600;

        /// <summary>The clipboard works on the project tree's selection (the designer's items).</summary>
        public IList<IHierarchicalData> ClipboardItems => DesignerHelper.ProjectTree?.Tree.SelectedItems;

        /// <summary>The scanner bridge's library is installed (its factory registered at load).</summary>
        public bool HasScanModule => twainFactory != null;

        /// <summary>The export's summary is shown when an export ends cleanly.</summary>
        public bool ShowExportSummary { get; set; } = true;

        /// <summary>The destinations menu lists the project's output types.</summary>
        public bool ShowDestinations => SystemVariables.ShowOutputs;

        /// <summary>A project is open, nothing runs and the user may scan.</summary>
        public bool CanScan() => Project.Current != null && !IsScanning && !IsProcessing && ScanPermission;

        /// <summary>Pages may be scanned into node: not a deleted one.</summary>
        private bool CanScan(Node node) => CanScan() && !node.IsDeleted;

        private void CanScan(object sender, CanExecuteRoutedEventArgs e) => e.CanExecute = CanScan();

        private void CanStop(object sender, CanExecuteRoutedEventArgs e) => e.CanExecute = (IsScanning && !DisableStopScan) || IsProcessing;

        private void CanRescan(object sender, CanExecuteRoutedEventArgs e) =>
            e.CanExecute = SystemVariables.ShowRescan && CanScan() && SelectedItem != null && SelectedItem.Type == ItemType.Page;

        private void CanSetSource(object sender, CanExecuteRoutedEventArgs e) => e.CanExecute = CanScan();

        private void CanShowColor(object sender, CanExecuteRoutedEventArgs e) => e.CanExecute = ImageView.Node != null;

        private void CanShowGrayscale(object sender, CanExecuteRoutedEventArgs e) => e.CanExecute = ImageView.Node != null;

        private void IsPrinting(object sender, CanExecuteRoutedEventArgs e) => e.CanExecute = isPrinting && IsProcessing;

        /// <summary>The design tree's item may be removed (not the project itself).</summary>
        private bool CanDeleteInDesign() =>
            DesignerHelper.ProjectTree?.Tree.SelectedItems.Count > 0 && DesignerHelper.ProjectTree.Tree.SelectedItems.All(i => i.IsRemovable);

        private void CanAdd(object sender, CanExecuteRoutedEventArgs e) => e.CanExecute = IsInDesignMode && DesignerHelper.ProjectTree?.Tree.SelectedItems.Count == 1;

        /// <summary>Adds an item of the kind selected in the design tree.</summary>
        private void OnAdd(object sender, ExecutedRoutedEventArgs e) => DesignerHelper.SelectItem(DesignerHelper.Add(DesignerHelper.ProjectTree.Tree.SelectedItems[0]));

        private void CanShowWizard(object sender, CanExecuteRoutedEventArgs e) => e.CanExecute = Project.Current != null && DesignPermission && !IsScanning && !IsProcessing;

        /// <summary>Opens the help beside the program (html\index.htm).</summary>
        private void OnHelp(object sender, ExecutedRoutedEventArgs e)
        {
            var help = Path.Combine(SystemVariables.GetApplicationDir(), "html", "index.htm");
            if (File.Exists(help))
                System.Diagnostics.Process.Start(help);
        }

        /// <summary>The window's title: the program, then the project's name (or text).</summary>
        private void SetTitle(string text)
        {
            var name = text ?? Project.Current?.DisplayName;
            Title = string.IsNullOrEmpty(name) ? SystemVariables.ApplicationName : SystemVariables.ApplicationName + " - " + name;
        }

        private void UpdateTitle() => SetTitle(null);

        private void IsReady(object sender, CanExecuteRoutedEventArgs e) => e.CanExecute = IsReady();

        /// <summary>The window's list property as a menu's part (the scan and process buttons'): bound, so a new list shows.</summary>
        private System.Windows.Data.CollectionContainer Bound(string property)
        {
            var container = new System.Windows.Data.CollectionContainer();
            System.Windows.Data.BindingOperations.SetBinding(container, System.Windows.Data.CollectionContainer.CollectionProperty, new System.Windows.Data.Binding(property) { Source = this });
            return container;
        }

        /// <summary>The scan flow's inputs as the sources menu (the scan button's): choosing one enables it alone.</summary>
        private void UpdateInputs()
        {
            var avail = new ObservableCollection<Control>();
            foreach (var input in Inputs ?? new List<Settings>())
                avail.Add(new RibbonMenuItem { Header = input.DisplayName, Command = ScannerCommands.SetSource, CommandParameter = input, IsChecked = input.IsEnabled });
            AvailableInputs = avail;
        }

        /// <summary>Empties the views of the batches (the tree, the list, the page).</summary>
        private void Clear()
        {
            Tree.Root = null;
            List.Root = null;
            ImageView.Set(null, null);
            NodeSelection.Nodes.Clear();
        }

        /// <summary>Copies a folder with its files and sub-folders.</summary>
        private static void CloneDirectory(string source, string destination)
        {
            Directory.CreateDirectory(destination);
            foreach (var file in Directory.GetFiles(source))
                File.Copy(file, Path.Combine(destination, Path.GetFileName(file)));
            foreach (var directory in Directory.GetDirectories(source))
                CloneDirectory(directory, Path.Combine(destination, Path.GetFileName(directory)));
        }

        /// <summary>The user's settings on the window: the quick-access scan button, the speed meter.</summary>
        private void ApplyUserSettings()
        {
            btnQuickAccessScan.Visibility = boolToVisibility(HasScanModule && UserSettings.Current.ShowQuickAccessScan);
            if (UserSettings.Current.HideSpeedo)
                Speedo.Visibility = Visibility.Hidden;
        }

        private void OnAchievementDone(string achievement) =>
            CMessageBox.Show(Babl.GetString("AchievementDone") + " " + achievement, SystemVariables.ApplicationName);

        /// <summary>
        /// The window's keys: its commands carry their own (F4 scans, Shift+F4 stops, F5 rescans,
        /// Escape cancels a cut), so the window adds none.
        /// </summary>
        private void SetShortcuts()
        {
        }

        /// <summary>Shows the ribbon tab the command names by its index, else the next one.</summary>
        private void OnSwitchTab(object sender, ExecutedRoutedEventArgs e) =>
            Ribbon.SelectedIndex = e.Parameter is int index ? index : (Ribbon.SelectedIndex + 1) % Ribbon.Items.Count;

        private void rbnDetails_Click(object sender, RoutedEventArgs e) =>
            Details.Visibility = rbnDetails.IsChecked == true ? Visibility.Visible : Visibility.Collapsed;

        /// <summary>A change of the project's name shows in the title.</summary>
        private void project_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Name" || e.PropertyName == "DisplayName")
                SetTitle(null);
        }
    }

    /// <summary>What DoCheckIn asks of a checked-out batch: its activity done (CheckIn), or on to the next activity (ForceCheckIn).</summary>
    public enum LocalCommands
    {
        CheckIn,
        ForceCheckIn,
    }

    /// <summary>The window's start checks, its wizard and the check-in of a batch.</summary>
    public partial class MainWindow
    {
        /// <summary>Once the window shows: the licence checks (activation, trial, expiry, volumes), the select-once choice, the getting-started page.</summary>
        private void OnContentRendered(object sender, EventArgs e)
        {
            CheckSafenetFeatures();
            SelectOnce();
            ShowGettingStarted();
        }

        /// <summary>
        /// Opens the designer's wizard (F12): what to add to the open project (a type, an output, an
        /// operation, a data source, the image shown to a type), then its pages; what it added is
        /// selected in the design tree.
        /// </summary>
        private void ShowWizard(object sender, ExecutedRoutedEventArgs e)
        {
            var wizard = new WizardControl { PathOnDisk = ImageView.Image?.PathOnDisk };
            wizard.Initialize(WizardFlow.choice, null);
            if (wizard.ShowDialog(800, 660, this) != true || wizard.Made() == null)
                return;
            Project.Current.Refactor();
            SelectItem(wizard.Made());
        }

        /// <summary>
        /// Checks node's batch in, on the calling thread: its content kept in the repository, its
        /// activity completed (CheckIn) or moved on to the next one, ready (ForceCheckIn); then,
        /// unless kept, the batch unlocked and its node taken out of the tree (next: the node the
        /// caller shows instead). True when the batch was checked in.
        /// </summary>
        private bool CheckIn(LocalCommands command, Node node, Node next, bool keepLocked, bool keepNode)
        {
            ManagedBatch batch = GetManagedBatch(node);
            if (batch == null)
                return false;
            IManagedProjectService service = ManagedProjectServiceFacade.LocalService;
            ManagedProject project = ManagedProjectServiceFacade.ManagedProject;
            service.BatchCheckIn(project, node).RunSynchronously();
            bool nextActivity = command == LocalCommands.ForceCheckIn;
            service.UpdateManagedBatch(batch, nextActivity ? ActivityStatus.Ready : ActivityStatus.Completed, ProjectManager.CurrentUser.Id, string.Empty, nextActivity);
            if (!keepLocked)
                service.TryUnlockBatch(batch, false);
            service.Log("CheckIn", project.Name, batch.Name, batch.CurrentActivityLocalizedName, batch.CurrentActivityStatusDisplayName);
            if (!keepNode)
                Dispatcher.Invoke(() =>
                {
                    isDeleting = true;
                    Delete(true, true, false, new[] { node });
                    isDeleting = false;
                });
            return true;
        }
    }
}
