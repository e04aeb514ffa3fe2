/*
 * Lists the project parameters and handles editing and deleting them. Initialize sets the
 * collection as data context and binds the Edit and Erase commands, so it must be called before
 * either command works. Edit copies every parameter into a separate collection, opens the selected
 * copy in a ProjectParameterProperties dialog and then writes the copy's name and value back to
 * the selected item. Delete asks for confirmation, removes every selected parameter from the
 * current project, reselects a nearby row and updates the collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using RenvaVel;
using CyvaTixApi;
using WPFLocalizeExtension.Engine;

namespace IPSxDesigner
{
    /// <summary>
    /// Interaction logic for ProjectParametersControl.xaml
    /// </summary>
    public partial class ProjectParametersControl : UserControl
    {
        /// <summary>
        /// Esponiamo il listview che contiene la lista dei parametri
        /// </summary>
        public static ListView CurrentListView { get; private set; }

        public ProjectParametersControl()
        {
            InitializeComponent();
            // The static points at the list of the most recently created instance.
            CurrentListView = this.parametersList;
        }

        public void Initialize(ProjectParametersCollection parameters)
        {
            this.DataContext = parameters;

            this.CommandBindings.Add(new CommandBinding(Commands.Edit.Command, OnEdit, CanEdit));
            this.CommandBindings.Add(new CommandBinding(Commands.Erase.Command, Remove_Click, CanRemove));
        }

        #region Commands

        #region Edit

        private void CanEdit(object sender, CanExecuteRoutedEventArgs e)
        {
            // Editing needs exactly one selected row, and multiple selections disable it.
            e.CanExecute = parametersList.SelectedItems.Count == 1;
        }

        private void OnEdit(object sender, ExecutedRoutedEventArgs e)
        {
            this.Edit();
        }

        private void parametersList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            this.Edit();
        }

        private void Edit()
        {
            if (parametersList.SelectedItem != null)
            {
                // Every parameter is copied into this separate collection, so the dialog works on
                // copies rather than on the live list.
                ProjectParametersCollection originalCollection = new ProjectParametersCollection(null);
                ProjectParameter editParam = null;

                foreach (ProjectParameter param in parametersList.ItemsSource)
                {
                    if (param == parametersList.SelectedItem)
                    {
                        // The name is cloned for the edited copy only, and the other copies reuse
                        // the original strings.
                        editParam = new ProjectParameter(param.DisplayName.Clone() as string, param.Value, param.ParameterList, param.IsDefault, originalCollection);
                    }
                    else
                    {
                        new ProjectParameter(param.DisplayName, param.Value, param.ParameterList, param.IsDefault, originalCollection);
                    }
                }
                
                // The editor gets no parent and isNew stays false, so its EndEdit leaves the
                // copy's Parent unchanged.
                ProjectParameterProperties editor = new ProjectParameterProperties(editParam);

                ContentDialog dlg = new ContentDialog(editor,
                    Babl.GetString("Parameter"),
                    System.Windows.Controls.ScrollBarVisibility.Auto, System.Windows.Controls.ScrollBarVisibility.Auto, true, true, true, false, null, true);

                // The dialog is a fixed 450 by 170 with resizing turned off.
                dlg.Width = 450;
                dlg.Height = 170;
                dlg.ResizeMode = System.Windows.ResizeMode.NoResize;
                dlg.ShowDialog();

                (parametersList.SelectedItem as ProjectParameter).DisplayName = editParam.DisplayName;
                (parametersList.SelectedItem as ProjectParameter).Value = editParam.Value;
            }
        }
        #endregion

        #region Delete

        private void CanRemove(object sender, CanExecuteRoutedEventArgs e)
        {
            // Deleting is disabled when nothing is selected or when any selected parameter is a
            // default one.
            e.CanExecute = parametersList.SelectedItems.Count > 0 && !parametersList.SelectedItems.Cast<ProjectParameter>().Any(p => p.IsDefault);
        }

        private void Remove_Click(object sender, RoutedEventArgs e)
        {
            string message = string.Empty;

            if (parametersList.SelectedItems.Count > 1)
            {
                // The localized format string receives the number of selected rows.
                message = string.Format(Babl.GetString("MultipleDelete"), parametersList.SelectedItems.Count);
            }
            else
            {
                // A single deletion names the parameter through its ToString.
                message = Babl.GetString("Delete") + " " + parametersList.SelectedItem.ToString() + "?";
            }

            if (CMessageBox.Show(message, Babl.GetString("ConfirmDeleteTitle"), eMessageBoxButton.YesNo, eMessageBoxImage.Question, eMessageBoxResult.None) != eMessageBoxResult.Yes)
                return;

            int removedIndex = -1;
            // The loop always reads index 0, so it depends on each removal from the project's
            // parameters also dropping that item from SelectedItems.
            while (parametersList.SelectedItems.Count > 0)
            {
                var iBlock = parametersList.SelectedItems[0] as ProjectParameter;
                removedIndex = Project.Current.Parameters.IndexOf(iBlock);
                Project.Current.Parameters.Remove(iBlock);
            }

            // removedIndex holds the position of the last item removed. For example, removing
            // index 4 of 5 leaves 4 items, so index 3 is selected. Removing index 1 of 5 selects
            // index 1, which is the item that moved up.
            if (removedIndex >= 0)
            {
                if (removedIndex >= Project.Current.Parameters.Count)
                    parametersList.SelectedIndex = Project.Current.Parameters.Count - 1;
                else
                    parametersList.SelectedIndex = removedIndex;
            }

            // Update runs once, after the whole selection has been removed.
            Project.Current.Parameters.Update();
        }

        #endregion

        #endregion
    }
}
