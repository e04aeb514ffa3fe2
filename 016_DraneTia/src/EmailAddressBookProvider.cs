using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using IPSxCore;

namespace DraneTia
{
    /// <summary>
    /// A source of address books (the local MAPI book, or one from a "&lt;Type&gt;EmailAddressBookProvider.dll"
    /// beside the application), as kept in emailaddressbookproviders.xml.
    /// </summary>
    public abstract class EmailAddressBookProvider : INotifyPropertyChanged, ICloneable
    {
        public const string ElementName = "EmailAddressBookProvider";

        private string name;
        private string login;
        private string password;
        private bool rememberPassword;
        private bool isDefault;
        private EmailAddressBook emailAddressBook;

        public event PropertyChangedEventHandler PropertyChanged;

        public Guid Id { get; private set; }

        /// <summary>The provider kind, e.g. "Mapi" for MapiEmailAddressBookProvider.</summary>
        public string Type { get; private set; }

        public string Name { get => name; set => Set(ref name, value, "Name"); }

        public string Login { get => login; set => Set(ref login, value, "Login"); }

        public string Password { get => password; set => Set(ref password, value, "Password"); }

        public bool RememberPassword { get => rememberPassword; set => Set(ref rememberPassword, value, "RememberPassword"); }

        public bool IsDefault { get => isDefault; set => Set(ref isDefault, value, "IsDefault"); }

        /// <summary>Set by every change, cleared once the providers are written.</summary>
        public bool HasChanges { get; set; }

        /// <summary>The last error met while reading the books or contacts; null when none.</summary>
        public string ErrorMessage { get; internal set; }

        public abstract AuthenticationMode AuthenticationMode { get; }

        /// <summary>The root of this provider's books, read once.</summary>
        public EmailAddressBook EmailAddressBook
        {
            get
            {
                if (emailAddressBook == null)
                {
                    try
                    {
                        emailAddressBook = GetEmailAddressBook();
                    }
                    catch (Exception e)
                    {
                        ErrorMessage = e.Message;
                        Log.TraceException(e, "Address book " + Name);
                    }
                }
                return emailAddressBook;
            }
        }

        protected abstract EmailAddressBook GetEmailAddressBook();

        /// <summary>The first book marked default (depth first), else the root.</summary>
        public EmailAddressBook GetDefaultEmailAddressBook()
        {
            return FindDefault(EmailAddressBook) ?? EmailAddressBook;
        }

        private static EmailAddressBook FindDefault(EmailAddressBook book)
        {
            if (book == null)
                return null;
            if (book.IsDefault)
                return book;
            return book.EmailAddressBookCollection.Select(FindDefault).FirstOrDefault(b => b != null);
        }

        public static EmailAddressBookProvider NewInstance(Guid id, string type, string name)
        {
            return NewInstance(id, type, name, null, null, false);
        }

        /// <summary>
        /// Creates the provider of the given type: DraneTia.&lt;type&gt;EmailAddressBookProvider in this
        /// assembly, else the provider class in &lt;type&gt;EmailAddressBookProvider.dll in the
        /// application directory. Null when neither exists.
        /// </summary>
        public static EmailAddressBookProvider NewInstance(Guid id, string type, string name, string login, string password, bool isDefault)
        {
            var className = type + "EmailAddressBookProvider";
            var providerType = typeof(EmailAddressBookProvider).Assembly.GetType("DraneTia." + className, false, true);
            if (providerType == null)
            {
                var path = Path.Combine(SystemVariables.GetApplicationDir(), className + ".dll");
                if (!File.Exists(path))
                    return null;
                providerType = Assembly.LoadFrom(path).GetTypes().FirstOrDefault(t => !t.IsAbstract && typeof(EmailAddressBookProvider).IsAssignableFrom(t));
                if (providerType == null)
                    return null;
            }
            var provider = (EmailAddressBookProvider)Activator.CreateInstance(providerType);
            provider.Id = id;
            provider.Type = type;
            provider.name = name;
            provider.login = login;
            provider.password = password;
            provider.rememberPassword = !string.IsNullOrEmpty(password);
            provider.isDefault = isDefault;
            return provider;
        }

        /// <summary>Reads one provider element; null when its type can't be had.</summary>
        public static EmailAddressBookProvider Read(XmlReader xml)
        {
            Guid id;
            if (!Guid.TryParse(xml.GetAttribute("id"), out id))
                id = Guid.NewGuid();
            bool isDefault;
            bool.TryParse(xml.GetAttribute("default"), out isDefault);
            return NewInstance(id, xml.GetAttribute("type"), xml.GetAttribute("name"), xml.GetAttribute("login"), xml.GetAttribute("password"), isDefault);
        }

        /// <summary>The password is stored only when RememberPassword is set.</summary>
        public void Write(XmlWriter xml)
        {
            xml.WriteStartElement(ElementName);
            xml.WriteAttributeString("id", Id.ToString());
            xml.WriteAttributeString("type", Type ?? string.Empty);
            xml.WriteAttributeString("name", name ?? string.Empty);
            xml.WriteAttributeString("login", login ?? string.Empty);
            if (rememberPassword && !string.IsNullOrEmpty(password))
                xml.WriteAttributeString("password", password);
            xml.WriteAttributeString("default", isDefault ? "true" : "false");
            xml.WriteEndElement();
        }

        public EmailAddressBookProvider Cloned => (EmailAddressBookProvider)Clone();

        public object Clone()
        {
            var copy = (EmailAddressBookProvider)MemberwiseClone();
            copy.PropertyChanged = null;
            return copy;
        }

        /// <summary>Takes over the user's settings of other (same Id and type).</summary>
        public void Copy(EmailAddressBookProvider other)
        {
            Name = other.name;
            Login = other.login;
            Password = other.password;
            RememberPassword = other.rememberPassword;
            IsDefault = other.isDefault;
        }

        private void Set<T>(ref T field, T value, string property)
        {
            if (Equals(field, value)) return;
            field = value;
            HasChanges = true;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }

        public override string ToString() => Name;
    }
}
