/*
 * Dialog content for choosing a new password for a Recipient, with a second field to confirm it.
 * ShowDialog hosts a new instance in a ContentDialog. When the dialog result is true, it stores a
 * value derived from the typed password and the recipient's AccountSalt. IsValid decides whether
 * the entry is accepted: the two fields must match, and the password must also pass the Crypto
 * policy unless the strong-password box is unchecked. Pressing a show button swaps a password box
 * for a plain-text copy; releasing it or leaving it swaps back.
 */
using System.Windows;
using System.Windows.Controls;

namespace IPSxManager
{
    #region Namespaces .NET
    using System.Windows.Input;
    #endregion

    #region Namespaces Others
    #endregion

    #region Namespaces IPSx
    using RenvaVel;
    using IPSxCore;
    using CyvaTixApi;
    using WPFLocalizeExtension.Engine;
    #endregion

    /// <summary>
    /// Logique d'interaction pour ChangeSecretDialog.xaml
    /// </summary>
    public partial class ChangeSecretDialog : EditableControl
    {
        #region Members
        /// <summary>
        /// Static, holding the dialog created by the latest ShowDialog call. Each call overwrites
        /// it.
        /// </summary>
        private static ContentDialog dlg;

        #endregion

        #region Constructor Destructor

        public ChangeSecretDialog()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Private Methods
        private void ChangeSecretDialog_Loaded(object sender, RoutedEventArgs e)
        {

            // Focus goes to the new password box on load, so the user can type at once.
            Keyboard.Focus(NewSecretBox);
        }



        #endregion

        /// <summary>
        /// If no owner is given, the main window is used. Only a result of true changes the
        /// recipient. Null or false leaves it as it was, and the result is returned unchanged in
        /// every case.
        /// </summary>
        public static bool? ShowDialog(Recipient recipient, Window owner = null, string description = null)
        {
            ChangeSecretDialog dialogChangeSecret = new ChangeSecretDialog();
            if (owner == null)
            {
                owner = Application.Current.MainWindow;
            }
            // The width is fixed at 400, the height follows the content and resizing is disabled.
            dlg = new ContentDialog(dialogChangeSecret, Babl.GetString("ChangePwd"), ScrollBarVisibility.Auto, ScrollBarVisibility.Auto, false, true, true, false, null, true) { Owner = owner, Width = 400, SizeToContent = SizeToContent.Height, ResizeMode = ResizeMode.NoResize, Description = description };
            bool? result = dlg.ShowDialog();
            if (result != null && (bool)result)
            {
                // The stored value is computed from the typed password and the recipient's salt,
                // not the raw text.
                recipient.Password = Crypto.GenerateSharedPassword(dialogChangeSecret.NewSecretBox.Password, recipient.AccountSalt);
           }
            return result;
        }

        

        /// <summary>
        /// The password is copied into the text block on each press, so the revealed text matches
        /// what is currently typed.
        /// </summary>
        private void ShowNewSecretButton_OnMouseDown(object sender,  MouseButtonEventArgs e)
        {
            NewSecretBox.Visibility = Visibility.Collapsed;
            NewSecretText.Text = NewSecretBox.Password;
            NewSecretText.Visibility = Visibility.Visible;
            HideNewSecretButton.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Releasing the button restores the masked box and returns focus to it so typing can
        /// continue.
        /// </summary>
        private void ShowNewSecretButton_OnMouseUp(object sender,  MouseButtonEventArgs e)
        {
            NewSecretText.Visibility = Visibility.Collapsed;
            NewSecretBox.Visibility = Visibility.Visible;
            NewSecretBox.Focus();
            HideNewSecretButton.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Leaving the button does the same as releasing it, so the text is hidden even if the
        /// mouse is released elsewhere.
        /// </summary>
        private void ShowNewSecretButton_OnMouseLeave(object sender,  System.Windows.Input.MouseEventArgs e)
        {
            NewSecretText.Visibility = Visibility.Collapsed;
            NewSecretBox.Visibility = Visibility.Visible;
            NewSecretBox.Focus();
            HideNewSecretButton.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// This follows the same reveal pattern as the new password button, applied to the
        /// confirmation field.
        /// </summary>
        private void ShowConfirmSecretButton_OnMouseDown(object sender,  MouseButtonEventArgs e)
        {
            ConfirmSecretBox.Visibility = Visibility.Collapsed;
            ConfirmSecretText.Text = ConfirmSecretBox.Password;
            ConfirmSecretText.Visibility = Visibility.Visible;
            HideConfirmSecretButton.Visibility = Visibility.Visible;
        }

        private void ShowConfirmSecretButton_OnMouseUp(object sender,  MouseButtonEventArgs e)
        {
            ConfirmSecretText.Visibility = Visibility.Collapsed;
            ConfirmSecretBox.Visibility = Visibility.Visible;
            ConfirmSecretBox.Focus();
            HideConfirmSecretButton.Visibility = Visibility.Hidden;
        }

        private void ShowConfirmSecretButton_OnMouseLeave(object sender,  System.Windows.Input.MouseEventArgs e)
        {
            ConfirmSecretText.Visibility = Visibility.Collapsed;
            ConfirmSecretBox.Visibility = Visibility.Visible;
            ConfirmSecretBox.Focus();
            HideConfirmSecretButton.Visibility = Visibility.Hidden;
        }



        /// <summary>
        /// Mismatched fields fail at once. An indeterminate checkbox (IsChecked null) counts as
        /// checked, so the policy applies. When the box is unchecked, any matching pair passes, for
        /// example abc and abc.
        /// </summary>
        public override bool IsValid()
        {
            bool validPasswords = NewSecretBox.Password == ConfirmSecretBox.Password;
            if (validPasswords)
            {
                if (UseStrongPasswordBox.IsChecked == null || (bool)UseStrongPasswordBox.IsChecked)
                {
                    return Crypto.CheckPasswordPolicy(NewSecretBox.Password);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Cancelling is always permitted, whatever has been typed.
        /// </summary>
        public override bool CanCancel()
        {
            return true;
        }
    }
}
