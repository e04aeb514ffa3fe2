using System;
using System.ComponentModel;
using System.Threading.Tasks;
using IPSxCore;

namespace DraneTia
{
    /// <summary>
    /// A node of a provider's address book tree. Books with no children (leaves) hold contacts,
    /// which a derived book fetches in GetContacts.
    /// </summary>
    public abstract class EmailAddressBook : INotifyPropertyChanged
    {
        private bool isExpanded;
        private bool isSelected;

        public event PropertyChangedEventHandler PropertyChanged;

        protected EmailAddressBook(EmailAddressBookProvider provider, string name)
        {
            Provider = provider;
            Name = name;
            EmailAddressBookCollection = new ObservableCollectionEx<EmailAddressBook>();
        }

        public EmailAddressBookProvider Provider { get; private set; }

        public string Name { get; private set; }

        public bool IsDefault { get; protected set; }

        public ObservableCollectionEx<EmailAddressBook> EmailAddressBookCollection { get; private set; }

        /// <summary>The contacts of the last GetContactsAsync; null before the first.</summary>
        public ObservableCollectionEx<EmailAddress> Contacts { get; private set; }

        public bool IsLeaf
        {
            get { return EmailAddressBookCollection.Count == 0; }
        }

        public bool IsEmpty
        {
            get { return Contacts == null || Contacts.Count == 0; }
        }

        public bool IsExpanded
        {
            get { return isExpanded; }
            set { isExpanded = value; OnPropertyChanged("IsExpanded"); }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; OnPropertyChanged("IsSelected"); }
        }

        protected abstract ObservableCollectionEx<EmailAddress> GetContacts();

        /// <summary>
        /// Loads the contacts in the background. A failure is kept as the provider's error message
        /// and leaves the book without contacts.
        /// </summary>
        public Task GetContactsAsync()
        {
            return Task.Run(() =>
            {
                try
                {
                    Contacts = GetContacts();
                    Provider.ErrorMessage = null;
                }
                catch (Exception e)
                {
                    Contacts = null;
                    Provider.ErrorMessage = e.Message;
                }
                OnPropertyChanged("Contacts");
            });
        }

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
