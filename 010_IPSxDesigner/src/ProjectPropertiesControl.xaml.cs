/*
 * Edits the current project's settings in a WPF control: name, input types, icon, activity
 * permissions and the batch and document counters. BeginEdit loads Project.Current and records a
 * baseline of activity groups and counter values. EndEdit compares against that baseline to decide
 * whether to save permissions and write counters. Renaming runs through static hooks the host must
 * assign. Icons are collected in the constructor and extended by NewIcon, and the chosen icon's
 * base file name is stored in the project's IconString.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RenvaVel;
using IPSxCore;
using IPSxManager;
using CyvaTixApi;
using InputType = CyvaTixApi.InputType;
using Microsoft.Win32;
using WPFLocalizeExtension.Engine;

namespace IPSxDesigner
{
    /// <summary>
    ///     Interaction logic for ProjectPropertiesControl.xaml
    /// </summary>
    public partial class ProjectPropertiesControl : EditableControl
    {
        #region Statics

        // Using a DependencyProperty as the backing store for DisplayName.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty DisplayNameProperty = DependencyProperty.Register(
            "DisplayName",
            typeof(string),
            typeof(ProjectPropertiesControl),
            new PropertyMetadata(
                "",
                delegate(DependencyObject o, DependencyPropertyChangedEventArgs e)
                {
                    ((ProjectPropertiesControl)o).OnNameChanged((string)e.NewValue);
                }));

        /// <summary>
        /// The project being edited. BeginEdit sets it from Project.Current, and several handlers
        /// dereference it directly, so they expect BeginEdit to have run first.
        /// </summary>
        public static readonly DependencyProperty ProjectProperty = DependencyProperty.Register(
            nameof(Project),
            typeof(Project),
            typeof(ProjectPropertiesControl));

        /// <summary>
        /// Holds the plugin-made settings editor for the selected input type. It is null when
        /// nothing is selected or no factory exists for the plugin.
        /// </summary>
        public static readonly DependencyProperty UserInterfaceProperty = DependencyProperty.Register(
            nameof(UserInterface),
            typeof(UserControl),
            typeof(ProjectPropertiesControl));

        /// <summary>
        /// Static hooks assigned by the host. RefreshPermCallback is invoked null-safely after
        /// permissions are saved. Rename calls StopDataUpdate, OnRename and StartDataUpdate without
        /// null checks, so those three must be set before a rename runs.
        /// </summary>
        public static Action RefreshPermCallback = null;
        public static Action<bool> StopDataUpdate = null;
        public static Action StartDataUpdate = null;
        public static Action<Guid, string> OnRename = null;

        #endregion

        #region Locals

        /// <summary>
        /// True only while the DisplayName setter runs, so OnNameChanged ignores values written
        /// from code.
        /// </summary>
        private bool _isRefreshing;
        /// <summary>
        /// Maps activity display name to authorized group, captured in BeginEdit so EndEdit can
        /// detect permission changes. When two activities share a display name, the later one's
        /// group wins.
        /// </summary>
        private Dictionary<string, Guid> _activities;
        /// <summary>
        /// Counter values read in BeginEdit; EndEdit writes counters only when a spinner differs
        /// from these.
        /// </summary>
        private int _batchCounterValue;
        private int _documentCounterValue;
        /// <summary>
        /// Filled in the constructor and appended to by NewIcon; the Icons property exposes this
        /// same instance.
        /// </summary>
        private readonly System.Collections.ObjectModel.ObservableCollection<ProjectIcon> _icons =
            new System.Collections.ObjectModel.ObservableCollection<ProjectIcon>();

        #endregion

        #region Properties

        public string DisplayName
        {
            get { return (string)GetValue(DisplayNameProperty); }
            // The flag wraps SetValue because the change callback runs synchronously inside
            // SetValue. WPF bindings call SetValue without going through this setter, so only user
            // edits reach OnNameChanged with the flag cleared.
            set
            {
                _isRefreshing = true;
                SetValue(DisplayNameProperty, value);
                _isRefreshing = false;
            }
        }

        public Project Project
        {
            get { return (Project)GetValue(ProjectProperty); }
            set { SetValue(ProjectProperty, value); }
        }

        public UserControl UserInterface
        {
            get { return (UserControl)GetValue(UserInterfaceProperty); }
            set { SetValue(UserInterfaceProperty, value); }
        }

        #endregion

        #region Constructor

        public ProjectPropertiesControl()
        {
            InitializeComponent();
            // Lets bindings in the control's markup resolve against its own properties, such as
            // Icons, Project and UserInterface.
            DataContext = this;

            // Every file in the data directory's Icons\Main folder becomes an icon, whatever its
            // extension. Directory.EnumerateFiles throws if the folder is missing, so it must
            // exist.
            var iconsPath = Path.Combine(SystemVariables.GetDataDir(), @"Icons\Main");
            foreach (var entryPath in Directory.EnumerateFiles(iconsPath, "*.*"))
            {
                _icons.Add(new ProjectIcon(entryPath));
            }

            // The install directory's Icons\Large folder is optional. Its files are appended after
            // the Main icons, so they come later in the list.
            iconsPath = Path.Combine(SystemVariables.InstallDir, @"Icons\Large");
            if (Directory.Exists(iconsPath))
            {
                foreach (var entryPath in Directory.EnumerateFiles(iconsPath, "*.*"))
                {
                    _icons.Add(new ProjectIcon(entryPath));
                }
            }

            // Only deleting and renaming get CanExecute handlers. Adding has just an Executed
            // handler, which WPF treats as always executable.
            KeyDown += ProjectPropertiesControl_KeyDown;
            CommandBindings.Add(new CommandBinding(Commands.AddInputType.Command, btnAdd_Click));
            CommandBindings.Add(new CommandBinding(Commands.DeleteInputType.Command, DeleteInputType_Executed, DeleteInputType_CanExecute));
            CommandBindings.Add(new CommandBinding(Commands.RenameInputType.Command, RenameInputType_Executed, RenameInputType_CanExecute));
        }

        #endregion

        #region OnNameChanged

        /// <summary>
        /// Skips code-driven updates and names equal to the current project name. An invalid name
        /// shows the validation message and returns, so DisplayName keeps the rejected text and no
        /// rename happens.
        /// </summary>
        private void OnNameChanged(string value)
        {
            if (_isRefreshing)
                return;
            if (value == Project.Properties.Name)
                return;
            string msg;
            if (!Project.IsValidName(value, out msg))
            {
                CMessageBox.Show(msg, "", eMessageBoxButton.OK, eMessageBoxImage.Error);
                return;
            }
            Rename();
        }

        #endregion

        #region CommandBindings

        private void DeleteInputType_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // More than one input type is required, so this command can never remove the last one.
            e.CanExecute = Project?.InputTypes != null && Project.InputTypes.Count > 1;
        }

        public void DeleteInputType_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            DeleteInputType();
        }

        private void RenameInputType_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Renaming needs at least one input type and a selected item in the list.
            e.CanExecute = Project?.InputTypes != null && Project.InputTypes.Count > 0 && ListInputTypes.SelectedItem != null;
        }

        public void RenameInputType_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var inputType = ListInputTypes.SelectedItem as InputType;
            if (inputType == null)
                return;
            var sampleName = RenameSampleControl.ShowDialog(inputType.DisplayName);
            // A null or empty name from the dialog leaves the input type's name as it was.
            if (!string.IsNullOrEmpty(sampleName))
                inputType.DisplayName = sampleName;
        }

        #endregion

        #region KeyDown

        /// <summary>
        /// Inside the input-type list, Delete removes the selection only when more than one type
        /// exists, and is marked handled either way. Elsewhere in the control, Delete is marked
        /// handled without doing anything, so it does not bubble to outer handlers. The list branch
        /// is tested first because focus in the list is also focus in the control.
        /// </summary>
        private void ProjectPropertiesControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (ListInputTypes.IsKeyboardFocusWithin && e.Key == Key.Delete)
            {
                if (Project?.InputTypes != null && Project.InputTypes.Count > 1)
                    DeleteInputType();
                e.Handled = true;
            }
            else if(IsKeyboardFocusWithin && e.Key == Key.Delete)
            {
                e.Handled = true;
            }
        }

        #endregion

        #region Events

        private void ListInputTypes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var inputType = ListInputTypes.SelectedItem as InputType;
            if (inputType == null)
            {
                UserInterface = null;
                return;
            }
            // The plugin's editor gets the input type's own Settings object and the "IPSx" context
            // string. The cast to UserControl throws InvalidCastException if the factory returns
            // another type.
            var factory = PluginManager.GetFactory(inputType.Plugin);
            if (factory != null)
            {
                UserInterface = (UserControl)(object)factory.CreateUserInterface(inputType.Settings, "IPSx");
                return;
            }
            UserInterface = null;
        }

        #endregion

        /// <summary>
        /// Returns early without touching the control when there is no current project, leaving the
        /// previous state in place.
        /// </summary>
        public override void BeginEdit()
        {
            var current = Project.Current;
            if (current == null) return;
            // Only for the IPSxForXtract assembly, the connector panel is rebuilt from the first
            // destination of the first output type, passing null settings when either list is
            // missing or empty. The label and panel are shown only when the "ConnectorDrareNo"
            // factory returned a control.
            if (SystemVariables.AssemblyName == "IPSxForXtract")
            {
                ctlXTract.Children.Clear();

                var settings = Project.Current != null && Project.Current.OutputTypes != null
                               && Project.Current.OutputTypes.Count > 0
                               && Project.Current.OutputTypes[0].Destinations != null
                               && Project.Current.OutputTypes[0].Destinations.Count > 0
                    ? Project.Current.OutputTypes[0].Destinations[0].Settings
                    : null;
                Control xtract = null;
                var plugin = PluginManager.GetFactory("ConnectorDrareNo");
                if (plugin != null)
                {
                    xtract = plugin.CreateUserInterface(settings, "BrowseControl");
                }
                if (xtract != null)
                    ctlXTract.Children.Add(xtract);
                Helper.SetVisibility(xtract != null, lblXTract, ctlXTract);
            }
            // Both counters are assigned -1 and then read back. Whatever the getters return
            // becomes the baseline shown in the spinners and compared in EndEdit.
            current.BatchCounterValue = -1;
            current.DocumentCounterValue = -1;
            Project = current;
            _batchCounterValue = current.BatchCounterValue;
            _documentCounterValue = current.DocumentCounterValue;
            BatchCounter.Value = _batchCounterValue;
            DocumentCounter.Value = _documentCounterValue;

            // The snapshot is rebuilt on every BeginEdit. Handlers attached to capture activities
            // here are detached in EndEdit. In IPSxForXtract the activity UI is collapsed, but the
            // data is still loaded and tracked.
            _activities = new Dictionary<string, Guid>();
            var project = ManagedProjectServiceFacade.ManagedProject;
            if (project != null)
            {
                if (SystemVariables.AssemblyName == "IPSxForXtract")
                {
                    lblActivities.Visibility = ActivityList.Visibility = Visibility.Collapsed;
                }

                foreach (var activity in project.Activities)
                {
                    _activities[activity.DisplayName] = activity.AuthorizedGroup;
                    if (activity.IsCapture)
                        activity.PropertyChanged += Activity_PropertyChanged;
                }
                // The list shows the managed project's own activity objects, so group edits change
                // them directly, and EndEdit reads them back through ItemsSource.
                ActivityList.ItemsSource = project.Activities;
            }
            
            // The first icon whose path ends with the file-name part of IconString is selected.
            // When none matches, SelectedItem becomes null.
            var iconFileName = System.IO.Path.GetFileName(current.IconString);
            if(!string.IsNullOrEmpty(iconFileName))
                cbIcons.SelectedItem = _icons.FirstOrDefault(icon => icon.Path.EndsWith(iconFileName));
            // This runs last and goes through the flagged setter, so loading the name never
            // triggers a rename.
            DisplayName = current.Properties.Name;
        }

        /// <summary>
        /// Reacts only to AuthorizedGroup changes. When the "Capture" activity is automatic, it
        /// shows a warning for each input type with interactive InputFileSettings.
        /// GetActivity("Capture") is dereferenced, so the managed project must contain that
        /// activity.
        /// </summary>
        private void Activity_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "AuthorizedGroup")
                return;
            var project = ManagedProjectServiceFacade.ManagedProject;
            if (project != null && project.Activities.GetActivity("Capture").IsAutomatic)
            {
                foreach (var inputType in Project.InputTypes)
                {
                    var iSettings = inputType.Settings as DraneTia.InputFileSettings;
                    if (iSettings != null && iSettings.IsInteractive)
                    {
                        CMessageBox.Show(Babl.GetString("WarningMessageCaptureAsServiceBrowse"), Babl.GetString("Warning"), eMessageBoxButton.OK, eMessageBoxImage.Warning);
                    }
                }
            }
        }

        public override void EndEdit()
        {
            // Throws unless ActivityList holds a non-empty ActivityCollection. The watched-folder
            // flag is then set from whether a capture activity exists and is automatic. This
            // happens before the managed-project check, so it applies even when nothing else is
            // saved.
            var activities = ActivityList.ItemsSource as ActivityCollection;
            if (activities == null || activities.Count < 1)
                throw new Exception("missing activities");
            var capture = activities.FirstOrDefault(activity => activity.IsCapture);
            GlobalContext.IsWatchedFolder = capture != null && capture.IsAutomatic;
            var project = ManagedProjectServiceFacade.ManagedProject;
            if (project == null)
                return;
            // True when any activity present in the BeginEdit snapshot now has a different group.
            // Activities without a snapshot entry are ignored. For example, a snapshot of
            // {Capture: g1} with Capture now at g2 gives true.
            var commitPerm = activities.Any(activity => _activities.ContainsKey(activity.DisplayName) && _activities[activity.DisplayName] != activity.AuthorizedGroup);
            foreach (var activity in project.Activities)
            {
                // Handlers are detached on every EndEdit, so later group changes no longer raise
                // this control's warnings.
                if (activity.IsCapture)
                    activity.PropertyChanged -= Activity_PropertyChanged;
            }
            if (commitPerm)
            {
                // The edited collection replaces the managed project's activities before the
                // configuration is saved and the host refreshes permissions.
                project.Activities = activities;
                ProjectManagerHelper.SaveConfiguration();
                RefreshPermCallback?.Invoke();
            }

            // Spinner values are truncated to int. If either counter changed, both are written
            // together in one WriteCounters call.
            if ((int)BatchCounter.Value != _batchCounterValue || (int)DocumentCounter.Value != _documentCounterValue)
            {
                Project.BatchCounterValue = (int)BatchCounter.Value;
                Project.DocumentCounterValue = (int)DocumentCounter.Value;
                Project.WriteCounters();
            }
        }

        #region Name

        /// <summary>
        /// Returns when the name is unchanged, when there is no managed project, or when the
        /// managed project's Name differs from the edited project's DisplayName. Otherwise updates
        /// are stopped with false, the project is renamed by its managed Id, and updates restart,
        /// in that order.
        /// </summary>
        public void Rename()
        {
            var project = Project;
            if (DisplayName.Equals(project.Properties.Name))
                return;
            if (ManagedProjectServiceFacade.ManagedProject == null || ManagedProjectServiceFacade.ManagedProject.Name != project.DisplayName)
                return;
            StopDataUpdate(false);
            OnRename(ManagedProjectServiceFacade.ManagedProject.Id, DisplayName);
            StartDataUpdate();
        }

        #endregion

        #region Other Events

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            var wizard = new WizardControl();
            // A null result from the 640×480 wizard adds nothing.
            var inputType = wizard.AddInputType(640, 480);
            if (inputType == null)
                return;
            var inputSettings = inputType.Settings as DraneTia.InputFileSettings;
            // For invoice projects, a file-based input type gets a PDF converter resolution of
            // 300.
            if (inputSettings != null && Project.Invoice)
                inputSettings.PDFConverter.Resolution = 300;
            // Parent is set to the project's InputTypes before the new type is selected in the
            // list.
            inputType.Parent = Project.InputTypes;
            ListInputTypes.SelectedValue = inputType;
        }

        private void DeleteInputType()
        {
            // The prompt shows the selected item's string form. Declining, or having no selected
            // InputType, leaves the list unchanged.
            if (CMessageBox.Show(Babl.GetString("Delete") + " " + ListInputTypes.SelectedItem + "?", Babl.GetString("ConfirmDeleteTitle"),
                eMessageBoxButton.YesNo, eMessageBoxImage.Question) != eMessageBoxResult.Yes) return;
            var ix = ListInputTypes.SelectedIndex;
            var selected = ListInputTypes.SelectedItem as InputType;
            if (selected == null)
                return;

            Project.InputTypes.Remove(selected);
            // Selection moves to the previous item, or stays at the same index when the first item
            // was removed. Removing index 2 of 4 selects index 1; removing index 0 of 3 selects
            // index 0, which now holds the old second item. An empty list clears the selection and
            // the content border.
            var countBefore = ix - 1;
            if (Project.InputTypes.Count > 0)
            {
                ListInputTypes.SelectedIndex = countBefore >= 0 ? countBefore : ix;
            }
            else
            {
                ListInputTypes.SelectedIndex = -1;
                brdContent.BorderThickness = new Thickness(0);
            }
        }
        #endregion

        #region Icons

        public System.Collections.ObjectModel.ObservableCollection<ProjectIcon> Icons
        {
            get
            {
                return _icons;
            }
        }

        /// <summary>
        /// Does nothing unless an icon is selected in cbIcons. The chosen file is copied into
        /// IconsDirectory\Main under its base name with a .png extension, whatever its format; for
        /// example, photo.jpg becomes Main\photo.png.
        /// </summary>
        private void NewIcon(object sender, RoutedEventArgs e)
        {
            var profileIcon = cbIcons.SelectedItem as ProjectIcon;
            if (profileIcon == null)
                return;

            var openDialog = new OpenFileDialog
            {
                Title = Babl.GetString("SelectInputFiles"),
                Multiselect = false,
                RestoreDirectory = true,
                DefaultExt = ".png",
                Filter = @"PNG Files (*.png)|*.png|JPEG Files (*.jpeg)|*.jpeg|JPG Files (*.jpg)|*.jpg|GIF Files (*.gif)|*.gif|Icon files (*.ico)|*.ico",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures)
            };
            if (openDialog.ShowDialog(Helper.GetOwner(this)) != true)
                return;
            var path = openDialog.FileName;
            var apiPath = SystemVariables.IconsDirectory + "\\Main\\" + Path.GetFileNameWithoutExtension(path) + ".png";
            profileIcon = new ProjectIcon(path);
            var project = Project;
            // The first ProjectIcon is built from the source file, so its bitmap can be checked
            // before anything is copied.
            if (!string.IsNullOrEmpty(profileIcon.Path) && File.Exists(profileIcon.Path))
            {
                if (!File.Exists(apiPath))
                {
                    // An image wider than 35 units asks for confirmation, and answering anything
                    // but Yes aborts before the copy.
                    if (profileIcon.Icon.Width > 35 && CMessageBox.Show(Babl.GetString("IconSizeWarning"),
                                                                    Babl.GetString("Attention"), eMessageBoxButton.YesNo,
                                                                    eMessageBoxImage.Warning) != eMessageBoxResult.Yes)
                        return;


                    File.Copy(path, apiPath);
                }
                else if (CMessageBox.Show(Babl.GetString("ExistingIconError"),
                                          Babl.GetString("Attention"), eMessageBoxButton.OK,
                                          eMessageBoxImage.Warning) == eMessageBoxResult.OK)
                    return;

                // The icon is reloaded from the copied file. IconString gets its base name, and
                // the icon is appended and selected as the last entry.
                profileIcon = new ProjectIcon(apiPath);
                project.IconString = System.IO.Path.GetFileNameWithoutExtension(profileIcon.Path);
                _icons.Insert(_icons.Count, profileIcon);
                cbIcons.SelectedIndex = _icons.Count - 1;
            }
        }

        private void cbIcons_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Stores the selected icon's base file name only when its path is non-empty and the
            // file exists. A null selection or missing file leaves IconString unchanged.
            var project = Project;
            var icon = cbIcons.SelectedItem as ProjectIcon;
            if (!string.IsNullOrEmpty(icon?.Path) && File.Exists(icon.Path))
                project.IconString = Path.GetFileNameWithoutExtension(icon.Path);
        }



        #endregion
    }
}
