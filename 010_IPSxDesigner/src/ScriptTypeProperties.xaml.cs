/*
 * Edits one ScriptType: its name, the script file behind it (.dll, .cs or .vb), and the compiled
 * results shown as functions, errors and warnings. Initialize must run before any command is used,
 * because Browse, Edit and refresh all dereference the stored script type. Browse, Edit and
 * Refresh are disabled for default script types and while no type is set. Picking a file stores
 * its path, recompiles, validates the project's scripts and, when a managed project exists, writes
 * a scripts response. The functions list sorts by the clicked column header, and a row button or a
 * double-click opens a FunctionTypeDialog for that function.
 */
using IPSxCore;
using CyvaTixApi;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Data;
using WPFLocalizeExtension.Engine;
using RenvaVel;

namespace IPSxDesigner
{
    public partial class ScriptTypeProperties : EditableControl
    {
        /// <summary>
        /// Stays null until Initialize runs. IsNotDefault checks for this so commands stay disabled
        /// before then.
        /// </summary>
        private ScriptType scriptType;
        /// <summary>
        /// Holds the sort state between header clicks: clicking the same header again toggles the
        /// direction, and clicking another header starts over at ascending.
        /// </summary>
        private GridViewColumnHeader lastHeaderClicked = null;
        private ListSortDirection lastDirection = ListSortDirection.Ascending;

        public ScriptTypeProperties()
        {
            // A placeholder ScriptType is set before InitializeComponent, so bindings have an
            // object to read until Initialize replaces it.
            DataContext = new ScriptType(null);
            InitializeComponent();
            SetCommandBindings();
        }

        public void Initialize(ScriptType scriptType)
        {
            this.scriptType = scriptType;
            DataContext = scriptType;
            // Default script types cannot be renamed.
            txtName.IsEnabled = !scriptType.Default;
            txtName.Object = scriptType;
            refresh();
        }

        private void Browse(object sender, RoutedEventArgs e)
        {
            if (Project.Current == null)
                return;

            string currentFile = scriptType.FullPath;
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = Babl.GetString("SelectScript");
            dlg.RestoreDirectory = true;
            // The dialog opens at the project folder when no file is set, and otherwise at the
            // current file's path.
            dlg.InitialDirectory = String.IsNullOrWhiteSpace(currentFile) ? Project.Current.Path : currentFile;
            dlg.Filter = Babl.GetString("ScriptFiles") + "|*.dll;*.cs;*.vb";
            if (dlg.ShowDialog() != true)
                return;

            // The path is stored and the script is recompiled before the whole project's scripts
            // are validated.
            OnPathChanged(dlg.FileName);

            Project.Current.ValidateScripts();

            // The scripts response is written only when a managed project is open, passing its Id
            // as a string.
            var project = ManagedProjectServiceFacade.ManagedProject;
            if (project != null)
                Project.Current.ScriptsWriteResponse(project.Id.ToString(), true);
        }

        private void Edit(object sender, RoutedEventArgs e)
        {
            string path = scriptType.FullPath;
            if (String.IsNullOrWhiteSpace(path))
                return;
            // The file opens through the shell's "Open" verb in whatever application is associated
            // with it. Any exception from Start is swallowed, so a failed launch shows no message.
            try
            {
                var startInfo = new ProcessStartInfo
                {
                    FileName = path,
                    Verb = "Open",
                    UseShellExecute = true,
                    CreateNoWindow = true,
                    RedirectStandardOutput = false
                };
                var myProcess = new Process
                {
                    StartInfo = startInfo
                };
                myProcess.Start();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Compiles the whole parent collection, then rebinds the three result lists. The parent
        /// must be a ScriptTypeCollection, or the cast yields null and the call throws.
        /// </summary>
        private void refresh()
        {
            (scriptType.Parent as ScriptTypeCollection).CompileScripts();
            ctlFunctions.ItemsSource = scriptType.Functions;
            ctlErrors.ItemsSource = scriptType.Errors;
            ctlWarnings.ItemsSource = scriptType.Warnings;
            if (scriptType.Functions.Count == 0)
            {
                (scriptType.Parent as ScriptTypeCollection).CompileScripts();
            }
            // When there are errors, the Errors tab is brought forward and the error count is
            // shown. Otherwise the count is hidden and the Functions tab is selected.
            if (scriptType.Errors.Count > 0)
            {
                tabErrors.IsSelected = true;
                txtNbErrors.Visibility = Visibility.Visible;
            }
            else
            {
                txtNbErrors.Visibility = Visibility.Collapsed;
                tabFunctions.IsSelected = true;
            }
        }

        private void Refresh(object sender, RoutedEventArgs e)
        {
            refresh();
        }

        private void GridViewColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            var headerClicked = e.OriginalSource as GridViewColumnHeader;

            // The Padding header is the filler to the right of the last column and is ignored.
            if (headerClicked != null && headerClicked.Role != GridViewColumnHeaderRole.Padding)
            {
                ListSortDirection direction;
                // Example: the first click on a header sorts ascending, the next click on the same
                // header sorts descending, and a third returns to ascending.
                if (!Equals(headerClicked, lastHeaderClicked))
                {
                    direction = ListSortDirection.Ascending;
                }
                else
                {
                    if (lastDirection == ListSortDirection.Ascending)
                        direction = ListSortDirection.Descending;
                    else
                        direction = ListSortDirection.Ascending;
                }

                // The header text is used as the property path to sort by. A header that is not a
                // string gives null here.
                var columnBinding = headerClicked.Column.Header as string;
                Sort(columnBinding, direction);

                if (direction == ListSortDirection.Ascending)
                    headerClicked.Column.HeaderTemplate = Resources["HeaderTemplateArrowUp"] as DataTemplate;
                else
                    headerClicked.Column.HeaderTemplate = Resources["HeaderTemplateArrowDown"] as DataTemplate;

                // Remove arrow from previously sorted header
                if (lastHeaderClicked != null && !Equals(lastHeaderClicked, headerClicked))
                {
                    lastHeaderClicked.Column.HeaderTemplate = null;
                }

                // Saved so the next click can tell whether the same header was clicked again.
                lastHeaderClicked = headerClicked;
                lastDirection = direction;
            }
        }

        private void Sort(string sortBy, ListSortDirection direction)
        {
            ICollectionView dataView = CollectionViewSource.GetDefaultView(ctlFunctions.ItemsSource);

            // Clearing first keeps a single active sort key, so sorting one column replaces any
            // earlier column's sort.
            dataView.SortDescriptions.Clear();
            SortDescription sd = new SortDescription(sortBy, direction);
            dataView.SortDescriptions.Add(sd);
            dataView.Refresh();
        }

        private void CallButton_Click(object sender, RoutedEventArgs e)
        {
            // Find row
            ListViewItem item = Helper.GetParent<ListViewItem>(sender);
            // The button sits inside a row template. Walking up to the ListViewItem recovers the
            // FunctionType bound to that row.
            if (item == null)
                return;

            // Call dialog
            FunctionTypeDialog.ShowDialog(item.DataContext as FunctionType, null);
        }

        private void ctlFunctions_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (ctlFunctions.SelectedItem == null)
                return;

            // The search climbs from the clicked element to the nearest Control. Double-clicks on
            // scrollbar buttons, thumbs or column headers are ignored, so scrolling or sorting
            // does not open the dialog.
            DependencyObject dep = (DependencyObject)e.OriginalSource;

            // iteratively traverse the visual tree
            while ((dep != null) &&
                   !(dep is Control))
            {
                dep = System.Windows.Media.VisualTreeHelper.GetParent(dep);
            }
            if ((dep is System.Windows.Controls.Primitives.RepeatButton) ||
                (dep is System.Windows.Controls.Primitives.Thumb) ||
                (dep is GridViewColumnHeader))
                return;

            FunctionTypeDialog.ShowDialog(ctlFunctions.SelectedItem as FunctionType, null);
        }

        #region Commands

        void SetCommandBindings()
        {
            CommandBindings.Add(new CommandBinding(Commands.Browse.Command, Browse, IsNotDefault));
            CommandBindings.Add(new CommandBinding(Commands.EditScript.Command, Edit, IsNotDefault));
            CommandBindings.Add(new CommandBinding(Commands.RefreshScript.Command, Refresh, IsNotDefault));
        }

        void IsNotDefault(object sender, CanExecuteRoutedEventArgs canExecuteRoutedEventArgs)
        {
            // A missing script type counts as not executable.
            canExecuteRoutedEventArgs.CanExecute = scriptType != null ? !scriptType.Default : false;
        }
        #endregion

        void OnPathChanged(string newPath)
        {
            scriptType.SetRelativePath(newPath);
            refresh();
        }

        public override void EndEdit()
        {
            // Delegates to txtName.ForceSave(), whose Object was set to the script type in
            // Initialize.
            txtName.ForceSave();
        }
    }
}
