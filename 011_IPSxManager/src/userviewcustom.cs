/*
 * Edits a user in a dialog, working on a clone that serves as the DataContext so that changes
 * reach the original user only when editing ends. The constructor prepares the clone, picks the
 * initial icon, language, theme colour and ruler unit, and binds the password and group commands.
 * Control handlers write selections into the clone. EndEdit copies the clone back and saves the
 * configuration. If the edited user is the logged-in user and language, theme or memberships
 * changed, it offers to restart the application. CancelEdit drops a newly added user, and both
 * paths call the save callback.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using RenvaVel;
using CyvaTixApi;
using IPSxCore;
using WPFLocalizeExtension.Engine;

namespace IPSxManager
{
    /// <summary>
    /// Interaction logic for UserViewCustom.xaml
    /// </summary>
    public partial class UserViewCustom : EditableControl
    {
        #region Attributes

        /// <summary>
        /// Invoked by both CancelEdit and EndEdit; ShowDialog passes
        /// ProjectManagerHelper.SaveConfiguration.
        /// </summary>
        Action saveConfig;
        private readonly bool _isNew;
        /// <summary>
        /// Starts true for existing users and false for new ones, and is refreshed after every
        /// password dialog; it is passed negated to ChangePassword.
        /// </summary>
        private bool _isPasswordSet;

        /// <summary>
        /// Static, so it holds the Id of the most recently constructed view across all instances.
        /// </summary>
        public static Guid Guid;
        private readonly User _user;

        #endregion Attributes

        /// <summary>
        /// Clone of _user that all bindings and handlers modify; it is copied back by UpdateFrom in
        /// EndEdit.
        /// </summary>
        private readonly User _userEdit;

        private void SetUnit(Unit unit)
        {
            if (_userEdit == null)
                return;

            _userEdit.RulerUnit = unit;
        }      

        #region Construction

        public UserViewCustom(User user, Action saveConfig, bool isNew)
        {
            InitializeComponent();

            _user = user;
            // Editing a clone lets CancelEdit discard changes simply by not copying them back.
            _userEdit = user.Clone() as User;
            Guid = user.Id;

            _isNew = isNew;
            _isPasswordSet = !isNew;
            if (isNew)
            {
                // A new user starts with an invalidated password, so on a server CanAccept fails
                // until a password is set through ChangePassword.
                _userEdit.InvalidatePassword();
            }

            // Subscribed before DataContext is assigned so the handler runs for this first
            // assignment and selects the initial icon.
            DataContextChanged += OnDataContextChanged;
            DataContext = _userEdit;

            this.saveConfig = saveConfig;

            // The picker is initialised before OnThemeColorChanged is attached, so loading the
            // current colours does not go through that handler.
            colorPicker.Color = _userEdit.ThemeColor;
            colorPicker.CustomColor = _userEdit.CustomColor;
            colorPicker.GetSelected();
            colorPicker.SelectedColorChanged += OnThemeColorChanged;
           
            colorPicker.SetCustomColor();

            cbLanguages.ItemsSource = Languages.Singleton;
            // An unknown culture gives a negative index, which falls back to the first language.
            int idx = Languages.Find(user.GetCulture());
            if(idx < 0)
                idx = 0;
            cbLanguages.SelectedIndex = idx;

            // Fallback chain: the edited user's unit, then the logged-in user's, then the saved
            // settings; e.g. NotSet for the user and Inch for the logged-in user selects Inch.
            Unit unit = Unit.NotSet;

            if (Unit.NotSet != user.RulerUnit)
                unit = user.RulerUnit; //user unit
            else if (Unit.NotSet != ProjectManager.CurrentUser.RulerUnit)
                unit = ProjectManager.CurrentUser.RulerUnit;  //my unit
            else                                      
                unit = UserSettings.Current.RulerUnit;

            // Matched by enum name; Pixel and any other value check the pixel button.
            switch (unit.ToString())
            {
                case "Centimeter":
                    rbUnitsCm.IsChecked = true;
                    break;
                case "Inch":
                    rbUnitsInch.IsChecked = true;
                    break;
                default:
                    rbUnitsPx.IsChecked = true;
                    break;
            }

            // Handlers are attached after the initial check, so the preselection alone does not
            // change _userEdit.RulerUnit.
            rbUnitsCm.Checked += rbUnitsCm_Checked;
            rbUnitsPx.Checked += rbUnitsPx_Checked;
            rbUnitsInch.Checked += rbUnitsInch_Checked;

            // Admins get the group panel, and their name and domain cannot be edited.
            if (user.IsAdmin)
            {
                grdGroup.Visibility = Visibility.Visible;
                DomainBox.IsReadOnly = true;
                NameBox.IsReadOnly = true;
            }

            // The name of an existing user is fixed; only new users can enter one.
            if (!isNew)
            {
                NameBox.IsReadOnly = true;
                NameBox.IsEnabled = false;
            }

            // Runs only for a new user with no memberships while the configuration defines at
            // least one group.
            if (isNew && (user.Memberships.Count < 1 && ProjectManagerHelper.Configuration != null &&
                ProjectManagerHelper.Configuration.Groups != null && ProjectManagerHelper.Configuration.Groups.Count > 0))
            {
                user.Memberships.Clear(); // removing default Membership
            }


            // Binding commands
            CommandBindings.Add(
            new CommandBinding(Commands.ChangePassword.Command,
                               OnChangePassword, CanChangePassword));

            // Binding commands
            CommandBindings.Add(
            new CommandBinding(Commands.AssignGroup.Command,
                               OnAssignGroup, CanAssignGroup));

            CommandBindings.Add(
            new CommandBinding(Commands.UnassignGroup.Command,
                               OnUnassignGroup, CanUnassignGroup));

        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            BitmapImage icon = ProjectManagerHelper.GetUserIcon(cbIcons.ItemsSource, DataContext as User);
            if (null != icon)
                cbIcons.SelectedItem = icon;
            else
                cbIcons.SelectedIndex = 0;
        }

        #endregion Construction

        #region Command Handling

        private void CanChangePassword(object sender, CanExecuteRoutedEventArgs e)
        {
            // Password change is offered only when the domain field is empty.
            e.CanExecute = string.IsNullOrEmpty(DomainBox.Text);
        }

        private void OnChangePassword(object sender, ExecutedRoutedEventArgs e)
        {
            var result = ProjectManagerHelper.ChangePassword(DataContext as User, !_isPasswordSet);
            // The dialog result is a nullable bool; null or false both leave the password counted
            // as not set.
            _isPasswordSet = result != null && (bool)result;
        }

        private void CanAssignGroup(object sender, CanExecuteRoutedEventArgs e)
        {
            // A user may hold at most three memberships.
            e.CanExecute = _userEdit.Memberships.Count < 3;
        }

        private void OnAssignGroup(object sender, ExecutedRoutedEventArgs e)
        {
            // The dialog edits the clone's memberships, which reach _user only in EndEdit.
            GroupMembershipsDialog.ShowDialog(_user.FindAncestorOfType<ProjectManager>(), _userEdit, null, null);
        }

        private void CanUnassignGroup(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = GroupList.SelectedItem != null;
        }

        private void OnUnassignGroup(object sender, ExecutedRoutedEventArgs e)
        {
            _userEdit.UnassignFrom(GroupList.SelectedItem as Group);
        }

        #endregion Command Handling

        #region Command HandlingTMG

        private void cbIcons_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ProjectManagerHelper.SetUserIcon(cbIcons.SelectedItem as BitmapImage, DataContext as User);
        }
        #endregion Command HandlingTMG

        #region ComboLanguages
        private void cbLanguages_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection changes that add no item (a cleared selection) leave the language
            // unchanged.
            if (e.AddedItems.Count <= 0)
                return;

            var selectedItem = e.AddedItems[0] as Language;
            if (selectedItem == null) return;

            var culture = selectedItem.Culture;
            // Stores only the two-letter code, e.g. "de" for a de-DE culture.
            _userEdit.Language = culture.TwoLetterISOLanguageName;
        }

        #endregion ComboLanguages

        #region ComboTheme

        void OnThemeColorChanged(object sender, SelectedColorEventArgs e)
        {
            if (_userEdit == null)
                return;
            _userEdit.ThemeColor = e.SelectedColor;
            // The custom colour is copied along with the selected one so both stay in sync on the
            // clone.
            _userEdit.CustomColor = colorPicker.CustomColor;
        }
        #endregion ComboTheme

        #region RulerUnits
        void rbUnitsCm_Checked(object sender, RoutedEventArgs e)
        {
            SetUnit(Unit.Centimeter);

        }

        void rbUnitsPx_Checked(object sender, RoutedEventArgs e)
        {
            SetUnit(Unit.Pixel);
        }

        void rbUnitsInch_Checked(object sender, RoutedEventArgs e)
        {
            SetUnit(Unit.Inch);
        }

        #endregion RulerUnits

        #region Validation

        /// <summary>
        /// Recurses through the logical tree, so an error on any descendant makes the whole subtree
        /// invalid.
        /// </summary>
        static bool IsValid(DependencyObject obj)
        {
            // The dependency object is valid if it has no errors and all
            // of its children (that are dependency objects) are error-free.
            return (!Validation.GetHasError(obj) &&
            LogicalTreeHelper.GetChildren(obj)
            .OfType<DependencyObject>()
            .All(IsValid));
        }

        #endregion Validation

        /// <summary>
        /// A cancelled new user is removed from its parent's children, and the configuration is
        /// saved even on cancel; the clone's edits are discarded.
        /// </summary>
        public override void CancelEdit()
        {
            if (DataContext is User)
            {
                if (_isNew && _user.Parent != null)
                    _user.Parent.Children.Remove(_user);
                saveConfig();
            }
        }

        public override void EndEdit()
        {
            // Computed before UpdateFrom, because afterwards the original and the clone would hold
            // the same values.
            bool changed = (_userEdit.Language != _user.Language) || (_userEdit.ThemeColor != _user.ThemeColor) || (_userEdit.Memberships != _user.Memberships);
            _user.UpdateFrom(_userEdit);

            saveConfig();

            if (_user == null)
                return;

            // The restart prompt applies only when the logged-in user edits their own account.
            if (_userEdit.Id != CyvaTixApi.ProjectManager.CurrentUser.Id)
                return;

            if (!changed)
                return;

            if (CMessageBox.Show(Application.Current.MainWindow,
                Babl.GetString("UserLanguageColorChange"), 
                Babl.GetString("Info"), eMessageBoxButton.YesNo, eMessageBoxImage.Information, eMessageBoxResult.None) != eMessageBoxResult.Yes)
                return;

            // The first module of the current process is its executable, which is relaunched
            // below.
            string programPath = Process.GetCurrentProcess().Modules[0].FileName;

            // If the executable name ends in vshost.exe, an error message is shown and no restart
            // happens.
            if (String.Compare(programPath.Substring(programPath.Length - 10), "vshost.exe", StringComparison.Ordinal) == 0)
                CMessageBox.Show(Application.Current.MainWindow, "Restart doesn't work if the application is launched from Visual Studio", Babl.GetString("Info"), eMessageBoxButton.OK, eMessageBoxImage.Error, eMessageBoxResult.None);
            else
            {
                // Configuration and settings are saved before the new process starts so that it
                // loads the changed language and colour.
                ProjectManagerHelper.SaveConfiguration();
                UserSettings.Save();
                // The new instance receives "/restart" and this one then shuts down.
                Process.Start(programPath, "/restart");
                Application.Current.Shutdown();
            }
        }

        public override bool CanAccept()
        {
            // Acceptance requires a valid name field and at least one membership; on a server, the
            // password must also be valid.
            if (IsValid(NameBox) && _userEdit?.Memberships != null && _userEdit.Memberships.Count > 0)
            {
                if (!SystemVariables.IsServer || _userEdit.IsPasswordValid)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Wraps the view in a fixed-size 700x400 modal dialog owned by the main window, using the
        /// configuration save as callback.
        /// </summary>
        public static bool ShowDialog(User user, bool isNew = false)
        {
            ContentDialog dlg =
                new ContentDialog(new UserViewCustom(user, ProjectManagerHelper.SaveConfiguration, isNew),
                    Babl.GetString("User"),
                    ScrollBarVisibility.Disabled,
                    ScrollBarVisibility.Disabled,
                    true, true, true, false, null, true)
            {
                Owner = Application.Current.MainWindow,
                Width = 700,
                Height = 400,
                MinHeight = 400,
                MinWidth = 700,
                ResizeMode = ResizeMode.NoResize
            };

            // ShowDialog returns a nullable bool, so a null result counts as not accepted.
            return dlg.ShowDialog() == true;
        }
    }
}
