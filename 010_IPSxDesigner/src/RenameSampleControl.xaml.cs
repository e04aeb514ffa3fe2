/*
 * Provides a rename dialog: a text box filled with the current name, hosted in a fixed 300×150
 * non-resizable ContentDialog. The public ShowDialog(string) builds the control, shows it, and
 * returns the edited text only when the dialog result is true. BeginEdit focuses the box with the
 * caret at the end, and EndEdit copies the text into Name.
 */
using System.Windows;
using System.Windows.Controls;
using WPFLocalizeExtension.Engine;
using RenvaVel;

namespace IPSxDesigner
{
    public partial class RenameSampleControl : EditableControl
    {
        public string Name { get; set; }

        public RenameSampleControl(string name)
        {
            InitializeComponent();
            txtName.Text = name;
        }

        public override void BeginEdit()
        {
            txtName.Focus();
            // The caret goes after the last character so that typing appends to the existing name.
            txtName.CaretIndex = txtName.Text.Length;
        }

        public override void EndEdit()
        {
            Name = txtName.Text;
        }

        static bool? ShowDialog(RenameSampleControl control)
        {
            ContentDialog dlg = new ContentDialog(control, Babl.GetString("Rename"),
                ScrollBarVisibility.Auto, ScrollBarVisibility.Auto)
            {
                Width = 300,
                Height = 150,
                ResizeMode = ResizeMode.NoResize
            };
            return dlg.ShowDialog();
        }

        public static string ShowDialog(string name)
        {
            RenameSampleControl control = new RenameSampleControl(name);
            bool? res = ShowDialog(control);
            // A false or null dialog result returns null. Callers treat null as cancellation.
            if (!(res.HasValue && res.Value))
                return null;
            // The returned value is the text EndEdit copied into Name, not a live read of the text
            // box.
            return control.Name;
        }
    }
}
