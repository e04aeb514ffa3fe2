/*
 * Handles the main window's ribbon commands for input settings, rescanning, printing, browse
 * history, page stepping and field stepping. Settings dialogs edit a clone of the project's input
 * settings and swap it in only when the dialog returns true. Printing builds a new two-plugin data
 * flow and runs it on an STA worker thread. Browse history is a list of weak references plus a
 * current index (`_history`, `historyIndex`). Page commands move through designer image lists in
 * design mode and through the node tree otherwise, and field commands walk the three fieldset
 * panels.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using IPSx.Api;
using RenvaVel;
using IPSxCore;
using IPSxDesigner;
using IPSxManager;
using DraneTia;
using CyvaTixApi;
using InputType = CyvaTixApi.InputType;
using Microsoft.Win32;
using System.Windows.Controls.Ribbon;
using NLog;
using WPFLocalizeExtension.Engine;

#endregion

namespace IPSxRibbon
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : RibbonWindow, IProgressListener, IApplication, IEventListener, INotifyPropertyChanged, IHierarchicalDataClipBoardHost, IException
    {
        #region Event Handler

        /// <summary>
        /// Needs a loaded project. When IRISmart() is true, the input settings are edited in
        /// InputTypeSettingsControl and saved here. Otherwise the work goes to
        /// ShowInputUserInterface, with scan-button polling paused around it.
        /// </summary>
        private void ScannerSettingsCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Settings settings;
            Nullable<bool> res;

            if (Project.Current == null)
            {
                MessageBox.Show(Babl.GetString("LoadProjectError"));
                return;
            }
            if (SystemVariables.IRISmart())
            {
                InputType inputType = Project.Current.InputType;
                // The dialog edits a clone, so closing it without confirming leaves the live
                // settings untouched. If the clone is not a Settings, the command does nothing.
                settings = inputType.Settings.Clone() as Settings;
                if (settings == null)
                {
                    return;
                }
                res = InputTypeSettingsControl.ShowDialog(settings.CreateUserInterface(), null);
                // Only an explicit true commits the edit. A false or null result throws the clone
                // away.
                if (res != true)
                {
                    return;
                }
                // The old settings are cleaned up before the edited clone replaces them on the
                // same InputType instance.
                inputType.Settings.Cleanup();
                inputType.Settings = settings;
                Project.Current.InputType = null; // To force refresh
                Project.Current.InputType = inputType;
                // The project is saved only on the commit path; a cancelled dialog saves nothing.
                SaveProject(Project.Current);
                return;
            }
            // If settings is IInputScanSettings, stop the polling of scan buttons
            (Project.Current.InputType.Settings as IInputScanSettings)?.StopPollingScanButtons();
            ShowInputUserInterface();
            // When done with the UI, resume the polling of scan buttons (only for input settings that support it)
            (Project.Current.InputType.Settings as IInputScanSettings)?.StartPollingScanButtons();
        }

        /// <summary>
        /// Works like the IRISmart branch above, but in a ContentDialog owned by this window: 500
        /// wide, height fitted to the content, not resizable. `parameter` goes to
        /// CreateUserInterface, and `hasCancel` goes to the ContentDialog constructor.
        /// Project.Current is read without a null check, so callers must have checked it already,
        /// as ShowInputUserInterface does.
        /// </summary>
        private void ShowUserInterface(object parameter = null, bool hasCancel = true)
        {
            InputType inputType = Project.Current.InputType;
            Settings settings = inputType.Settings.Clone() as Settings;
            if (settings == null)
            {
                return;
            }
            ContentDialog dialog = new(settings.CreateUserInterface(parameter), Babl.GetString("Settings"), ScrollBarVisibility.Auto, ScrollBarVisibility.Auto, true, true, hasCancel, false, null, true)
            {
                SizeToContent = SizeToContent.Height,
                Width = 500,
                Owner = this,
                ResizeMode = ResizeMode.NoResize
            };
            Nullable<bool> res = dialog.ShowDialog();
            if (res != true)
            {
                return;
            }
            inputType.Settings.Cleanup();
            inputType.Settings = settings;
            Project.Current.InputType = null; // To force refresh
            Project.Current.InputType = inputType;
            SaveProject(Project.Current);
        }

        /// <summary>
        /// Guards ShowUserInterface with the "no project loaded" message, because ShowUserInterface
        /// assumes a current project.
        /// </summary>
        private void ShowInputUserInterface(object parameter = null)
        {
            if (Project.Current == null)
            {
                MessageBox.Show(Babl.GetString("LoadProjectError"));
                return;
            }
            ShowUserInterface(parameter);
        }

        /// <summary>
        /// IsScanning and the UTC start time are set before the flow goes to Process with `true` as
        /// its second argument.
        /// </summary>
        private void Rescan(DataFlow flow)
        {
            // Launch the rescan process
            IsScanning = true;
            _startRescan = DateTime.UtcNow;
            Process(flow, true, null);
        }

        /// <summary>
        /// Dispatches on the command parameter. A DataFlow is rescanned directly. A string goes to
        /// the overload that takes a unique name. With anything else, the current project's flows
        /// are regenerated and its first scanning flow is used.
        /// </summary>
        private void Rescan(object parameter)
        {
            if (parameter is DataFlow flow)
            {
                Rescan(flow);
                return;
            }

            if (parameter is string uniqueName)
            {
                Rescan(uniqueName);
                return;
            }

            Project project = Project.Current;
            if (project == null)
            {
                return;
            }

            // The return value is discarded; generation problems are read from project.Errors
            // instead.
            _ = project.GenerateDataFlow();
            // Get any errors during generation
            // Show errors if any
            if (project.Errors.Count > 0)
            {
                // Any generation error stops the rescan and shows the error summary instead.
                _ = SummaryControl.ShowErrors(project, this);
                return;
            }

            // Process scanning flow
            _flow = project.Scanning.First();
            Rescan(_flow);
        }

        /// <summary>
        /// Runs only when SystemVariables.ShowRescan is on, and only after the user answers Yes to
        /// the confirmation box. Any other result leaves everything as it was.
        /// </summary>
        private void OnRescan(object o, ExecutedRoutedEventArgs e)
        {
            if (!SystemVariables.ShowRescan)
            {
                return;
            }

            string caption = Babl.GetString("RescanConfirmationTitle");
            string msg = Babl.GetString("RescanConfirmationMessage");
            CMessageBox msgBox = new(eMessageBoxButton.YesNo, eMessageBoxImage.Question, msg, caption, eMessageBoxResult.Yes, null, null, null, null, null, false);

            // Show message box
            _ = msgBox.ShowDialog();
            if (msgBox.GetResult() != eMessageBoxResult.Yes)
            {
                return;
            }
            // Clear the image viewer
            ImageView.Set(null);
            // Rescan
            Rescan(e.Parameter);
        }

        /// <summary>
        /// Printing needs a loaded project, navigation mode, and a selected node that is a folder
        /// or document and not the root. Any other selection disables the print commands.
        /// </summary>
        private void CanPrint(object sender, CanExecuteRoutedEventArgs e)
        {
            if (Project.Current == null || !IsInNavigationMode)
            {
                e.CanExecute = false;
                return;
            }
            Node node = SelectedItem;
            e.CanExecute = node != null && !node.IsRoot && node.IsFolderOrDocument;
        }

        /// <summary>
        /// The application menu is closed before printing starts. The false argument selects a real
        /// print run, which shows the printer setup dialog first.
        /// </summary>
        private void OnPrint(object sender, ExecutedRoutedEventArgs e)
        {
            CloseApplicationMenu();
            ProcessPrinting(this.SelectedItem, false);
        }

        /// <summary>
        /// Same as OnPrint, but the true argument selects preview, which skips the printer setup
        /// dialog.
        /// </summary>
        private void OnPrintPreview(object sender, ExecutedRoutedEventArgs e)
        {
            CloseApplicationMenu();
            ProcessPrinting(this.SelectedItem, true);
        }

        /// <summary>
        /// Builds a new "Printing Flow" that holds InputStorage settings followed by OutputPrinter
        /// settings. If either factory is missing, it returns silently. After setup, the printing
        /// flags, the abort event and the progress are reset, a progress window wired to OnCancel
        /// is shown, and `Processing` starts on a new STA thread with an ExecutionContext for the
        /// flow and the selected node.
        /// </summary>
        private void ProcessPrinting(Node root, bool showPreview)
        {
            DataFlow flow = new("Printing Flow", false, IPSxCore.LogLevel.Info);

            PluginFactory input = PluginManager.GetFactory("InputStorage");
            if (input == null)
            {
                return;
            }
            Settings inputSettings = input.CreateSettings();
            if (inputSettings != null)
            {
                flow.AddPlugin(inputSettings);
            }
            input = PluginManager.GetFactory("OutputPrinter");
            if (input == null)
            {
                return;
            }

            Settings output;
            // New printer settings are created only when the flow does not yet contain
            // OutputPrinterSettings.
            if ((output = flow.Find(typeof(OutputPrinterSettings))) == null)
            {
                input = PluginManager.GetFactory("OutputPrinter");
                if (input == null)
                {
                    return;
                }
                output = input.CreateSettings();
                // The printer name is chosen in this order: the printer last picked in this
                // window, then the user-settings printer, then the system default. For example, if
                // `selectedPrinter` is empty and UserSettings has a printer name, that name is
                // used.
                if (!String.IsNullOrEmpty(this.selectedPrinter))
                {
                    output.SetOption("PrinterName", this.selectedPrinter);
                }
                else
                {
                    String globalPrinter = UserSettings.Current.PrinterName;
                    if (String.IsNullOrEmpty(globalPrinter))
                    {
                        (output as OutputPrinterSettings).SetDefaultPrinter();
                    }
                    else
                    {
                        output.SetOption("PrinterName", globalPrinter);
                    }
                }
                // Lets a printer change made in the setup dialog update `selectedPrinter`, so the
                // next print run starts from that printer. Each run creates new settings and
                // subscribes to them.
                output.PropertyChanged += this.printer_PropertyChanged;
            }
            if (!showPreview)
            {
                // Only a real print shows the setup dialog. Anything other than an explicit true
                // cancels the run before any state is changed.
                Nullable<bool> res = OutputPrinter.OutputPrinterSetupControl.ShowDialog(output as OutputPrinterSettings);
                if (res != true)
                {
                    return;
                }
            }
            // Options are set as strings. `showPreview.ToString()` gives "True" or "False", and
            // IsExporting is always "False" for this flow.
            output.SetOption("IsExporting", "False");
            output.SetOption("ShowPreview", showPreview.ToString());
            output.SetOption("PrintScaling", UserSettings.Current.PrintScaling.ToString());
            flow.AddPlugin(output);
            // The flags are set before the worker starts, so the run begins from a clean state.
            isPrinting = true;
            hasError = false;
            isStopping = false;
            // Resetting AbortEvent stops a cancellation left over from an earlier run from
            // affecting this one.
            this.AbortEvent.Reset();
            Progress.Reset(ProgressPhase.Processing);
            IdrsProgressWindow.Show(Babl.GetString("Printing"), Babl.GetString("Preparing"), OnCancel);
            processThread = new Thread(Processing)
            {
                Name = "Printing"
            };
            // WPF objects can only be created on STA threads, so the worker is given that
            // apartment state before Start.
            processThread.SetApartmentState(ApartmentState.STA);
            processThread.Start(new CyvaTixApi.ExecutionContext(flow, root, null, null, false, false, false, ScanOperation.Normal));
        }

        /// <summary>
        /// Records the printer name whenever an OutputPrinterSettings raises PropertyChanged for
        /// "PrinterName". ProcessPrinting reads this value first.
        /// </summary>
        private void printer_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is OutputPrinterSettings && e.PropertyName.Equals("PrinterName"))
            {
                this.selectedPrinter = (sender as OutputPrinterSettings).PrinterName;
            }
        }

        private void OnCancelPrint(object sender, ExecutedRoutedEventArgs e)
        {

        }

        /// <summary>
        /// Deletes, in a background task that is started and not awaited, the files directly inside
        /// the scanning directory. Subfolders are not touched, because EnumerateFiles is not
        /// recursive. Nothing is deleted when the project parameter CleanTemporaryScanFolder is
        /// "No". Any exception, including a missing current project, is swallowed inside the task.
        /// Each file is removed with FileIO.TryDelete, whose result is ignored.
        /// </summary>
        private void CleanTemporaryScanFolder()
        {
            Task deleteFiles = new(() =>
            {
                try
                {
                    if (Project.Current.GetParameter("CleanTemporaryScanFolder") == "No")
                    {
                        return;
                    }
                    var files = Directory.EnumerateFiles(SystemVariables.GetScanningDir());
                    if (!files.Any())
                    {
                        return;
                    }
                    foreach (var file in files)
                    {
                        _ = FileIO.TryDelete(file);
                    }
                }
                catch
                {
                }
            });
            deleteFiles.Start();
        }

        #endregion

        #region Back in Browse mode (Historic)

        /// <summary>
        /// The getter returns the current position in `_history`. Setting a value navigates to that
        /// entry, not just stores it. Negative values are ignored, so Back at index 0 does nothing.
        /// </summary>
        public int BrowseHistoryIndex
        {
            get
            {
                return historyIndex;
            }
            set
            {
                if (value >= 0)
                {
                    OpenFromHistory(value);
                }
            }
        }

        /// <summary>
        /// Yields one entry per history slot, in order. A slot whose node has been
        /// garbage-collected yields null, because WeakReference.Target is then null.
        /// </summary>
        public IEnumerable<IPSxCore.Node> BrowseHistory
        {
            get
            {
                foreach (WeakReference node in _history)
                {
                    yield return node.Target as IPSxCore.Node;
                }
            }
        }

        /// <summary>
        /// Walks backward from the entry before the current one, newest first, and skips collected
        /// nodes. For example, with historyIndex 3 it looks at slots 2, 1 and 0.
        /// </summary>
        public IEnumerable<IPSxCore.Node> BrowseBackHistory
        {
            get
            {
                for (int i = historyIndex; i > 0;)
                {
                    if (_history[--i].Target is Node node)
                    {
                        yield return node;
                    }
                }
            }
        }

        /// <summary>
        /// Yields the entries after the current one, oldest first, and skips collected nodes. For
        /// example, with 5 slots and historyIndex 2 it looks at slots 3 and 4.
        /// </summary>
        public IEnumerable<IPSxCore.Node> BrowseForwardHistory
        {
            get
            {
                for (int i = historyIndex + 1, count = _history.Count; i < count; i++)
                {
                    if (_history[i].Target is Node node)
                    {
                        yield return node;
                    }
                }
            }
        }

        /// <summary>
        /// Empties the history, moves the index to 0, and notifies all the history-bound
        /// properties.
        /// </summary>
        private void ClearHistory()
        {
            _history.Clear();
            historyIndex = 0;
            OnHistoryChanged();
        }

        /// <summary>
        /// Works like a browser history: forward entries past the current index are dropped before
        /// the new node is added. Example: with 5 slots and historyIndex 2, count = 5 - 2 - 1 = 2,
        /// so slots 3 and 4 are removed, historyIndex becomes 3, and the node is stored in slot 3.
        /// Weak references keep the history from holding nodes alive.
        /// </summary>
        private void StoreInHistory(Node node)
        {
            int count = _history.Count - historyIndex - 1;
            if (count > 0)
            {
                _history.RemoveRange(historyIndex + 1, count);
            }
            historyIndex = _history.Count;
            _history.Add(new WeakReference(node));
            OnHistoryChanged();
        }

        /// <summary>
        /// All four properties depend on `_history` and `historyIndex`, so each one is raised after
        /// any change to either.
        /// </summary>
        private void OnHistoryChanged()
        {
            OnPropertyChanged("BrowseBackHistory");
            OnPropertyChanged("BrowseForwardHistory");
            OnPropertyChanged("BrowseHistory");
            OnPropertyChanged("BrowseHistoryIndex");
        }

        /// <summary>
        /// Notifies only when the index actually changes, but always navigates. A collected entry
        /// sends a null node to Goto. Unlike the page commands, this passes false as Goto's second
        /// argument.
        /// </summary>
        private void OpenFromHistory(int index)
        {
            if (index != historyIndex)
            {
                historyIndex = index;
                OnHistoryChanged();
            }
            Goto(_history[index].Target as Node, false);
        }


        /// <summary>
        /// Goes through the BrowseHistoryIndex setter, so stepping back from index 0 gives -1,
        /// which is ignored.
        /// </summary>
        private void OnBrowseBack(object sender, ExecutedRoutedEventArgs e)
        {
            BrowseHistoryIndex = BrowseHistoryIndex - 1;
        }

        /// <summary>
        /// Goes through the BrowseHistoryIndex setter, which opens `_history` at the incremented
        /// index.
        /// </summary>
        private void OnBrowseForward(object sender, ExecutedRoutedEventArgs e)
        {
            BrowseHistoryIndex = BrowseHistoryIndex + 1;
        }

        /// <summary>
        /// When the image viewer is visible, it jumps to the real parent of the image shown, using
        /// the node itself when it is an Image or its Image ancestor otherwise. Otherwise it
        /// records the selected node in history and shows its parent. Project and File nodes have
        /// no "up".
        /// </summary>
        private void UpCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Node node;
            if (ImageView.IsVisible)
            {
                node = ImageView.Node;
                Node image = node.Type == ItemType.Image ? node : node.GetParent(ItemType.Image);
                if (image != null)
                {
                    Goto(image.RealParent, true);
                }
            }
            else
            {
                node = SelectedItem;
                if (node != null && node.Type != ItemType.Project && node.Type != ItemType.File)
                {
                    StoreInHistory(node);
                    node = node.Parent;
                    Show(node, false);
                }
            }
        }

        /// <summary>
        /// Picks the current designer image from the enclosing IndexingDefinition's images when
        /// there is one, and from the project's images otherwise. A negative index means the last
        /// image, and an index at or past the count changes nothing. The given settings are
        /// refreshed in both cases.
        /// </summary>
        private void GoToDesignerSettings(SettingsCollection collection, Settings settings, int index)
        {
            IndexingDefinition definition = collection.FindAncestorOfType<IndexingDefinition>();
            if (definition != null)
            {
                GoToDesignerImage(definition, index);
            }
            else
            {
                Project project = Project.Current;
                if (project != null)
                {
                    if (index < 0)
                    {
                        // Last() throws on an empty list, so a negative index needs at least one
                        // project image.
                        project.CurrentImage = project.Images.Last();
                    }
                    else if (index < project.Images.Count)
                    {
                        project.CurrentImage = project.Images[index];
                    }
                }
            }
            RefreshSettings(settings);
        }

        /// <summary>
        /// Uses the same index rules on the definition's CurrentImages. For example, with 4 images,
        /// -1 selects image 3, 2 selects image 2, and 4 is ignored.
        /// </summary>
        private static void GoToDesignerImage(IndexingDefinition definition, int index)
        {
            if (definition == null)
            {
                return;
            }
            if (index < 0)
            {
                definition.CurrentImage = definition.CurrentImages.Last();
                return;
            }
            if (index < definition.CurrentImages.Count)
            {
                definition.CurrentImage = definition.CurrentImages.ElementAt(index);
            }
        }

        /// <summary>
        /// Only settings whose parent is a SettingsCollection can drive the image change; any other
        /// settings are ignored.
        /// </summary>
        private void GoToDesignerImage(Settings settings, int index)
        {
            if ((settings.Parent as SettingsCollection) is SettingsCollection parent)
            {
                GoToDesignerSettings(parent, settings, index);
            }
        }

        /// <summary>
        /// Resolves the first selected tree item, so it needs a selection. An "Operations"
        /// collection, matched by its localized display name, uses its last entry, or null when
        /// empty. A Zone uses its grandparent when that is Settings. Plain Settings are used
        /// directly. Any other item only changes the ancestor definition's image and then points
        /// the image viewer at that image's node.
        /// </summary>
        private void GoToDesignerImage(int index)
        {
            IHierarchicalData parameter = DesignerHelper.ProjectTree.SelectedItems.First();
            if (parameter is SettingsCollection collection && parameter.DisplayName.Equals(Babl.GetString("Operations")))
            {
                GoToDesignerSettings(collection, collection.Count > 0 ? collection.Last() : null, index);
            }
            else if (parameter is Zone)
            {
                if ((parameter as Zone).Parent.Parent is Settings settings)
                {
                    this.GoToDesignerImage(settings, index);
                    return;
                }                
            }
            else if (parameter is Settings)
            {
                this.GoToDesignerImage(parameter as Settings, index);
            }
            else
            {
                IndexingDefinition definition = parameter.FindAncestorOfType<IndexingDefinition>();
                MainWindow.GoToDesignerImage(definition, index);
                if (definition != null)
                {
                    ImageViewer.Instance.Set(definition.CurrentImage.Image.Node);
                }
            }
        }

        /// <summary>
        /// Returns -1 when nothing is selected or no project is loaded. IndexOf also gives -1 when
        /// the current image is not in the list.
        /// </summary>
        private int DesignerImageIndex
        {
            get
            {
                if (!DesignerHelper.ProjectTree.SelectedItems.Any())
                {
                    return -1;
                }
                IHierarchicalData parameter = DesignerHelper.ProjectTree.SelectedItems.First();
                IndexingDefinition definition = parameter.FindAncestorOfType<IndexingDefinition>();
                if (definition != null)
                {
                    return definition.CurrentImages.IndexOf(definition.CurrentImage);
                }
                Project project = Project.Current;
                return project == null ? -1 : project.Images.IndexOf(project.CurrentImage);
            }
        }

        /// <summary>
        /// Gives the last valid index: count - 1 of the definition's or project's images, so an
        /// empty list gives -1. It gives -1 as well when nothing is selected or no project is
        /// loaded.
        /// </summary>
        private int DesignerLastImageIndex
        {
            get
            {
                if (!DesignerHelper.ProjectTree.SelectedItems.Any())
                {
                    return -1;
                }
                IHierarchicalData parameter = DesignerHelper.ProjectTree.SelectedItems.First();
                IndexingDefinition definition = parameter.FindAncestorOfType<IndexingDefinition>();
                return definition != null ? definition.CurrentImages.Count - 1 : (Project.Current == null ? -1 : Project.Current.Images.Count - 1);
            }
        }

        /// <summary>
        /// An Indexes node stands for its real parent, so page navigation also works while an index
        /// view is selected.
        /// </summary>
        private Node GetSelectedNode()
        {
            Node node = SelectedItem;
            return node?.Type == ItemType.Indexes ? node.RealParent : node;
        }

        /// <summary>
        /// Only an Image node counts as a page; anything else gives null, which disables page
        /// navigation in navigation mode.
        /// </summary>
        private Node GetSelectedPage()
        {
            Node node = GetSelectedNode();
            return node?.Type == ItemType.Image ? node : null;
        }

        /// <summary>
        /// While ItemHelper is locked, CanExecute is left at its default false. In design mode,
        /// First is enabled once the current image is past index 0; for example, index 1 of 3
        /// images enables it.
        /// </summary>
        private void FirstPage_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (Next.ItemHelper.Locked)
            {
                return;
            }

            if (IsInDesignMode)
            {
                e.CanExecute = DesignerImageIndex > 0 && DesignerLastImageIndex != 0;
                return;
            }

            Node page = GetSelectedPage();
            e.CanExecute = page != null && !page.IsFirst();
        }

        /// <summary>
        /// In design mode, Prev uses the same rule as First. In navigation mode it is enabled only
        /// when an earlier Image node exists.
        /// </summary>
        private void PrevPage_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (Next.ItemHelper.Locked)
            {
                return;
            }

            if (IsInDesignMode)
            {
                e.CanExecute = DesignerImageIndex > 0 && DesignerLastImageIndex != 0;
                return;
            }

            Node page = GetSelectedPage();
            e.CanExecute = page?.GetPrev(n => n.Type == ItemType.Image) != null;
        }

        /// <summary>
        /// In design mode, Next is enabled only before the last index; for example, index 2 of 3
        /// images (last index 2) disables it. In navigation mode a later Image node must exist.
        /// </summary>
        private void NextPage_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (Next.ItemHelper.Locked)
            {
                return;
            }

            if (IsInDesignMode)
            {
                e.CanExecute = DesignerImageIndex < DesignerLastImageIndex && DesignerLastImageIndex != 0;
                return;
            }

            Node page = GetSelectedPage();
            e.CanExecute = page?.GetNext(n => n.Type == ItemType.Image) != null;
        }

        /// <summary>
        /// Last uses the same design-mode rule as Next. In navigation mode the page must not be the
        /// last one.
        /// </summary>
        private void LastPage_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (Next.ItemHelper.Locked)
            {
                return;
            }

            if (IsInDesignMode)
            {
                e.CanExecute = DesignerImageIndex < DesignerLastImageIndex && DesignerLastImageIndex != 0;
                return;
            }

            Node page = GetSelectedPage();
            e.CanExecute = page != null && !page.IsLast();
        }

        /// <summary>
        /// In design mode, index 0 is requested. Otherwise it jumps to the first child of the
        /// page's real parent, passing true to Goto.
        /// </summary>
        private void FirstPageCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (IsInDesignMode)
            {
                this.GoToDesignerImage(0);
                return;
            }
            Node page = GetSelectedPage();
            if (page != null && page.RealParent.HasChildren())
            {
                Goto(page.RealParent.Children.First(), true);
            }
        }

        /// <summary>
        /// -1 tells GoToDesignerImage to take the last image. Otherwise it jumps to the last child
        /// of the page's real parent.
        /// </summary>
        private void LastPageCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (IsInDesignMode)
            {
                this.GoToDesignerImage(-1);
                return;
            }
            Node page = GetSelectedPage();
            if (page != null && page.RealParent.HasChildren())
            {
                Goto(page.RealParent.Children.Last(), true);
            }
        }

        /// <summary>
        /// The CanExecute rule guarantees DesignerImageIndex &gt; 0 here, so the requested index is
        /// never negative.
        /// </summary>
        private void PrevPageCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (IsInDesignMode)
            {
                this.GoToDesignerImage(DesignerImageIndex - 1);
                return;
            }
            Node page = GetSelectedPage();
            if (page != null)
            {
                Goto(page.GetPrev(n => n.Type == ItemType.Image), true);
            }
        }

        private void NextPageCmd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (IsInDesignMode)
            {
                // The CanExecute rule keeps DesignerImageIndex below the last index, so index + 1
                // is in range.
                this.GoToDesignerImage(DesignerImageIndex + 1);
                return;
            }
            Node page = GetSelectedPage();
            if (page != null)
            {
                Goto(page.GetNext(n => n.Type == ItemType.Image), true);
            }
        }

        /// <summary>
        /// Uses the visible panel that has a focused field; when several do, the later one (Fields2
        /// over Fields1 over Fields0) wins. First it tries the previous matching field in that
        /// panel. Failing that, it moves to the previous node that has matching fields and goes to
        /// its last match.
        /// </summary>
        private void GotoPrevField(Func<Field, bool> predicate)
        {
            Node node = null;
            FieldsetUI fieldset = null;

            if (Fields0.IsVisible && Fields0.FocusedField != null)
            {
                node = Fields0.Node;
                fieldset = Fields0;
            }

            if (Fields1.IsVisible && Fields1.FocusedField != null)
            {
                node = Fields1.Node;
                fieldset = Fields1;
            }

            if (Fields2.IsVisible && Fields2.FocusedField != null)
            {
                node = Fields2.Node;
                fieldset = Fields2;
            }

            if (fieldset == null || node == null)
            {
                return;
            }
            Field field = fieldset.FocusedField;
            field = fieldset.FieldsSource.Fields.GetPrev(field, predicate);
            if (field != null)
            {
                Goto(node, field, false);
                return;
            }

            node = node.GetPrev(n => n.HasFields(predicate), true, SelectedItem);
            if ((node?.Item as ItemWithFields) is not ItemWithFields fieldsProvider)
            {
                return;
            }
            Goto(node, fieldsProvider.Fields.LastOrDefault(predicate), true);
        }

        /// <summary>
        /// `node` comes from the last visible panel. `field` ends up as the first match of the last
        /// visible panel that has fields. `previous` collects the visible panels that come after an
        /// already focused one, in order. If no panel has focus, it goes to that first match.
        /// Otherwise it tries the next match in the focused panel, then the first match in each
        /// panel from `previous`, and finally the first match on the next node with matching
        /// fields.
        /// </summary>
        private void GotoNextField(Func<Field, bool> predicate)
        {
            Node node = null;
            FieldsetUI fieldset = null;
            Field field = null;
            List<FieldsetUI> previous = [];
            if (Fields0.IsVisible)
            {
                node = Fields0.Node;
                if (Fields0.FieldsSource?.Fields != null)
                {
                    field = Fields0.FieldsSource.Fields.FirstOrDefault(predicate);
                }
                if (Fields0.FocusedField != null)
                {
                    fieldset = Fields0;
                }
            }

            if (Fields1.IsVisible)
            {
                node = Fields1.Node;
                if (Fields1.FieldsSource?.Fields != null)
                {
                    field = Fields1.FieldsSource.Fields.FirstOrDefault(predicate);
                }
                if (fieldset != null)
                {
                    previous.Add(Fields1);
                }
                if (Fields1.FocusedField != null)
                {
                    fieldset = Fields1;
                }
            }

            if (Fields2.IsVisible)
            {
                node = Fields2.Node;
                if (Fields2.FieldsSource?.Fields != null)
                {
                    field = Fields2.FieldsSource.Fields.FirstOrDefault(predicate);
                }
                if (fieldset != null)
                {
                    previous.Add(Fields2);
                }
                if (Fields2.FocusedField != null)
                {
                    fieldset = Fields2;
                }
            }
            if (node == null)
            {
                return;
            }
            if (fieldset == null)
            {
                Goto(node, field, true);
                return;
            }
            field = fieldset.FocusedField;
            field = fieldset.FieldsSource.Fields.GetNext(field, predicate);
            // Example: focus is on the last match in Fields0 and Fields1 is visible. GetNext
            // returns null, so Fields1 is taken from `previous` and its first match is used.
            while (field == null && previous.Count > 0)
            {
                fieldset = previous[0];
                previous.RemoveAt(0);
                field = fieldset.FieldsSource.Fields.FirstOrDefault(predicate);
            }
            if (field != null)
            {
                Goto(node, field, false);
                return;
            }
            node = node.GetNext(n => n.HasFields(predicate), true, SelectedItem);
            if ((node?.Item as ItemWithFields) is not ItemWithFields fieldsProvider)
            {
                return;
            }
            Goto(node, fieldsProvider.Fields.FirstOrDefault(predicate), true);
        }

        /// <summary>
        /// Works like GotoNextField, except that when a panel has a focused field, that field is
        /// selected again instead of moving on. The node fallback calls GetNext with only the
        /// predicate.
        /// </summary>
        private void GotoCurrentOrNextField(Func<Field, bool> predicate)
        {
            Node node = null;
            FieldsetUI fieldset = null;
            Field field = null;
            List<FieldsetUI> previous = [];
            if (Fields0.IsVisible)
            {
                node = Fields0.Node;
                if (Fields0.FieldsSource?.Fields != null)
                {
                    field = Fields0.FieldsSource.Fields.FirstOrDefault(predicate);
                }
                if (Fields0.FocusedField != null)
                {
                    fieldset = Fields0;
                }
            }

            if (Fields1.IsVisible)
            {
                node = Fields1.Node;
                if (Fields1.FieldsSource?.Fields != null)
                {
                    field = Fields1.FieldsSource.Fields.FirstOrDefault(predicate);
                }
                if (fieldset != null)
                {
                    previous.Add(Fields1);
                }
                if (Fields1.FocusedField != null)
                {
                    fieldset = Fields1;
                }
            }

            if (Fields2.IsVisible)
            {
                node = Fields2.Node;
                if (Fields2.FieldsSource?.Fields != null)
                {
                    field = Fields2.FieldsSource.Fields.FirstOrDefault(predicate);
                }
                if (fieldset != null) 
                {
                    previous.Add(Fields2);
                }
                if (Fields2.FocusedField != null)
                {
                    fieldset = Fields2;
                }
            }
            if (node == null)
            {
                return;
            }
            if (fieldset == null)
            {
                Goto(node, field, true);
                return;
            }
            field = fieldset.FocusedField;
            if (field != null)
            {
                Goto(node, field, false);
                return;
            }
            field = fieldset.FieldsSource.Fields.GetNext(field, predicate);
            while (field == null && previous.Count > 0)
            {
                fieldset = previous[0];
                previous.RemoveAt(0);
                field = fieldset.FieldsSource.Fields.FirstOrDefault(predicate);
            }

            if (field != null)
            {
                Goto(node, field, false);
                return;
            }
            node = node.GetNext(n => n.HasFields(predicate));
            if ((node?.Item as ItemWithFields) is not ItemWithFields fieldsProvider)
            {
                return;
            }
            Goto(node, fieldsProvider.Fields.FirstOrDefault(predicate), true);
        }

        #endregion

        #region Left & Right cmds

        /// <summary>
        /// Left and right move the image view itself and do not change the selected node.
        /// </summary>
        private void OnMoveLeft(object sender, ExecutedRoutedEventArgs e)
        {
            ImageView.MoveLeft();
        }

        private void OnMoveRight(object sender, ExecutedRoutedEventArgs e)
        {
            ImageView.MoveRight();
        }

        #endregion

    }
}
