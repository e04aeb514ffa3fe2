/*
 * Edits an EmailService's settings, keeps its SMTP password in sync by hand, and runs a test send.
 * When the DataContext changes, the control picks up the service and copies its password into the
 * PasswordBox; leaving that box writes the value back. Text changes rerun Validate, which colours
 * each invalid field and sets IsValid, and IsValid decides whether the TestEmail command can run.
 */
using System.Net.Mail;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using IPSxCore;
using RenvaVel;
using CyvaTixApi;
using WPFLocalizeExtension.Engine;

namespace IPSxManager
{
    /// <summary>
    /// Interaction logic for EmailServiceControl.xaml
    /// </summary>
    public partial class EmailServiceControl : UserControl
    {
        public EmailService EmailService
        {
            get;
            set;
        }

        public EmailServiceControl()
        {
            InitializeComponent();
            // CanTestEmail reads IsValid, which stays false until the first ContentChanged call
            // runs Validate.
            CommandBindings.Add(new CommandBinding(RenvaVel.Commands.TestEmail.Command, OnTestEmail, CanTestEmail));
            DataContextChanged += new DependencyPropertyChangedEventHandler(OnDataContextChanged);
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A DataContext that is not an EmailService, including null, is ignored and leaves the
            // previous service in place.
            EmailService service = e.NewValue as EmailService;
            if (service != null)
            {
                // PasswordBox.Password cannot be bound, so the value is copied here and written
                // back in PasswordBox_LostKeyboardFocus.
                PasswordBox.Password = service.SmtpClient.Password;
                EmailService = service;
            }
        }

        void ContentChanged(object sender, TextChangedEventArgs args)
        {
            Validate();
        }

        void OnTestEmail(object o, ExecutedRoutedEventArgs e)
        {
            string subject = SystemVariables.ApplicationName + " - " + Babl.GetString("EmailSendTest");
            MailMessage msg = EmailService.CreateMessage(subject, subject, true, null);
            // The success message appears only after Send returns.
            EmailService.Send(msg);
            CMessageBox.Show(string.Format(Babl.GetString("EmailSentSuccessfully0"), EmailService.To), Babl.GetString("EmailSendTest"), eMessageBoxButton.OK, eMessageBoxImage.Information, eMessageBoxResult.None);
        }

        void CanTestEmail(object o, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsValid;
        }

        public bool IsValid
        {
            get;
            private set;
        }


        private void Validate()
        {
            // Each of the three checks paints its field (a null background restores the default)
            // and is ANDed into IsValid. For example, a bad To with a good Host and Cc leaves only
            // ToCtrl red and IsValid false.
            IsValid = true;
            bool valid = EmailService.IsValidTo;
            ToCtrl.Background = valid ? null : InvalidBrush;
            IsValid &= valid;
            valid = EmailService.IsValidHost;
            HostCtrl.Background = valid ? null : InvalidBrush;
            IsValid &= valid;
            valid = EmailService.IsValidCc;
            CcCtrl.Background = valid ? null : InvalidBrush;
            IsValid &= valid;
        }

        private static SolidColorBrush _invalidBrush;
        /// <summary>
        /// Created on first use and shared by all instances.
        /// </summary>
        private static SolidColorBrush InvalidBrush
        {
            get
            {
                if (_invalidBrush == null) _invalidBrush = new SolidColorBrush(Color.FromRgb(255, 147, 147));
                return _invalidBrush;
            }
        }

        private void PasswordBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (EmailService != null && EmailService.SmtpClient != null) EmailService.SmtpClient.Password = PasswordBox.Password;
        }
    }
}
