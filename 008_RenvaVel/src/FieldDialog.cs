using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using IPSxCore;
using Localization = WPFLocalizeExtension.Engine;

/// <summary>
/// FieldDialog.cs represents the creating or editing dialog form of a Timeline Field
/// </summary>
namespace RenvaVel
{
    public static class FieldDialog
    {
        /// <summary>
        /// Launch the FieldDalog to edit or create a new TimelineField
        /// </summary>
        /// <param name="fieldDescriptor">The FieldDescriptor to create or edit</param>
        /// <param name="isCreating">Is creating a new field or editing an existing field</param>
        /// <param name="owner">The parent window</param>
        /// <returns>Whether the user has changed the FieldDescriptor, or NULL if the user cancelled</returns>
        public static bool? Edit(FieldDescriptor fieldDescriptor, bool isCreating = false, Window owner = null)
        {
            // The localized title depends on isCreating: "NewField" when creating and "Properties"
            // when editing.
            String title = isCreating ? Localization.Babl.GetString("NewField") : Localization.Babl.GetString("Properties");

            // The dialog hosts a FieldDescriptorControl that edits the passed descriptor directly.
            ContentDialog dialog = new ContentDialog(
                new FieldDescriptorControl(fieldDescriptor),
                title,
                ScrollBarVisibility.Auto,
                ScrollBarVisibility.Auto,
                false,
                true,
                true,
                false,
                null,
                true)
            {
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                SizeToContent = SizeToContent.WidthAndHeight,
                UserIcon = Application.Current.FindResource("FieldsImage") as ImageSource,
            };
            // ShowDialog blocks until the dialog closes and its nullable result is returned
            // unchanged. FindResource throws if "FieldsImage" is missing, and "as" gives a null
            // icon if the resource is not an ImageSource.
            return dialog.ShowDialog();
        }
    }
}
