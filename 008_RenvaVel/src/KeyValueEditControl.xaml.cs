/*
 * Edit control for a key/value pair: it accepts only a non-empty key and, under VelvaNia, can
 * prefill an empty value from the key.
 */
using System.Windows;
using System.Windows.Controls;
using IPSxCore;

namespace RenvaVel
{
    public partial class KeyValueEditControl
    {
        public KeyValueEditControl()
        {
            InitializeComponent();
        }

        public override bool CanAccept()
        {
            return !string.IsNullOrEmpty(txtKey.Text);
        }

        private void txtKey_LostFocus(object sender, RoutedEventArgs e)
        {
            if (SystemVariables.VelvaNia() && string.IsNullOrEmpty(txtValue.Text) && !string.IsNullOrEmpty(txtKey.Text))
            {
                txtValue.Text = txtKey.Text + " - ";
                // Puts the caret at the end of the prefilled "key - " text so typing continues the
                // value.
                txtValue.Select(txtValue.Text.Length, 1);
            }
        }
    }
}
