/*
 * User control that lists the managed projects from the service configuration, keeps the selection
 * in dependency properties, and binds the routed commands for export, import, delete, open,
 * rename, copy and paste. Copying puts project names on the clipboard, and pasting clones the
 * matching project folders under unique names and registers them with the service. It also handles
 * in-place renaming through a text box, column-header sorting, view switching and
 * permission-driven visibility flags. Opening a project calls the host's static save, close and
 * load callbacks in that order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Win32;
using IPSxCore;
using CyvaTixApi;
using WPFLocalizeExtension.Engine;
using MessageBox = System.Windows.MessageBox;

namespace IPSxManager
{
    /// <summary>
    /// Interaction logic for ProjectsNavigatorControl.xaml
    /// </summary>
    public partial class ProjectsNavigatorControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Set only while exactly one row is selected, as ProjectsList_SelectionChanged enforces,
        /// and used by double-click opening.
        /// </summary>
        public static readonly DependencyProperty SelectedProjectProperty =
            DependencyProperty.Register("SelectedProject", typeof(ManagedProjectTO), typeof(ProjectsNavigatorControl));

        /// <summary>
        /// Assigned the service configuration's AllProjects collection in the constructor; paste
        /// and visibility handling search it by name.
        /// </summary>
        public static readonly DependencyProperty ManagedProjectsProperty =
            DependencyProperty.Register("ManagedProjects", typeof(IEnumerable<ManagedProjectTO>), typeof(ProjectsNavigatorControl));

        /// <summary>
        /// Mirrors LocalProjectsList.SelectedItems.Count and is read by the open, rename and export
        /// enable checks and by the context menu.
        /// </summary>
        public static readonly DependencyProperty SelectedProjectsCountProperty =
            DependencyProperty.Register("SelectedProjectsCount", typeof(int), typeof(ProjectsNavigatorControl), new PropertyMetadata(0));

        /// <summary>
        /// Repeated clicks on one column cycle Ascending, Descending, None, then Ascending again;
        /// None removes all sorting.
        /// </summary>
        private enum SortDirection
        {
            None,
            Ascending,
            Descending
        }

        /// <summary>
        /// When true, the next time the control becomes visible the configuration is resynced and
        /// the flag is reset to false.
        /// </summary>
        public static bool ForceRefresh = false;
        /// <summary>
        /// A click on a different column first resets the previous column to None, so the new
        /// column always starts at Ascending.
        /// </summary>
        private SortDirection sortDirection = SortDirection.Ascending;
        private GridViewColumnHeader lastHeaderClicked;

        /// <summary>
        /// Commands that check this are available only while the control is visible.
        /// </summary>
        private bool isReady => Visibility == Visibility.Visible;
        
        public ProjectsNavigatorControl()
        {
            // ManagedProjects and DataContext are set before InitializeComponent, so the XAML
            // bindings find their values when they are created.
            ManagedProjects = ManagedProjectServiceFacade.ProjectManagerService.CurrentConfiguration.AllProjects;

            DataContext = this;

            InitializeComponent();

            KeyDown += ProjectsNavigatorControl_KeyDown; ;
            CommandBindings.Add(new CommandBinding(RenvaVel.Commands.DeleteProjects.Command, OnDeleteProjects, CanDeleteProjects));
            CommandBindings.Add(new CommandBinding(RenvaVel.Commands.ExportProjects.Command, OnExportProjects, CanExportProjects));
            CommandBindings.Add(new CommandBinding(RenvaVel.Commands.ExportProjectsAdv.Command, OnExportProjectsAdv, CanExportProjectsAdv));
            CommandBindings.Add(new CommandBinding(RenvaVel.Commands.ImportProjects.Command, OnImportProjects, CanImportProjects));
            CommandBindings.Add(new CommandBinding(RenvaVel.Commands.OpenProject.Command, OnOpenProject, CanOpenProject));
            CommandBindings.Add(new CommandBinding(RenvaVel.Commands.RenameProjects.Command, OnRenameProjects, CanRenameProject));
            CommandBindings.Add(new CommandBinding(RenvaVel.Commands.Copy.Command, OnCopyProjects, CanCopyProjects));
            CommandBindings.Add(new CommandBinding(RenvaVel.Commands.Paste.Command, OnPasteProjects, CanPasteProjects));
            // The initial Name sort adds no arrow, because SortBy does not touch the column
            // headers.
            SortBy("Name", SortDirection.Ascending);
        }

        /// <summary>
        /// The Delete key checks the Delete Project permission directly instead of DeleteVisible.
        /// The key is marked handled whenever CanDelete allows deletion, even when the permission
        /// is missing.
        /// </summary>
        private void ProjectsNavigatorControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                if (CanDelete())
                {
                    if (SecurityManager.HasPermissions("Delete Project"))
                    {
                        DeleteProjects();
                    }

                    // mark the key as handled so it isn't passed on to someone else
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// The selected Project (screens)
        /// </summary>
        public ManagedProjectTO SelectedProject
        {
            get { return (ManagedProjectTO)GetValue(SelectedProjectProperty); }
            set { SetValue(SelectedProjectProperty, value); }
        }

        /// <summary>
        /// The Projects collection (screens)
        /// </summary>
        public ObservableCollection<ManagedProjectTO> ManagedProjects
        {
            get { return (ObservableCollection<ManagedProjectTO>)GetValue(ManagedProjectsProperty); }
            set { SetValue(ManagedProjectsProperty, value); }
        }

        /// <summary>
        /// The number of selected projects (list)
        /// </summary>
        public int SelectedProjectsCount
        {
            get { return (int)GetValue(SelectedProjectsCountProperty); }
            set { SetValue(SelectedProjectsCountProperty, value); }
        }
        
        #region Window Callbacks and Properties

        public static Action<ManagedProjectTO> LoadingCallback { get; set; }

        public static Action CloseCallback { get; set; }
        public static Func<bool> SaveCallback { get; set; }
        #endregion

        #region events
        /// <summary>
        /// A false result from SaveCallback aborts opening. Otherwise the current project is closed
        /// before the selected one is loaded.
        /// </summary>
        private void projectItem_MouseDoubleClick(object sender, RoutedEventArgs e)
        {
            if (SelectedProject == null)
            {
                return;
            }

            if (!SaveCallback.Invoke())
            {
                return;
            }
            CloseCallback.Invoke();
            LoadingCallback.Invoke(SelectedProject);
        }
        #endregion
        
        /// <summary>
        /// Always invokes OnRefresh, then resyncs the configuration once if ForceRefresh is set and
        /// the control is visible. While visible, it selects the row whose name equals the open
        /// project's display name.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            OnRefresh?.Invoke();
            var path = sender as UserControl;
            if (path != null && ForceRefresh && path.Visibility == Visibility.Visible)
            {
                var configuration = ManagedProjectServiceFacade.ProjectManagerService.CurrentConfiguration;
                var localConfiguration = new ManagedProjectLocalService().ProjectManagerService.CurrentConfiguration;
                configuration.ManagedProjects.Update();
                configuration.SharedProjects.Update();
                configuration.SyncAll(localConfiguration.ManagedProjects, localConfiguration.SharedProjects);
                ForceRefresh = false;
            }

            if (!isReady)
            {
                return;
            }

            foreach (ManagedProjectTO managedProject in ManagedProjects)
            {
                if ((Project.Current != null) && (managedProject.Name.Equals(Project.Current.DisplayName)))
                {
                    SelectedProject = managedProject;
                    LocalProjectsList.SelectedItem = SelectedProject;
                    break;
                }
            }
        }

        #region Export/Import Projects

        /// <summary>
        /// This flag and the two below raise PropertyChanged only when the value actually changes.
        /// Delete starts hidden until UpdatePermissions runs.
        /// </summary>
        private bool _exportVisible = true;
        public bool ExportVisible
        {
            get
            {
                return _exportVisible;
            }
            set
            {

                if (_exportVisible == value)
                {
                    return;
                }

                _exportVisible = value;
                OnPropertyChanged("ExportVisible");
            }
        }

        private bool _importVisible = true;
        public bool ImportVisible
        {
            get
            {
                return _importVisible;
            }
            set
            {

                if (_importVisible == value)
                {
                    return;
                }

                _importVisible = value;
                OnPropertyChanged("ImportVisible");
            }
        }

        private bool _deleteVisible = false;
        public bool DeleteVisible
        {
            get
            {
                return _deleteVisible;
            }
            set
            {

                if (_deleteVisible == value)
                {
                    return;
                }

                _deleteVisible = value;
                OnPropertyChanged("DeleteVisible");
            }
        }

        /// <summary>
        /// Each command is shown only when the user has the permission and the matching system
        /// switch is on.
        /// </summary>
        public void UpdatePermissions()
        {
            ExportVisible = SecurityManager.HasPermissions("Export Project") && SystemVariables.ShowExportProject;
            ImportVisible = SecurityManager.HasPermissions("Import Project")&& SystemVariables.ShowImportProject;
            DeleteVisible =  SecurityManager.HasPermissions("Delete Project") && SystemVariables.ShowDeleteProject;
        }

        #endregion

        #region Copy Projects

        private void CanCopyProjects(object sender, CanExecuteRoutedEventArgs e)
        {
            // Copy needs the create switch, the Create Project permission and at least one
            // selected row.
            e.CanExecute = SystemVariables.ShowCreateProject && SecurityManager.HasPermissions("Create Project") && LocalProjectsList.SelectedItems.Count > 0;
        }

        private void OnCopyProjects(object sender, RoutedEventArgs e)
        {
            if (LocalProjectsList.SelectedItems.Count < 1)
                return;
            
            var namesCopy = new List<string>();
            foreach (ManagedProjectTO item in LocalProjectsList.SelectedItems)
            {
                namesCopy.Add(item.Name);
            }
            // Only names are stored, under a custom clipboard format, so pasting resolves them
            // against the current list.
            Clipboard.SetData("IPSxProjectsCopy", namesCopy);
        }

        #endregion

        #region Paste Projects
        /// <summary>
        /// Returns null when the format is absent, when the data is not a List of strings, or when
        /// reading the clipboard throws; the exception is logged.
        /// </summary>
        private static IEnumerable<string> GetNamesFromClipboard()
        {
            try
            {
                return Clipboard.GetData("IPSxProjectsCopy") as List<string>;
            }
            catch (Exception e)
            {
                Log.TraceException(e);
            }

            return null;
        }

        /// <summary>
        /// Paste needs the Create Project permission and clipboard names that all still exist in
        /// ManagedProjects. One missing name disables it, while an empty list enables it.
        /// </summary>
        private void CanPasteProjects(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;
            if (!SecurityManager.HasPermissions("Create Project"))
                return;

            IEnumerable<string> nameProjectsToPast = GetNamesFromClipboard();
            if (nameProjectsToPast == null) return;

            foreach (string name in nameProjectsToPast)
            {
                if (ManagedProjects.FirstOrDefault(x => x.Name == name) == null)
                {
                    e.CanExecute = false;
                    return;
                }
            }
            e.CanExecute = true;
        }

        /// <summary>
        /// Names that no longer match a project are dropped silently before cloning.
        /// </summary>
        private void OnPasteProjects(object sender, RoutedEventArgs e)
        {
            var clearProjectsToPast = new List<ManagedProjectTO>();
            IEnumerable<string> nameProjectsToPast = GetNamesFromClipboard();

            if (nameProjectsToPast == null) return;

            foreach (string name in nameProjectsToPast)
            {
                ManagedProjectTO project = ManagedProjects.FirstOrDefault(x => x.Name == name);
                if (project != null)
                {
                    clearProjectsToPast.Add(project);
                }
            }

            CloneProjects(clearProjectsToPast);
        }
        #endregion

        #region Rename Projects

        private void CanRenameProject(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = SelectedProjectsCount == 1;
        }
        
        /// <summary>
        /// Does nothing in IRISmart mode. Otherwise it puts the selected item into rename mode, and
        /// the new name is committed when its text box loses focus.
        /// </summary>
        private void OnRenameProjects(object sender, RoutedEventArgs e)
        {
            if (SystemVariables.IRISmart())
                return;

            var projectExample = LocalProjectsList.SelectedItem as ManagedProjectTO;
            if (projectExample != null)
            {
                projectExample.IsRenaming = true;
            }
        }

        /// <summary>
        /// Commits only when the project is found in ProjectCollection, the text differs from the
        /// current name and the item is still in rename mode. When the project is not found,
        /// IsRenaming is left unchanged.
        /// </summary>
        private void txtNameLostFocus(object sender, RoutedEventArgs e)
        {
            TextBox txtbox = sender as TextBox;
            string lastValue = txtbox.Text;
            var projectExample = txtbox.DataContext as ManagedProjectTO;

            if (projectExample == null)
            {
                return;
            }

            if (ProjectCollection.Instance.Find(projectExample.Name) == null)
            {
                return;
            }

            if ((lastValue != projectExample.Name) && (projectExample.IsRenaming))
            {
                OnRename(projectExample.Id, lastValue);
            }

            projectExample.IsRenaming = false;
        }

        private void OnNameKeyDown(object sender, KeyEventArgs e)
        {
            TextBox textbox = sender as TextBox;
            var projectExample = textbox.DataContext as ManagedProjectTO;

            if (projectExample == null)
            {
                return;
            }

            // Escape clears IsRenaming first, so the focus loss that follows commits nothing.
            if (e.Key == Key.Escape)
            {
                projectExample.IsRenaming = false;
                e.Handled = true;
                return;
            }

            if (e.Key == Key.Return || e.Key == Key.Return)
            {
                // Moving focus triggers txtNameLostFocus, which commits the new name.
                textbox.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        /// <summary>
        /// Runs when the name box appears or disappears, and focuses it and selects all its text.
        /// </summary>
        private void txtNameVisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var txt = sender as TextBox;
            txt.Focus();
            txt.SelectAll();
        }

        #endregion

        /// <summary>
        /// Picks a unique name for each project: the original name first, then name_1, name_2 and
        /// so on, where a clash is any pasted project, any listed project or an existing folder
        /// with that name. Because the source itself is listed, copying "Invoice" yields
        /// "Invoice_1" if that name is free. The source folder is the id-named one if it exists,
        /// otherwise the name-named one.
        /// </summary>
        private void CloneProjects(List<ManagedProjectTO> projects)
        {
            string projectsDataPath = Path.Combine(SystemVariables.GetDataDir(), "Projects");
            foreach (ManagedProjectTO descriptor in projects)
            {
                ManagedProject currentSourceProject = ManagedProjectServiceFacade.ProjectManagerService.CurrentConfiguration.ManagedProjects.FirstOrDefault(m => m.Id == descriptor.Id);
                if (currentSourceProject == null)
                {
                    // A descriptor without a matching managed project stops the paste, leaving
                    // earlier clones in place.
                    throw new Exception(Babl.GetString("NoManagedProjectError"));
                }

                ManagedProjectServiceFacade.TryUnlockManagedProject(currentSourceProject);
                string currentSourceProjectName = currentSourceProject.DisplayName;

                string clearCurrentSourceProjectName = currentSourceProjectName;

                int i = 0;
                var isResultProjectNameEqualsSorce = true;
                while (isResultProjectNameEqualsSorce) // проверка на совпадение имен проектов в том числе и в локальном представлении
                {
                    if (i > 0)
                    {
                        currentSourceProjectName = clearCurrentSourceProjectName + "_" + i;
                    }
                    isResultProjectNameEqualsSorce = projects.Any(p => p.Name == currentSourceProjectName);
                    foreach (var item in LocalProjectsList.ItemsSource)
                    {
                        if (((ManagedProjectTO)item).Name == currentSourceProjectName)
                        {
                            isResultProjectNameEqualsSorce = true;
                        }
                    }
                    i++;
                    if (Directory.Exists(Path.Combine(projectsDataPath, currentSourceProjectName)))
                    {
                        isResultProjectNameEqualsSorce = true;
                    }
                }
            

                var projectDirectory = Path.Combine(projectsDataPath, descriptor.Id.ToString());
                if (!Directory.Exists(projectDirectory))
                {
                    projectDirectory = Path.Combine(projectsDataPath, descriptor.Name);
                }

                CloneDirectory(projectDirectory, Path.Combine(projectsDataPath, currentSourceProjectName));

                string projectPath = Path.Combine(projectsDataPath, currentSourceProjectName);
                Project project = ProjectCollection.Instance.Load(Path.Combine(projectPath, "project.ipsx"), closeIfLoaded: true);
                // If the copy cannot be loaded, its folder is deleted before the error is thrown.
                if (project == null)
                {
                    FileIO.TryDeleteDirectory(projectPath);
                    throw new Exception(string.Format(Babl.GetString("ProjectNotFoundError"), currentSourceProjectName));
                }
                project.DisplayName = currentSourceProjectName;
                project.Properties.Name = currentSourceProjectName;

                project.Save(null, null, quiet: true);

                // Each clone is registered with the service and the view refreshed before the next
                // descriptor is processed.
                ManagedProjectServiceFacade.ExportToService(project, null);
                OnRefresh?.Invoke();
            }
        }

        /// <summary>
        /// Copies recursively, taking each relative name from the text after the source path and
        /// its separator. File.Copy does not overwrite, so an existing destination file throws.
        /// </summary>
        private void CloneDirectory(string sourceDirectoryPath, string destinationDirectoryPath)
        {
            if (!Directory.Exists(destinationDirectoryPath))
            {
                Directory.CreateDirectory(destinationDirectoryPath);
            }

            foreach (string filePath in Directory.EnumerateFiles(sourceDirectoryPath))
            {
                var destinationPath = Path.Combine(destinationDirectoryPath, filePath.Substring(sourceDirectoryPath.Length + 1));
                File.Copy(filePath, destinationPath);
            }

            foreach (string filePath in Directory.EnumerateDirectories(sourceDirectoryPath))
            {
                CloneDirectory(filePath, Path.Combine(destinationDirectoryPath, filePath.Substring(sourceDirectoryPath.Length + 1)));
            }
        }

        #region Switch View
        private void SwitchViewButton_Click(object sender, RoutedEventArgs e)
        {
            // Any value other than "iconview", including an unset one, switches the view to
            // "iconview".
            UserSettings.Current.ProjectsView = UserSettings.Current.ProjectsView == "iconview" ? "detailsview" : "iconview";
            btnOpenProject.Focus();
        }
        #endregion

        #region Shift select projects logic

        /// <summary>
        /// A plain single left click clears the selection. Double-clicks, Shift or Ctrl clicks and
        /// clicks with the right button held leave the selection unchanged.
        /// </summary>
        private void ProjectsBox_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2 ||
                Keyboard.IsKeyDown(Key.LeftShift) ||
                Keyboard.IsKeyDown(Key.RightShift) ||
                Keyboard.IsKeyDown(Key.LeftCtrl) ||
                Keyboard.IsKeyDown(Key.RightCtrl) ||
                e.MouseDevice.RightButton.Equals(MouseButtonState.Pressed))
            {
                return; 
            }

            LocalProjectsList.Focus();
            LocalProjectsList.SelectedItems.Clear();
        }

        private void ProjectsList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // An event that neither adds nor removes items clears the selection entirely.
            if (e.AddedItems.Count == 0 && e.RemovedItems.Count == 0)
            {
                LocalProjectsList.SelectedItems.Clear();
            }

            SelectedProjectsCount = LocalProjectsList.SelectedItems.Count;

            if (LocalProjectsList.SelectedItems.Count != 1)
            {
                SelectedProject = null;
                return;
            }

            // SelectedProject is taken from SelectedItem only when it is currently null.
            if (SelectedProject == null)
            {
                SelectedProject = (ManagedProjectTO)LocalProjectsList.SelectedItem;
            }
        }

        #endregion

        #region Sorting

        private void OnColumnHeaderClick(object sender, RoutedEventArgs e)
        {
            var columnHeader = e.OriginalSource as GridViewColumnHeader;
            // Padding headers, the filler area beyond the last column, are ignored.
            if (columnHeader == null || columnHeader.Role == GridViewColumnHeaderRole.Padding) return;

            if ((lastHeaderClicked != null) && (columnHeader != lastHeaderClicked))
            {
                Sort(lastHeaderClicked, SortDirection.None);
            }

            SortDirection direction = (sortDirection == SortDirection.None
                                    ? SortDirection.Ascending
                                    : (sortDirection == SortDirection.Ascending
                                        ? SortDirection.Descending
                                        : SortDirection.None));

            Sort(columnHeader, direction);
        }

        /// <summary>
        /// The sort property is the path of the column's DisplayMemberBinding; columns without one,
        /// such as template columns, sort by Name. The header gets an up arrow, a down arrow or no
        /// template to match the direction.
        /// </summary>
        private void Sort(GridViewColumnHeader columnHeader, SortDirection direction)
        {
            string sortBy;
            var bindingBase = columnHeader.Column.DisplayMemberBinding;
            if (bindingBase != null)
            {
                sortBy = ((Binding)bindingBase).Path.Path;
            }
            else
            {
                sortBy = "Name";
            }

            SortBy(sortBy, direction);

            if (direction == SortDirection.Ascending)
            {
                columnHeader.Column.HeaderTemplate = Resources["HeaderTemplateArrowUp"] as DataTemplate;
            }
            else if (direction == SortDirection.Descending)
            {
                columnHeader.Column.HeaderTemplate = Resources["HeaderTemplateArrowDown"] as DataTemplate;
            }
            else
            {
                columnHeader.Column.HeaderTemplate = null;
            }

            lastHeaderClicked = columnHeader;
        }

        private void SortBy(string property, SortDirection direction)
        {
            sortDirection = direction;
            
            // The Ascending default only matters if the direction is None, and then no sort
            // description is added at all.
            ListSortDirection sortdirection = ListSortDirection.Ascending;
            if (sortDirection == SortDirection.Ascending)
            {
                sortdirection = ListSortDirection.Ascending;
            }
            else if (sortDirection == SortDirection.Descending)
            {
                sortdirection = ListSortDirection.Descending;
            }

            LocalProjectsList.Items.SortDescriptions.Clear();
            if (sortDirection != SortDirection.None && !string.IsNullOrEmpty(property))
            {
                LocalProjectsList.Items.SortDescriptions.Add(new SortDescription(property, sortdirection));
            }
        }

        #endregion

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Methods
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected void OnAllPropertyChanged()
        {
            // Passing a null property name tells WPF bindings that every property has changed.
            OnPropertyChanged(null);
        }

        private void TextBox_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the event handled stops it from bubbling further up the element tree to
            // ancestor mouse handlers.
            e.Handled = true;
        }

        #endregion

        private void ContextMenu_Opened(object sender, RoutedEventArgs e)
        {
            // Copy is enabled only with the Create Project permission, outside IRISmart mode and
            // with at least one selection. In IRISmart mode every project menu entry and separator
            // is collapsed.
            var canPaste = SecurityManager.HasPermissions("Create Project") && !SystemVariables.IRISmart();
            mnuCopy.IsEnabled = canPaste && SelectedProjectsCount > 0;
            var projMenu = !SystemVariables.IRISmart() ? Visibility.Visible : Visibility.Collapsed;
            mnuSeparator0.Visibility = projMenu;
            mnuCopy.Visibility = projMenu;
            mnuPaste.Visibility = projMenu;
            mnuRename.Visibility = projMenu;
            mnuImport.Visibility = projMenu;
            mnuExport.Visibility = projMenu;
            mnuSeparator1.Visibility = projMenu;
            mnuDelete.Visibility = projMenu;
        }
    }
}
