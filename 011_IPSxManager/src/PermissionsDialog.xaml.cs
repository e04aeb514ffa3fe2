/*
 * Edits a single Permission in a modal dialog, in one of two modes. ShowAddDialog binds a blank
 * permission and remembers the target collection. ShowEditDialog binds a clone and remembers the
 * original, leaving Permissions null; the later methods test that to tell the two modes apart.
 * IsValid checks the name against the sibling permissions and reports any failure through the
 * shared static dialog's Description. EndEdit writes the result back, either by copying fields
 * onto the original or by attaching the new permission to the collection.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using RenvaVel;
using CyvaTixApi;
using IPSxCore;

namespace IPSxManager
{
    /// <summary>
    /// Interaction logic for PermissionsDialog.xaml
    /// </summary>
    public partial class PermissionsDialog : EditableControl
    {
        public static readonly DependencyProperty PermissionProperty =
            DependencyProperty.Register("Permission", typeof(Permission), typeof(PermissionsDialog));

        public PermissionsDialog()
        {
            // Set before InitializeComponent so the XAML bindings resolve against this control and
            // its Permission property from the start.
            this.DataContext = this;
            InitializeComponent();
        }

        private Permission Permission
        {
            get { return (Permission)GetValue(PermissionProperty); }
            set { SetValue(PermissionProperty, value); }
        }

        private PermissionCollection Permissions
        { get; set; }

        private Permission OriginalPermission
        { get; set; }

        /// <summary>
        /// Static, so it holds whichever dialog was shown last; IsValid writes its error text into
        /// this one.
        /// </summary>
        private static ContentDialog Dialog = null;

        public static bool? ShowAddDialog(PermissionCollection permissions, Window owner = null, string description = null)
        {
            var dialog = new PermissionsDialog();
            dialog.Permission = new Permission("", "", null);
            dialog.Permissions = permissions;
            Dialog = new ContentDialog(
                dialog,
                WPFLocalizeExtension.Engine.Babl.GetString("AddPermission"),
                ScrollBarVisibility.Auto,
                ScrollBarVisibility.Auto,
                false,
                true,
                true,
                false,
                null,
                true)
            {
                Owner = owner ?? Application.Current.MainWindow,
                Width = 500,
                SizeToContent = SizeToContent.Height,
                ResizeMode = ResizeMode.NoResize,
                Description = description ?? WPFLocalizeExtension.Engine.Babl.GetString("ProvideNameDescPermission")
            };

            // Display the ContentDialog.
            return Dialog.ShowDialog();
        }

        public static bool? ShowEditDialog(Permission permission, Window owner = null, string description = null)
        {
            var dialog = new PermissionsDialog();
            // Because the form edits a clone, changes reach the original only when EndEdit copies
            // them. Permissions stays null here, which marks edit mode.
            dialog.Permission = permission.Clone() as Permission;
            dialog.OriginalPermission = permission;
            Dialog = new ContentDialog(
                dialog,
                WPFLocalizeExtension.Engine.Babl.GetString("EditPermission"),
                ScrollBarVisibility.Auto,
                ScrollBarVisibility.Auto,
                false,
                true,
                true,
                false,
                null,
                true)
            {
                Owner = owner ?? Application.Current.MainWindow,
                Width = 500,
                SizeToContent = SizeToContent.Height,
                ResizeMode = ResizeMode.NoResize,
                Description = description ?? WPFLocalizeExtension.Engine.Babl.GetString("EditPermissionNameDesc")
            };

            // Display the ContentDialog.
            return Dialog.ShowDialog();
        }

        public override bool
        IsValid()
        {
            String errMsg = null;

            if (String.IsNullOrEmpty(Permission.Name))
            {
                errMsg = WPFLocalizeExtension.Engine.Babl.GetString("PermissionNameEmptyError");
            }
            else
            {
                // In edit mode the siblings come from the original's Parent. If that is not a
                // PermissionCollection, the cast gives null and validation fails with the
                // no-parent message.
                PermissionCollection parentCollection =
                    ((Permissions == null) && (OriginalPermission != null)) ?
                        OriginalPermission.Parent as PermissionCollection :
                        this.Permissions;

                if (parentCollection != null)
                {
                    // IPSCOM-5061: Duplicate permissions check
                    foreach (var perm in parentCollection)
                    {
                        // The permission being edited is skipped, so keeping its own name is
                        // allowed. The comparison ignores case, so "Read" collides with "READ".
                        if ((perm != OriginalPermission) &&
                            (String.Equals(this.Permission.Name, perm.Name, StringComparison.InvariantCultureIgnoreCase)))
                        {
                            errMsg = "Permission name must be unique";
                        }
                    }
                }
                else
                {
                    errMsg = "Permission has no parent";
                }
            }
            if (errMsg != null)
            {
                // Showing the message in the description area replaces the instruction text that
                // was set when the dialog opened.
                Dialog.Description = errMsg;
                return false;
            }
            return true;
        }

        public override void
        EndEdit()
        {
            // Null Permissions means edit mode: only Name and Description are copied back onto the
            // original.
            if (Permissions == null)
            {
                OriginalPermission.Name = this.Permission.Name;
                OriginalPermission.Description = this.Permission.Description;
            }
            else
            {
                // Add mode links the new permission to the collection given to ShowAddDialog by
                // setting its Parent.
                Permission.Parent = Permissions;
            }
        }
    }
}
