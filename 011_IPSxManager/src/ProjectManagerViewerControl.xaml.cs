/*
 * Shows a view that matches the item selected in the project tree. Setting SelectedData fires
 * OnSelectionChanged, which picks one of seven view controls by the selection's runtime type and
 * stores it in the View dependency property. Each view is created on first use and cached in a
 * static field, so every instance shares the same view objects and their state survives later
 * selection changes. DataContext is set to the control itself, so bindings in its markup resolve
 * against its own properties. Refresh can be called from any thread and marshals itself onto the
 * UI thread.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using CyvaTixApi;
using RenvaVel;
using IPSxCore;

namespace IPSxManager
{
    /// <summary>
    /// Logique d'interaction pour ProjectManagerViewerControl.xaml
    /// </summary>
    public partial class ProjectManagerViewerControl : UserControl
    {
        #region  Private members

        public static ProjectManagerViewerControl Current;

        /// <summary>
        /// Null until the matching property below is first read; static, so shared by all
        /// instances.
        /// </summary>
        private static ProjectsOverView _projectsOverView;

        private static GroupsOverView _groupsOverView;

        private static UsersOverView _usersOverView;

        private static DashboardView _dashboardView;

        private static LogsView _logsView;

        private static SharedProjectsOverView _sharedProjectsOverView;

        private static RecipientsOverView _recipientsOverview;

        /// <summary>
        /// Creates the view on first read and returns the cached one afterwards.
        /// </summary>
        private static ProjectsOverView ProjectsOverView { get  { return _projectsOverView ?? (_projectsOverView = new ProjectsOverView()); } }

        private static GroupsOverView GroupsOverView  { get  { return _groupsOverView ?? (_groupsOverView = new GroupsOverView()); } }

        private static UsersOverView UsersOverView  { get  { return _usersOverView ?? (_usersOverView = new UsersOverView()); } }

        private static DashboardView DashboardView  { get  { return _dashboardView ?? (_dashboardView = new DashboardView()); } }

        private static LogsView LogsView { get { return _logsView ?? (_logsView = new LogsView()); } }

        private static SharedProjectsOverView SharedProjectsView { get  { return _sharedProjectsOverView ?? (_sharedProjectsOverView = new SharedProjectsOverView()); } }

        private static RecipientsOverView RecipientsView  { get  { return _recipientsOverview ?? (_recipientsOverview = new RecipientsOverView()); } }

        #endregion

        #region  Dependency Properties Methods

        public static readonly DependencyProperty SelectedDataProperty =
            DependencyProperty.Register("SelectedData", typeof(IHierarchicalData), typeof(ProjectManagerViewerControl),
                new FrameworkPropertyMetadata(null, OnSelectionChanged));
        #endregion

        #region Constructors

        public ProjectManagerViewerControl()
        {
            Current = this;
            DataContext = this;
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets selected data.
        /// </summary>
        public IHierarchicalData SelectedData
        {
            get => (IHierarchicalData)GetValue(SelectedDataProperty);
            set => SetValue(SelectedDataProperty, value);
        }

        private static void OnSelectionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The property is typed IHierarchicalData, so the cast yields either the new value or
            // null.
            SetView(e.NewValue as IHierarchicalData);
        }

        private static void SetView(IHierarchicalData selection)
        {
            if (selection == null)
            {
                // Writes to Current, not to the instance that raised the change, so with two
                // viewer controls the latest one receives the view.
                Current.View = null;
            }
            else
            {
                // Checks run in this order and the first matching type wins; a selection of any
                // other type leaves View unchanged.
                if (selection is ManagedProjectCollection)
                {
                    Current.View = ProjectsOverView;
                }
                else if(selection is UserCollection)
                {
                    Current.View =  UsersOverView;
                }
                else if(selection is GroupCollection)
                {
                    Current.View = GroupsOverView;
                }
                else if (selection is Dashboard)
                {
                    Current.View = DashboardView;
                }
                else  if (selection is Logs)
                {
                    Current.View = LogsView;
                }
                else if (selection is SharedProjectCollection)
                {
                    Current.View = SharedProjectsView;
                }
                else if (selection is RecipientCollection)
                {
                    Current.View = RecipientsView;
                }
            }
        }

        /// <summary>
        ///  Gets the active control
        /// </summary>
        public UserControl View
        {
            get => (UserControl) GetValue(ViewProperty);
            set => SetValue(ViewProperty, value);
        }

        public static readonly DependencyProperty ViewProperty =
            DependencyProperty.Register("View", typeof(UserControl), typeof(ProjectManagerViewerControl),
                new FrameworkPropertyMetadata((UserControl) null));

        #endregion

        public void Refresh(ServiceStatusControl serviceStatusControl, bool updateCounters)
        {
            // CheckAccess is false off the UI thread; BeginInvoke queues the same call there and
            // returns at once, so the caller does not wait for the refresh.
            if(!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke(() => Refresh(serviceStatusControl, updateCounters));
                return;
            }

            // A null status control is allowed and just skipped.
            serviceStatusControl?.Refresh();

            // With no view shown, neither the dashboard refresh nor the command requery below
            // runs.
            if (View == null)
                return;
            (View as DashboardView)?.Refresh(updateCounters);
            // Asks WPF to re-evaluate the CanExecute state of commands; reached for any non-null
            // view, not only the dashboard.
            CommandManager.InvalidateRequerySuggested();
        }
    }
}
