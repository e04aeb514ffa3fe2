/*
 * Shows a modal picker of the groups available to a user and assigns the user to the group chosen.
 * The static ShowDialog builds the control, fills AvailableGroups from the manager and hosts it in
 * a ContentDialog kept in a static field. That field lets a double-click accept the dialog, and
 * the selection handler records the group that ShowDialog assigns once the dialog returns true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using CyvaTixApi;  
using RenvaVel;
using WPFLocalizeExtension.Engine;
using Core = IPSxCore;
using Manager = IPSxManager;

namespace IPSxManager
{
    /// <summary>
    /// Interaction logic for GroupMembershipsDialog.xaml
    /// </summary>
    public partial class GroupMembershipsDialog : UserControl
    {
        public static readonly DependencyProperty AvailableGroupsProperty = DependencyProperty.Register("AvailableGroups", typeof(IEnumerable<Guid>), typeof(GroupMembershipsDialog));
        private Group _selectedGroup;
        /// <summary>
        /// Static so the double-click handler can reach the dialog; each call to ShowDialog
        /// replaces it.
        /// </summary>
        private static ContentDialog dlg;

        public GroupMembershipsDialog()
        {
            // The control is its own DataContext, so its XAML can bind to AvailableGroups.
            this.DataContext = this;
            InitializeComponent();
        }

        public IEnumerable<Guid> AvailableGroups
        {
            get { return (IEnumerable<Guid>)GetValue(AvailableGroupsProperty); }
            set { SetValue(AvailableGroupsProperty, value); }
        }

        public static bool? ShowDialog(ProjectManager manager, User user, Window owner = null,
            string description = null)
        {
            GroupMembershipsDialog d = new GroupMembershipsDialog();
            d.AvailableGroups = manager.FindAvailableGroupsFor(user);
            dlg = new ContentDialog(d,
                Babl.GetString("AddGroupMembership"), ScrollBarVisibility.Auto, ScrollBarVisibility.Auto, false, true, true, false, null, true)
            {
                Owner = owner ?? Application.Current.MainWindow, SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
                Description = description ?? Babl.GetString("SelectGroupSimple")
            };

            bool? result = dlg.ShowDialog();

            // The user is assigned only when the dialog is accepted with a group selected, but the
            // result is returned either way, so a caller can get true with no assignment made.
            if (result == true && d._selectedGroup != null)
            {
                user.AssignTo(d._selectedGroup);
            }
            return result;
        }

        private void GroupsList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _selectedGroup = GroupList.SelectedItem as Group;
        }

        private void GroupList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double-click with nothing selected is ignored, so the dialog is never accepted
            // without a selection.
            if (GroupList.SelectedItem == null)
                return;
            dlg.Accept();
        }
    }
}
