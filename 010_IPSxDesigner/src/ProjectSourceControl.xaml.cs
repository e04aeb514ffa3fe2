/*
 * Lists a project's input types, shows a settings panel for the selected one built by its plugin,
 * and handles the add, delete and rename commands. BeginEdit binds the control to Project.Current
 * and points the two static callbacks at this instance, so the instance that most recently began
 * editing is the one they act on. Deleting asks for confirmation, removes the item from
 * Project.InputTypes and moves the selection to a neighbouring item. Each selection change asks
 * the plugin's factory for a settings UserControl, places it in the Settings host and draws a top
 * border on the content area.
 */
using IPSxCore;
using CyvaTixApi;
using InputType = CyvaTixApi.InputType;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using RenvaVel;

namespace IPSxDesigner
{
    public partial class ProjectSourceControl : EditableControl
    {
        public Project Project
        {
            get => (Project)GetValue(ProjectProperty);
            set => SetValue(ProjectProperty, value);
        }

        public UserControl UserInterface
        {
            get => (UserControl)GetValue(UserInterfaceProperty);
            set => SetValue(UserInterfaceProperty, value);
        }


        public static readonly DependencyProperty UserInterfaceProperty =
            DependencyProperty.Register("UserInterface", typeof(UserControl), typeof(ProjectSourceControl));

        public static readonly DependencyProperty ProjectProperty =
            DependencyProperty.Register("Project", typeof(Project), typeof(ProjectSourceControl));

        public static Action AddSourceCallBack = null;
        public static Action DeleteInputTypeCallBack = null;

        public ProjectSourceControl()
        {
            InitializeComponent();
            // Bindings with no explicit source resolve against this control's own dependency
            // properties, such as Project and UserInterface.
            DataContext = this;

            // This binding has no can-execute handler, so WPF treats the add command as always
            // executable while it routes here.
            CommandBindings.Add(new CommandBinding(Commands.AddInputType.Command, btnAdd_Click));
            CommandBindings.Add(new CommandBinding(Commands.DeleteInputType.Command, DeleteInputType_Executed, DeleteInputType_CanExecute));
            CommandBindings.Add(new CommandBinding(Commands.RenameInputType.Command, RenameInputType_Executed, RenameInputType_CanExecute));
        }

        public override void BeginEdit()
        {
            Project project = Project.Current;
            if (project == null)
                return;
            // If Project.Current is null, BeginEdit returns before assigning anything, and the
            // previously bound project and callbacks stay in place.
            Project = project;
            // The callbacks are static, so each call overwrites those set by any other instance.
            AddSourceCallBack = new Action(AddSource);
            DeleteInputTypeCallBack = new Action(DeleteInputType);
        }

        #region Commands

        private void DeleteInputType_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanDelete();
        }

        bool CanDelete()
        {
            // The last remaining input type cannot be deleted through the command: with one item
            // the count test fails and the command is disabled.
            return Project != null && Project.InputTypes != null && Project.InputTypes.Count > 1;
        }

        public void DeleteInputType_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            DeleteInputType();
        }

        private void RenameInputType_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = Project != null && Project.InputTypes != null && Project.InputTypes.Count >= 1 && ListInputTypes.SelectedItem != null;
        }

        public void RenameInputType_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            InputType type = ListInputTypes.SelectedItem as InputType;
            if (type != null)
            {
                // A null result means the dialog was cancelled, and an empty result is ignored as
                // well, so the name changes only when new non-empty text is confirmed.
                string result = RenameSampleControl.ShowDialog(type.DisplayName);
                if (!string.IsNullOrEmpty(result))
                    type.DisplayName = result;
            }
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            AddSource();
        }

        #endregion


        void AddSource()
        {
        }

        void DeleteInputType()
        {
            if (ListInputTypes.SelectedItem == null)
                return;

            // The prompt joins the localized "Delete" text, the selected item's ToString() and a
            // question mark. Any answer other than Yes leaves the list unchanged.
            if (CMessageBox.Show(WPFLocalizeExtension.Engine.Babl.GetString("Delete") + " " + ListInputTypes.SelectedItem.ToString() + "?",
                 WPFLocalizeExtension.Engine.Babl.GetString("ConfirmDeleteTitle"), eMessageBoxButton.YesNo,
                 eMessageBoxImage.Question) != eMessageBoxResult.Yes)
                return;

                // The index is captured before Remove, because removing the selected item changes
                // the list's selection.
                int selectedIndex = ListInputTypes.SelectedIndex;

                InputType InputTypeToDelete = ListInputTypes.SelectedItem as InputType;
                if (InputTypeToDelete == null)
                    return;

                Project.InputTypes.Remove(InputTypeToDelete);

                // Example: deleting index 2 selects index 1. Deleting index 0 gives -1, so index 0
                // stays selected and now holds the item that followed the deleted one.
                int newSelectedIndex = selectedIndex - 1;
                if (Project.InputTypes.Count > 0)
                {
                    if (newSelectedIndex >= 0)
                        ListInputTypes.SelectedIndex = newSelectedIndex;
                    else
                        ListInputTypes.SelectedIndex = selectedIndex;
                }
                else
                {
                    // If the list is now empty, the selection is cleared and the border is hidden
                    // again.
                    ListInputTypes.SelectedIndex = -1;
                    brdContent.BorderThickness = new Thickness(0);
                }
        }

        private void ListInputTypes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            InputType type = ListInputTypes.SelectedItem as InputType;
            if (type == null)
            {
                UserInterface = null;
                return;
            }

            // The factory is looked up by the type's Plugin value. The UI it returns is built from
            // the type's Settings and the fixed "IPSx" argument, and cast to UserControl.
            PluginFactory factory = PluginManager.GetFactory(type.Plugin);
            if (factory != null) // not to crash
                UserInterface = (UserControl)factory.CreateUserInterface(type.Settings, "IPSx");
            else
                UserInterface = null;

            Settings.Content = UserInterface;

            // TryFindResource returns null when the resource is missing or is not a Brush, which
            // leaves the border without a brush. The thickness gives only a 1-pixel top edge.
            Brush Brush = TryFindResource("ForegroundColored") as Brush;
            brdContent.BorderBrush = Brush;
            brdContent.BorderThickness = new Thickness(0, 1, 0, 0);
        }
    }
}
