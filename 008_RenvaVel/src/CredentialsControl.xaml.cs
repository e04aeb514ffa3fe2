/*
 * A WPF user control that edits a user name and password held in a NetworkCredential used as its
 * DataContext. The constructor, the Credentials setter and every DataContext change lead to
 * Refresh, which copies the credential's fields into the UserName and Password boxes. Once a Login
 * callback is set, OnLogin writes the edited name back into that same credential. It stores the
 * password as the Crypto.Encrypt result, or as null when blank, and passes the credential and the
 * IsRemember flag to the callback.
 */
using System;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using IPSxCore;

namespace RenvaVel
{
    public partial class CredentialsControl : UserControl
    {
        /// <summary>
        /// Callback behind the Login property; OnLogin returns without doing anything while it is
        /// null.
        /// </summary>
        private Action<NetworkCredential, bool> login;

        public CredentialsControl() : this(new NetworkCredential())
        {
        }

        public CredentialsControl(NetworkCredential credentials)
        {
            // DataContext is assigned before the handler is attached, so this first change raises
            // no event for it; the call below replays the change by hand to fill the boxes.
            DataContext = credentials;
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
            OnDataContextChanged(this, new DependencyPropertyChangedEventArgs(DataContextProperty, null, credentials));
        }

        public NetworkCredential Credentials
        {
            get => DataContext as NetworkCredential;
            set
            {
                // Assigning the same object again would not raise DataContextChanged, so the boxes
                // are refreshed directly instead.
                if(DataContext == value)
                {
                    Refresh();
                    return;
                }
                DataContext = value;
            }
        }
        
        public void Refresh()
        {
            UserName.Text = Credentials.UserName;
            Password.Password = Credentials.Password;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A non-credential context, including null, is replaced by an empty NetworkCredential;
            // that assignment raises this handler again, so Refresh runs twice in that case.
            if(!(e.NewValue is NetworkCredential))
                Credentials = new NetworkCredential();
            Refresh();
        }

        /// <summary>
        /// Registered without metadata, so all four flags default to false.
        /// </summary>
        public static readonly DependencyProperty HasDomainProperty = DependencyProperty.Register("HasDomain", typeof(Boolean), typeof(CredentialsControl));
        public static readonly DependencyProperty HasRememberProperty = DependencyProperty.Register("HasRemember", typeof(Boolean), typeof(CredentialsControl));
        public static readonly DependencyProperty IsRememberProperty = DependencyProperty.Register("IsRemember", typeof(Boolean), typeof(CredentialsControl));
        public static readonly DependencyProperty HasLoginProperty = DependencyProperty.Register("HasLogin", typeof(Boolean), typeof(CredentialsControl));
        public bool HasDomain
        {
            get => (Boolean)GetValue(HasDomainProperty);
            set => SetValue(HasDomainProperty, value);
        }

        public bool HasRemember
        {
            get => (Boolean)GetValue(HasRememberProperty);
            set => SetValue(HasRememberProperty, value);
        }

        public bool IsRemember
        {
            get => (Boolean)GetValue(IsRememberProperty);
            set => SetValue(IsRememberProperty, value);
        }

        public bool HasLogin
        {
            get => (Boolean)GetValue(HasLoginProperty);
            set => SetValue(HasLoginProperty, value);
        }

        public Action<NetworkCredential, bool> Login
        {
            get => login;
            set 
            {
                login = value;
                // HasLogin tracks whether a callback exists, so setting Login to null clears it.
                HasLogin = value != null;
            }
        }

        private void OnLogin(object sender, RoutedEventArgs e)
        {
            if(login == null)
                return;
            var credential = Credentials;
            if(credential == null)
                return;
 
            // The edits go into the bound credential instance itself, so the caller gets back the
            // same object it supplied.
            credential.UserName = UserName.Text;

            string password = Password.Password;
            // A null, empty or whitespace-only password becomes null; any other text is stored as
            // the Crypto.Encrypt result.
            if(string.IsNullOrWhiteSpace(password))
                credential.Password = null;
            else 
                credential.Password = Crypto.Encrypt(password);


            login(credential, IsRemember);
        }

    }
}
