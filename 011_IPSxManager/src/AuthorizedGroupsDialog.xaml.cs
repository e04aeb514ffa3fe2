/*
 * Shows a dialog in which the user picks groups, and writes the picks straight into a list of
 * group ids supplied by the caller. ShowDialog builds the control, wraps it in a ContentDialog
 * owned by the given or main window, and returns that dialog's result, while
 * GroupsList_SelectionChanged keeps AuthorizedGroups in step with the list selection.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using RenvaVel;
using IPSxCore;
using CyvaTixApi;
using WPFLocalizeExtension.Engine;

namespace IPSxManager
{
    public partial class AuthorizedGroupsDialog : UserControl
    {
        public AuthorizedGroupsDialog()
        {
            // Set before InitializeComponent so bindings created from the markup resolve against
            // this control's own properties, such as UnauthorizedGroups.
            DataContext = this;
            InitializeComponent();
        }

        public IEnumerable<Guid> UnauthorizedGroups
        {
            get { return (IEnumerable<Guid>)GetValue(UnauthorizedGroupsProperty); }
            set { SetValue(UnauthorizedGroupsProperty, value); }
        }
        public static readonly DependencyProperty UnauthorizedGroupsProperty = DependencyProperty.Register("UnauthorizedGroups", typeof(IEnumerable<Guid>), typeof(AuthorizedGroupsDialog));

        private List<Guid> AuthorizedGroups { get; set; }

        public static bool? ShowDialog(IEnumerable<Guid> unauthorizedGroups, List<Guid> authorizedGroups, Window owner = null, string description = null)
        {
            var ctrl = new AuthorizedGroupsDialog {UnauthorizedGroups = unauthorizedGroups, AuthorizedGroups = authorizedGroups};
            var dlg = new ContentDialog(ctrl, Babl.GetString("AddAuthGroup"))
            {
                Owner = owner ?? Application.Current.MainWindow,
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
                Description = description ?? Babl.GetString("SelectAuthGroup")
            };

            return dlg.ShowDialog();
        }

        private void GroupsList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The caller's list changes in place as the selection changes, whatever the dialog
            // result; selecting an id already present adds a duplicate, and removal drops only its
            // first occurrence.
            foreach (Group g in e.AddedItems)
            {
                AuthorizedGroups.Add(g.Id);
            }

            foreach (Group g in e.RemovedItems)
            {
                AuthorizedGroups.Remove(g.Id);
            }
        }
    }
}
