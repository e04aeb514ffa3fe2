/*
 * Edits one project parameter's name and value in a dialog. The constructor locks the name of
 * default parameters and swaps the text box for a combo box when a list of allowed values exists.
 * BeginEdit snapshots the name and value, and CancelEdit either restores them or removes a new
 * parameter from its parent's children. EndEdit attaches the parameter to the given parent
 * collection and saves the name.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using RenvaVel;
using CyvaTixApi;

namespace IPSxDesigner
{
    /// <summary>
    /// Interaction logic for ProjectParameterProperties.xaml
    /// </summary>
    public partial class ProjectParameterProperties : EditableControl
    {
        private string oldName;
        private string oldValue;

        private bool isNew;
        /// <summary>
        /// With isNew false and no parent, EndEdit does not change the parameter's Parent.
        /// </summary>
        public ProjectParameterProperties(ProjectParameter param, bool isNew = false, ProjectParametersCollection parent = null)
        {
            InitializeComponent();
            DataContext = param;
            txtName.Object = param;

            if (param.IsDefault)
            {
                // Default parameters keep their name, and only their value can be edited.
                txtName.IsEnabled = false;
            }

            if (param.ParameterList != null && param.ParameterList.Count > 0)
            {
                // Hidden rather than Collapsed, so the text box keeps its layout space while the
                // combo box takes its place.
                this.txtParam.Visibility = System.Windows.Visibility.Hidden;
                this.cmbParam.Visibility = System.Windows.Visibility.Visible;
                this.cmbParam.ItemsSource = param.ParameterList;
            }

            this.isNew = isNew;
            this.parent = parent;
        }

        private ProjectParametersCollection parent;

        public override void BeginEdit()
        {
            this.oldName = (this.DataContext as ProjectParameter).DisplayName;
            this.oldValue = (this.DataContext as ProjectParameter).Value;
        }

        public override void CancelEdit()
        {
            // A new parameter is removed through its current Parent, so Parent must already be set
            // when a new item is cancelled.
            if (this.isNew)
            {
                (this.DataContext as ProjectParameter).Parent.Children.Remove(this.DataContext as ProjectParameter);
            }
            else
            {
                (this.DataContext as ProjectParameter).DisplayName = this.oldName;
                (this.DataContext as ProjectParameter).Value = this.oldValue;
            }
        }

        public override void EndEdit()
        {
            // An existing parameter is reparented only when a parent collection was passed to the
            // constructor.
            if (this.isNew || this.parent != null)
            {
                (this.DataContext as ProjectParameter).Parent = this.parent;
            }

            txtName.ForceSave();
        }
    }
}
