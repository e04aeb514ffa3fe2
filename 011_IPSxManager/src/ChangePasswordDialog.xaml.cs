/*
 * Lets a user set a new password inside a ContentDialog, optionally checking the current one first
 * and optionally enforcing a strong-password policy. The static ShowDialog builds the control,
 * sets CurrentUser and the two flags, and shows it modally. While the dialog is open, its host
 * calls IsValid to decide whether the input can be accepted, and that call also marks the user's
 * password valid or invalid. Only after a true result does ShowDialog replace user.Password, using
 * a shared-password form for remote users and a hash for local ones. Press-and-hold buttons
 * temporarily swap each masked box for a plain text field that shows its contents.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RenvaVel;
using IPSxCore;
using CyvaTixApi;
using WPFLocalizeExtension.Engine;

namespace IPSxManager
{
    public partial class ChangePasswordDialog : EditableControl
    {
        /// <summary>
        /// Defaults to true and is read in the Loaded handler, so it must be set before loading, as
        /// ShowDialog does in its object initializer. When false, IsValid also skips the
        /// old-password check.
        /// </summary>
        public bool OldPasswordAsked
        {
            get
            {
                return (bool)GetValue(OldPasswordAskedProperty);
            }
            set
            {
                SetValue(OldPasswordAskedProperty, value);
            }
        }
        public static readonly DependencyProperty OldPasswordAskedProperty =
            DependencyProperty.Register("OldPasswordAsked", typeof(bool), typeof(ChangePasswordDialog), new PropertyMetadata(true));
        /// <summary>
        /// Defaults to true. When false, Loaded hides the strong-password checkbox and unchecks it,
        /// which makes IsValid skip the policy check.
        /// </summary>
        public bool ShowStrongPasswordCheck
        {
            get
            {
                return (bool)GetValue(ShowStrongPasswordCheckProperty);
            }
            set
            {
                SetValue(ShowStrongPasswordCheckProperty, value);
            }
        }
        public static readonly DependencyProperty ShowStrongPasswordCheckProperty =
            DependencyProperty.Register("ShowStrongPasswordCheck", typeof(bool), typeof(ChangePasswordDialog), new PropertyMetadata(true));

        public ChangePasswordDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies both flags to the layout once the control is loaded; the checkbox state is set
        /// here in both branches, so this handler decides its starting value.
        /// </summary>
        private void ChangePasswordDialog_Loaded(object sender, RoutedEventArgs e)
        {
            Keyboard.Focus(OldPasswordBox);
            if (!OldPasswordAsked)
            {
                OldPasswordBox.Visibility = Visibility.Collapsed;
                OldPasswordLabel.Visibility = Visibility.Collapsed;
                OldPasswordText.Visibility = Visibility.Collapsed;
                ShowOldPasswordButton.Visibility = Visibility.Collapsed;
            }
            if (!ShowStrongPasswordCheck)
            {
                UseStrongPasswordBox.Visibility = Visibility.Collapsed;
                UseStrongPasswordLabel.Visibility = Visibility.Collapsed;
                UseStrongPasswordBox.IsChecked = false;
            }
            else UseStrongPasswordBox.IsChecked = true;
        }

        /// <summary>
        /// Fixed English text describing strong-password requirements, unlike the dialog caption,
        /// which comes from Babl.
        /// </summary>
        public string StrongPasswordTipDetails
        {
            get
            {
                return "Strong passwords must have at least:\\r\\n" +
                            "- 8 characters long\\r\\n" +
                            "- 1 uppercase letter\\r\\n" +
                            "- 1 lowercase letter\\r\\n" +
                            "- 1 digit\\r\\n" +
                            "- 1 special character (nor a letter neither a digit)";
            }
        }
        
        /// <summary>
        /// Shared by all calls; each ShowDialog call overwrites it with the newest host window.
        /// </summary>
        private static ContentDialog dlg;

        private User CurrentUser { get; set; }

        /// <summary>
        /// Returns the host's result: true when accepted, otherwise false or null. A null owner
        /// falls back to the application's main window, and the caption comes from Babl's ChangePwd
        /// string.
        /// </summary>
        public static bool? ShowDialog
        (
            User user, Window owner = null, string title = null, string description = null,
            bool oldPasswordAsked = true, bool showStrongPasswordCheck = true
        )
        {
            var d = new ChangePasswordDialog
            {
                CurrentUser = user,
                OldPasswordAsked = oldPasswordAsked,
                ShowStrongPasswordCheck = showStrongPasswordCheck
            };

            if (owner == null) owner = Application.Current.MainWindow;

            dlg = new ContentDialog(d, Babl.GetString("ChangePwd"))
            {
                Owner = owner,
                Width = 400,
                SizeToContent = SizeToContent.Height,
                ResizeMode = ResizeMode.NoResize,
                Description = description,
            };

            bool? result = dlg.ShowDialog();
            // The password is written only on acceptance. Remote users get a value from
            // GenerateSharedPassword combined with their AccountSalt, and all other users get
            // HashPwd of the new text.
            if (result.HasValue && result.Value) user.Password = user.IsRemote ? Crypto.GenerateSharedPassword(d.NewPasswordBox.Password, user.AccountSalt) : Crypto.HashPwd(d.NewPasswordBox.Password);

            return result;
        }

        /// <summary>
        /// Checks run in order: old password (when asked), then the confirmation match, then the
        /// policy. The first two return false without touching the user; only the policy outcome
        /// calls ValidatePassword or InvalidatePassword.
        /// </summary>
        public override bool IsValid()
        {
            if (OldPasswordAsked)
            {
                // The stored password is checked with the same remote/local split that ShowDialog
                // uses when storing it.
                if ((CurrentUser.IsRemote) ? !Crypto.CheckSharedPassword(OldPasswordBox.Password, CurrentUser.Password) : !Crypto.CheckUserPwd(OldPasswordBox.Password, CurrentUser.Password))
                {
                    return false;
                }
            }

            if (NewPasswordBox.Password != ConfirmPasswordBox.Password) return false;

            // The condition groups as (!HasValue || Value) ? policy : true, so a checked or
            // indeterminate box enforces CheckPasswordPolicy. An unchecked box sets isValid to
            // true whatever the new password is.
            bool isValid = !UseStrongPasswordBox.IsChecked.HasValue || UseStrongPasswordBox.IsChecked.Value ? Crypto.CheckPasswordPolicy(NewPasswordBox.Password) : true;
            if(isValid)
            {
                CurrentUser.ValidatePassword();
                return isValid;
            }
            else
            {
                CurrentUser.InvalidatePassword();
                return isValid;
            }
        }

        /// <summary>
        /// Cancel is allowed no matter what has been typed.
        /// </summary>
        public override bool CanCancel()
        {
            return true;
        }

        /// <summary>
        /// Holding the button hides the masked box, fills the text field with its current password,
        /// and shows HideOldPasswordButton.
        /// </summary>
        private void ShowOldPasswordButton_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            OldPasswordBox.Visibility = Visibility.Collapsed;
            OldPasswordText.Text = OldPasswordBox.Password;
            OldPasswordText.Visibility = Visibility.Visible;
            HideOldPasswordButton.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Releasing the button restores the masked box and its focus; Hidden rather than Collapsed
        /// keeps the hide button's layout space.
        /// </summary>
        private void ShowOldPasswordButton_OnMouseUp(object sender, MouseButtonEventArgs e)
        {
            OldPasswordText.Visibility = Visibility.Collapsed;
            OldPasswordBox.Visibility = Visibility.Visible;
            OldPasswordBox.Focus();
            HideOldPasswordButton.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Does the same restore as mouse-up, so the text is masked again if the pointer leaves
        /// while the button is still held.
        /// </summary>
        private void ShowOldPasswordButton_OnMouseLeave(object sender, MouseEventArgs e)
        {
            OldPasswordText.Visibility = Visibility.Collapsed;
            OldPasswordBox.Visibility = Visibility.Visible;
            OldPasswordBox.Focus();
            HideOldPasswordButton.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// The new-password and confirm-password fields repeat the old-password show/hide pattern.
        /// </summary>
        private void ShowNewPasswordButton_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            NewPasswordBox.Visibility = Visibility.Collapsed;
            NewPasswordText.Text = NewPasswordBox.Password;
            NewPasswordText.Visibility = Visibility.Visible;
            HideNewPasswordButton.Visibility = Visibility.Visible;
        }

        private void ShowNewPasswordButton_OnMouseUp(object sender, MouseButtonEventArgs e)
        {
            NewPasswordText.Visibility = Visibility.Collapsed;
            NewPasswordBox.Visibility = Visibility.Visible;
            NewPasswordBox.Focus();
            HideNewPasswordButton.Visibility = Visibility.Hidden;
        }

        private void ShowNewPasswordButton_OnMouseLeave(object sender, MouseEventArgs e)
        {
            NewPasswordText.Visibility = Visibility.Collapsed;
            NewPasswordBox.Visibility = Visibility.Visible;
            NewPasswordBox.Focus();
            HideNewPasswordButton.Visibility = Visibility.Hidden;
        }

        private void ShowConfirmPasswordButton_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            ConfirmPasswordBox.Visibility = Visibility.Collapsed;
            ConfirmPasswordText.Text = ConfirmPasswordBox.Password;
            ConfirmPasswordText.Visibility = Visibility.Visible;
            HideConfirmPasswordButton.Visibility = Visibility.Visible;
        }

        private void ShowConfirmPasswordButton_OnMouseUp(object sender, MouseButtonEventArgs e)
        {
            ConfirmPasswordText.Visibility = Visibility.Collapsed;
            ConfirmPasswordBox.Visibility = Visibility.Visible;
            ConfirmPasswordBox.Focus();
            HideConfirmPasswordButton.Visibility = Visibility.Hidden;
        }

        private void ShowConfirmPasswordButton_OnMouseLeave(object sender, MouseEventArgs e)
        {
            ConfirmPasswordText.Visibility = Visibility.Collapsed;
            ConfirmPasswordBox.Visibility = Visibility.Visible;
            ConfirmPasswordBox.Focus();
            HideConfirmPasswordButton.Visibility = Visibility.Hidden;
        }
    }
}
