using RenvaVel;
using System.Windows;
using System.Windows.Controls;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
    /// <summary>
    /// Interaction logic for EmailSettingsControl.xaml
    /// </summary>
    public partial class EmailSettingsControl : UserControl
    {
        /// <summary>
        /// dependency property for addressbook providers list that will be injected by XML data
        /// </summary>
        public static readonly DependencyProperty AddressBookProvidersProperty =
            DependencyProperty.Register("AddressBookProviders", typeof(EmailAddressBookProviderCollection), typeof(EmailAddressBookProvidersControl));

        /// <summary>
        /// Dependency property for service providers list that will be injected by XML data
        /// </summary>
        public static readonly DependencyProperty ServiceProvidersProperty =
            DependencyProperty.Register("ServiceProviders", typeof(EmailServiceProviderCollection), typeof(EmailServiceProvidersControl));

        /// <summary>
        /// Gets/Sets the AddressBookProviders property
        /// </summary>
        public EmailAddressBookProviderCollection AddressBookProviders
        {
            get { return (EmailAddressBookProviderCollection)GetValue(AddressBookProvidersProperty); }
            set { SetValue(AddressBookProvidersProperty, value); }
        }

        /// <summary>
        /// Gets/Sets the service provider list property
        /// </summary>
        public EmailServiceProviderCollection ServiceProviders
        {
            get { return (EmailServiceProviderCollection)GetValue(ServiceProvidersProperty); }
            set { SetValue(ServiceProvidersProperty, value); }
        }

        /// <summary>
        /// Creates an instance of EmailSettingsControl injecting addressbook provider list and/or service provider list
        /// </summary>
        /// <param name="addressBookProviders">Optional list of addressbook providers available for settings selection</param>
        /// <param name="serviceProviders">Optional list of service providers available for settings selection</param>
        public EmailSettingsControl(EmailAddressBookProviderCollection addressBookProviders, EmailServiceProviderCollection serviceProviders)
        {
            // InitializeComponent must run first, because the named child controls used below do
            // not exist before it.
            this.InitializeComponent();
            this.EmailAddressBookProviders.Providers = addressBookProviders;
            this.EmailServiceProviders.Providers = serviceProviders;
            // The address book list starts with its first entry selected.
            this.EmailAddressBookProviders.AddressBookProviders.SelectedIndex = 0;

            // The handlers are attached only after that initial selection, so it does not clear
            // the service provider list.
            this.EmailServiceProviders.ServiceProviders.SelectionChanged += this.OnEmailServiceProviderSelection;
            this.EmailAddressBookProviders.AddressBookProviders.SelectionChanged += this.OnEmailAddressBookProviderSelection;
        }

        /// <summary>
        /// Handles the service provide selection to enforce only one provider should be selected 
        /// </summary>
        /// <param name="sender">a parameter</param>
        /// <param name="e">a parameter</param>
        private void OnEmailServiceProviderSelection(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // The two lists act as one choice, so selecting in one clears the other. Clearing sets
            // SelectedItem to null and raises SelectionChanged on the other list. The null check
            // stops that second event from clearing this list in turn.
            if (this.EmailServiceProviders.ServiceProviders.SelectedItem != null)
            {
                this.EmailAddressBookProviders.AddressBookProviders.SelectedItem = null;
            }
        }

        /// <summary>
        /// Handles the email address book provide selection to enforce only one provider should be selected 
        /// </summary>
        /// <param name="sender">a parameter</param>
        /// <param name="e">a parameter</param>
        private void OnEmailAddressBookProviderSelection(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // This mirrors the service provider handler: only a real selection clears the other
            // list, never a cleared one.
            if (this.EmailAddressBookProviders.AddressBookProviders.SelectedItem != null)
            {
                this.EmailServiceProviders.ServiceProviders.SelectedItem = null;
            }
        }

        /// <summary>
        /// Static method that created a message box dialog with email settings control within and allows injectinng dependency properties data into control
        /// </summary>
        /// <param name="addressBookProviders">Optional list of addressbook providers</param>
        /// <param name="serviceProviders">Optional List of service providers</param>
        /// <param name="owner">Optional owner of message box dialog</param>
        /// <param name="title">Optional title of message box dialog</param>
        /// <param name="description">Optional description string of message box dialog</param>
        /// <returns>result value true if DialogResult to be clicked was OK, false if Cancel button was clicked</returns>
        public static bool? ShowDialog(
            EmailAddressBookProviderCollection addressBookProviders,
            EmailServiceProviderCollection serviceProviders,
            Window owner = null,
            string title = null,
            string description = null)
        {
            EmailSettingsControl control = new EmailSettingsControl(addressBookProviders, serviceProviders);
            // Only a null title falls back to the localized default; an empty string is kept as
            // given.
            if (title == null)
            {
                title = Babl.GetString("MailSettings");
            }
            // The dialog has a fixed size and cannot be resized. Without an owner, the
            // application's main window owns it.
            ContentDialog dialog = new ContentDialog(control, title, ScrollBarVisibility.Auto, ScrollBarVisibility.Auto, false)
            {
                Owner = owner != null ? owner : Application.Current.MainWindow,
                Width = 480,
                Height = 584,
                ResizeMode = ResizeMode.NoResize
            };
            return dialog.ShowDialog();
        }
    }
}
