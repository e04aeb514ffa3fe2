/*
 * A WPF control that lists project templates and starts a new project from the chosen one. It sets
 * itself as DataContext, so the XAML binds straight to ProjectTemplates and SelectedTemplate. A
 * double-click or the CreateProject command builds the template's folder path and calls
 * OnCreateFrom with it when set, otherwise OnCreate. A non-empty result records an achievement.
 * OnRefresh is called on every visibility change without a null check, so the host must set it
 * first. Column header clicks cycle a single sort key through none, ascending and descending, and
 * swap arrow header templates taken from resources.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using IPSxCore;
using System.ComponentModel;
using RenvaVel;
using System.IO;
using CyvaTixApi;
using System.Collections.Generic;

namespace IPSxManager
{
    /// <summary>
    /// Interaction logic for ProjectTemplatesControl.xaml
    /// </summary>
    public partial class ProjectTemplatesControl : UserControl
    {
        private enum SortDirection { None, Ascending, Descending }

        /// <summary>
        /// Direction last applied by SortBy. It is shared by all columns, and the next header click
        /// advances from it.
        /// </summary>
        private SortDirection sortDirection = SortDirection.None;
        /// <summary>
        /// Header last passed to Sort, kept so its arrow and sort can be cleared when a different
        /// column is clicked.
        /// </summary>
        private GridViewColumnHeader lastHeaderClicked;
        /// <summary>
        /// A null or empty return from either create delegate means no project was made, and then
        /// no achievement is recorded.
        /// </summary>
        public delegate string Create();
        public delegate string CreateFrom(string template);

        public delegate void Refresh();

        private CreateFrom onCreateFrom;

        private string sortProperty;

        public Create OnCreate
        {
            get;
            set;
        }

        public Refresh OnRefresh
        {
            get;
            set;
        }

        public CreateFrom OnCreateFrom
        {
            get
            {
                return onCreateFrom;
            }
            set
            {
                onCreateFrom = value;
            }
        }

        public static Action<string> OpeningCallback
        {
            get;
            set;
        }

        public static readonly DependencyProperty ProjectTemplatesProperty =
            DependencyProperty.Register("ProjectTemplates", typeof(IEnumerable<ManagedProjectTO>), typeof(ProjectTemplatesControl));

        public IEnumerable<ManagedProjectTO> ProjectTemplates
        {
            get
            {
                return (IEnumerable<ManagedProjectTO>)GetValue(ProjectTemplatesProperty);
            }
            set
            {
                SetValue(ProjectTemplatesProperty, value);
            }
        }

        /// <summary>
        /// A null value disables the CreateProject command and stops the create path.
        /// </summary>
        public static readonly DependencyProperty SelectedTemplateProperty =
            DependencyProperty.Register("SelectedTemplate", typeof(ManagedProjectTO), typeof(ProjectTemplatesControl));

        private ManagedProjectTO SelectedTemplate
        {
            get
            {
                return (ManagedProjectTO)GetValue(SelectedTemplateProperty);
            }
            set
            {
                SetValue(SelectedTemplateProperty, value);
            }
        }

        public ProjectTemplatesControl()
        {
            // Set before InitializeComponent so the bindings created while loading the XAML
            // resolve against this control.
            DataContext = this;
            InitializeComponent();

            CommandBindings.Add(new CommandBinding(Commands.CreateProject.Command, OnCreateProject, CanCreateProject));
        }

        private void templateItem_MouseDoubleClick(object sender, RoutedEventArgs e)
        {
            // For example, a data dir of "D:\Data" and a template named "Invoice" give
            // "D:\Data\Templates\Invoice". Only OnCreateFrom receives this path.
            string directory = Path.Combine(SystemVariables.GetDataDir(), "Templates",SelectedTemplate.Name);

            // The choice tests the backing field: OnCreateFrom wins whenever it is set, and
            // OnCreate is used only when it is null.
            if (string.IsNullOrEmpty(onCreateFrom != null ? OnCreateFrom(directory) : OnCreate()))
                return;

            UserSettings.Current.Achieve("AchievementFirstProject");
        }

        private void CanCreateProject(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = SelectedTemplate != null;
        }

        private void OnCreateProject(object sender, RoutedEventArgs e)
        {
            if (SelectedTemplate != null)
            {
                // Reuses the double-click path, so the command and the mouse run the same creation
                // and achievement logic.
                templateItem_MouseDoubleClick(sender, e);
            }
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            OnRefresh();
        }

        private void SwitchViewButton_Click(object sender, RoutedEventArgs e)
        {
           // Toggles between the two view names. Any value other than "iconview" switches to
           // "iconview".
           UserSettings.Current.ProjectsView = UserSettings.Current.ProjectsView == "iconview" ? "detailsview" : "iconview";
           CreateButton.Focus();
        }

        private void TemplatesBox_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Double-clicks and Shift or Ctrl clicks are left alone, so opening and
            // multi-selection keep their normal behaviour.
            if (e.ClickCount == 2 || Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift) || Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                return;

            ScrollViewer sc = Utilities.FindVisualChild<ScrollViewer>(TemplatesList);
            if (sc != null)
            {
                Point p = Mouse.GetPosition(sc);
                // Points right of or below the scroll viewport, such as on a scrollbar, keep the
                // current selection.
                if (p.Y > sc.ViewportHeight || p.X > sc.ViewportWidth)
                    return;
            }
            // Cleared in the preview phase, before the list handles the press, so a click on empty
            // space ends with nothing selected.
            TemplatesList.SelectedItem = null;
        }

        private void TemplatesList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A change that adds and removes nothing also clears the list's selection.
            if (e.AddedItems.Count == 0 && e.RemovedItems.Count == 0)
                TemplatesList.SelectedItem = null;

            // With zero or several rows selected there is no single template, so creation is
            // disabled.
            if (TemplatesList.SelectedItems.Count != 1)
                SelectedTemplate = null;
        }

        // Sort methods
        private void OnColumnHeaderClick(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;

            // The padding header fills the space right of the last column and is not a real
            // column.
            if (headerClicked == null || headerClicked.Role == GridViewColumnHeaderRole.Padding)
                return;

            SortDirection direction = SortDirection.None;

            // Clearing the previous column also resets sortDirection to None, so a new column
            // always starts at Ascending. For example, if A is Descending and B is clicked, A is
            // cleared and B sorts ascending.
            if (lastHeaderClicked != null && headerClicked != lastHeaderClicked)
            {
                Sort(lastHeaderClicked, SortDirection.None);
            }

            if (sortDirection == SortDirection.None)
                direction = SortDirection.Ascending;
            else if (sortDirection == SortDirection.Ascending)
                direction = SortDirection.Descending;
            else
                direction = SortDirection.None;

            Sort(headerClicked, direction);
        }
        private void Sort(GridViewColumnHeader columnHeader, SortDirection direction)
        {
            BindingBase binding = columnHeader.Column.DisplayMemberBinding;
            // The sort key is the column's binding path, for example "Name" for {Binding Name},
            // otherwise the header text.
            string property = binding is System.Windows.Data.Binding ? ((System.Windows.Data.Binding)binding).Path.Path : columnHeader.Column.Header as string;

            SortBy(property, direction);

            if (direction == SortDirection.Ascending)
                columnHeader.Column.HeaderTemplate = this.Resources["HeaderTemplateArrowUp"] as DataTemplate;
            else if (direction == SortDirection.Descending)
                columnHeader.Column.HeaderTemplate = this.Resources["HeaderTemplateArrowDown"] as DataTemplate;
            else
                columnHeader.Column.HeaderTemplate = null;

            lastHeaderClicked = columnHeader;
        }
        private void SortBy(string property, SortDirection direction)
        {
            CollectionViewSource.GetDefaultView(TemplatesList.ItemsSource);
            sortProperty = property;
            sortDirection = direction;

            ListSortDirection listSortDirection = ListSortDirection.Ascending;
            if (sortDirection == SortDirection.Ascending)
                listSortDirection = ListSortDirection.Ascending;

            else if (sortDirection == SortDirection.Descending)
                listSortDirection = ListSortDirection.Descending;

            // Cleared first so that only one sort key is ever active.
            TemplatesList.Items.SortDescriptions.Clear();
            // None, or a column with no usable key, leaves the list unsorted. The Ascending
            // default above then goes unused.
            if (sortDirection != SortDirection.None && !string.IsNullOrEmpty(property))
            {
                TemplatesList.Items.SortDescriptions.Add(new SortDescription(property, listSortDirection));
            }
        }
    }
}
