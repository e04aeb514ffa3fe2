/*
 * Holds the mail connector's configuration: the recipient, copy, subject and body expressions, the
 * encoding, priority and size limit, and the chosen mail service provider. Read loads XML
 * attributes through SetOption and child elements through each expression's own Read. Write stores
 * the same attribute names that SetOption recognises. Editing works on a copy: Clone (or Cloned)
 * builds a second instance and keeps it in the clone field, and Update(true) copies it back, so
 * Update must follow a Clone. In IsPegasusMode the provider comes from the protocol string and a
 * per-instance custom SMTP provider; otherwise it comes from shared provider collections, looked
 * up by Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Text;
using System.Xml;
using RenvaVel;
using IPSxCore;
using IPSxCore.Expression;
using IPSxCore.Extensions;
using WPFLocalizeExtension.Engine;
using System.ComponentModel;
using System.Collections.Specialized;

namespace DraneTia
{
    public class ConnectorMailSettings : Settings
    {
        private MailPriority messagePriority;
        private Encoding bodyEncoding;
        private bool isBodyHtml;
        private bool split = true;
        private StringExpression filename;
        private StringExpression subject;
        private StringExpression body;
        private StringExpression to;
        private StringExpression cc;
        /// <summary>
        /// Only "mapi" makes IsMapi true. Any other text counts as SMTP for HasError, including
        /// values SetOption accepts outside IsPegasusMode.
        /// </summary>
        private string protocol = "mapi"; 
        public bool ImageMode;
        /// <summary>
        /// Holds the recipient button's data. Its setter raises the change under the name
        /// "btnRecipient".
        /// </summary>
        private ControlData recipientButton = Commands.EmailTo;
        /// <summary>
        /// The instance built by the most recent Clone call. Update copies from it, so Update(true)
        /// needs a Clone beforehand.
        /// </summary>
        private ConnectorMailSettings clone;
        /// <summary>
        /// Built lazily, once per instance, with a fresh Guid.
        /// </summary>
        private EmailAddressBookProvider mapiAddressBookProvider;

        /// <summary>
        /// In IsPegasusMode the getter overwrites this field from protocol on every read. Otherwise
        /// a null field means the shared default provider.
        /// </summary>
        private IPSxCore.EmailServiceProvider emailServiceProvider;
        /// <summary>
        /// Set by Read from an unrecognised child element in IsPegasusMode, or lazily by the
        /// CustomSmtpProvider getter. Each assignment hooks PropertyChanged so that HasError is
        /// re-raised.
        /// </summary>
        private IPSxCore.EmailServiceProvider customSmtpProvider;

        /// <summary>
        /// The base receives ConnectorMailFactory.Instance, which stays null until a factory has
        /// been constructed.
        /// </summary>
        internal ConnectorMailSettings()
            : base(ConnectorMailFactory.Instance)
        {
            SizeLimit = 2048;
            split = true;

            // These default expressions are written in the syntax that StringExpression evaluates,
            // and Read or Copy may replace them.
            Subject.Expression = "Document.Name";
            Body.Expression = "\"The \" + Document.Name  + \" is attached\"";

            // Outside IsPegasusMode the instance listens to the shared provider collections and
            // re-raises their changes as property changes. An exception while subscribing is
            // caught, and the instance then simply lacks those notifications.
            if (!ConnectorMail.IsPegasusMode)
            {
                try
                {
                    EmailAddressBookProviders.CollectionChanged += EmailAddressBookProviders_CollectionChanged;
                    EmailServiceProviders.CollectionChanged += EmailServiceProviders_CollectionChanged;
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// Returns false only when the recipient expression is set and, for SMTP, the custom
        /// provider has a host, a port in 1..65535 and a username; an empty recipient alone makes
        /// it true.
        /// </summary>
        public override bool HasError
        {
            get
            {
                if (string.IsNullOrEmpty(To.Expression)) return true;
                if (!IsMapi)
                {
                    if (CustomSmtpProvider == null) return true;
                    if (string.IsNullOrEmpty(CustomSmtpProvider.Host)) return true;
                    // For example, a port of 0 or 65536 reports an error, while 25 passes.
                    if (CustomSmtpProvider.Port < 1 || CustomSmtpProvider.Port > 65535) return true;
                    if (string.IsNullOrEmpty(CustomSmtpProvider.Username)) return true;
                }
                return false;
            }
        }

        /// <summary>
        /// The protocol, can be 'mapi' or 'smtp'
        /// <seealso cref="IsMapi"/>
        /// </summary>
        public string Protocol { get { return protocol; }}

        /// <summary>
        /// Indicate if the xml setting is to use mapi
        /// </summary>
        public bool IsMapi { get { return Protocol == "mapi"; } set { protocol = value ? "mapi" : "smtp"; OnPropertyChanged("HasError"); } }

        public bool Split { get { return split; } set { split = value; OnPropertyChanged("Split"); } }

        /// <summary>
        /// Stays null until a "filename" option is read or Copy takes another instance's
        /// expression. Write omits the attribute while it is null.
        /// </summary>
        public StringExpression Filename { get { return filename; } }

        /// <summary>
        /// Like IsBodyHtml, this setter raises a change only when the value actually differs.
        /// </summary>
        public MailPriority MessagePriority
        {
            get { return messagePriority; }
            set
            {
                if (messagePriority == value)
                    return;

                messagePriority = value;
                OnPropertyChanged("MessagePriority");
            }
        }

        public Encoding BodyEncoding
        {
            // Falls back to UTF-8 whenever the field is null, even after null is assigned, so
            // Write always has a WebName to store.
            get { return bodyEncoding ?? (bodyEncoding = Encoding.UTF8); }
            set
            {
                if (bodyEncoding == value)
                    return;

                bodyEncoding = value;
                OnPropertyChanged("BodyEncoding");
            }
        }

        public StringExpression Subject
        {
            // The four expression getters create an empty StringExpression when the field is null,
            // so they never return null. The backing fields themselves can still be null, which
            // Validate checks.
            get { return subject ?? (subject = new StringExpression()); }
            set
            {
                subject = value;
                OnPropertyChanged("Subject");
            } 
        }

        public StringExpression Body
        {
            get { return body ?? (body = new StringExpression()); }
            set
            {
                body = value;
                OnPropertyChanged("Body");
            } 
        }

        public StringExpression To
        {
            get { return to ?? (to = new StringExpression()); }
            set
            {
                to = value;
                OnPropertyChanged("To");
            } 
        }

        public StringExpression Cc
        {
            get { return cc ?? (cc = new StringExpression()); }
            set
            {
                cc = value;
                OnPropertyChanged("Cc");
            } 
        }

        public bool IsBodyHtml
        {
            get { return isBodyHtml; }
            set
            {
                if (isBodyHtml == value)
                    return;

                isBodyHtml = value;
                OnPropertyChanged("IsBodyHtml");
            }
        }

        /// <summary>
        /// A plain auto-property that raises no change notification. It is parsed from "sizeLimit"
        /// in Read, not in SetOption.
        /// </summary>
        public long SizeLimit { get; set; }

        /// <summary>
        /// Subject and Body copy only the expression text into the existing objects, while To and
        /// Cc are replaced by clones; the service provider is not copied here, Clone and Update handle it.
        /// </summary>
        public override void Copy(Settings other)
        {
            // A direct cast, so any other Settings type throws InvalidCastException here.
            ConnectorMailSettings clonedSettings = (ConnectorMailSettings)other;
            base.Copy(clonedSettings);
            To = clonedSettings.To.Clone() as StringExpression;
            Cc = clonedSettings.Cc.Clone() as StringExpression;
            BodyEncoding = clonedSettings.BodyEncoding;
            IsBodyHtml = clonedSettings.IsBodyHtml;

            // Assigned to the field directly, so no HasError notification is raised, unlike the
            // IsMapi setter.
            protocol = clonedSettings.protocol;

            ImageMode = clonedSettings.ImageMode;
            Split = clonedSettings.Split;
            MessagePriority = clonedSettings.MessagePriority;
            SizeLimit = clonedSettings.SizeLimit;
            // A reference assignment: both instances then share the same filename StringExpression
            // object.
            filename = clonedSettings.filename;
            // The getters on both sides create empty expressions first, so a null field on either
            // side does not throw.
            Body.Expression = clonedSettings.Body.Expression;
            Subject.Expression = clonedSettings.Subject.Expression;
        }


        public override object Clone()
        {
            // Replaces any earlier clone, so Update always copies back from the most recent call.
            clone = new ConnectorMailSettings();
            clone.Copy(this);

            if (!ConnectorMail.IsPegasusMode)
            {
                // The provider is cloned separately because Copy leaves it out. In IsPegasusMode
                // the clone instead derives its provider from the copied protocol.
                clone.EmailServiceProvider = EmailServiceProvider.Clone() as EmailServiceProvider;
            }

            return clone;
        }

        public override void Read(XmlReader xml)
        {
            // IsReading brackets the parse and IsModified is reset afterwards, so loading leaves
            // the settings marked unmodified.
            IsReading = true;

            // A plain to/cc attribute is wrapped in quotes to form a string-literal expression;
            // for example, the value abc becomes the expression "abc".
            string to = xml.GetAttribute("to", StringComparison.InvariantCultureIgnoreCase);
            if (!string.IsNullOrEmpty(to))
                this.to = new StringExpression("\"" + to + "\"");

            string cc = xml.GetAttribute("cc", StringComparison.InvariantCultureIgnoreCase);
            if (!string.IsNullOrEmpty(cc))
                this.cc = new StringExpression("\"" + cc + "\"");

            // sizeLimit has no case in SetOption, so only this parse sets it. A value that does
            // not parse as a long keeps the current limit.
            long sizeLimit;
            if (long.TryParse(xml.GetAttribute("sizeLimit", StringComparison.InvariantCultureIgnoreCase), out sizeLimit))
                SizeLimit = sizeLimit;

            //Read attributes
            if (xml.HasAttributes)
            {
                // Every attribute, including to, cc and sizeLimit, passes through SetOption by
                // name. Names without a matching case fall through the switch and are ignored.
                for (int i = 0; i < xml.AttributeCount; ++i)
                {
                    xml.MoveToAttribute(i);
                    SetOption(xml.Name, xml.Value);
                }
                // Moves the reader from the last attribute back to the element, so IsEmptyElement
                // and Depth describe the element itself.
                xml.MoveToContent();
            }

            if (!xml.IsEmptyElement)
            {
                // The loop ends when Read lands on the element's end tag, whose depth equals the
                // start tag's, so the reader is left on that end tag.
                int depth = xml.Depth;

                while (xml.Read() && xml.Depth > depth)
                {
                    if (xml.NodeType == XmlNodeType.Element)
                    {
                        if (xml.Name.Equals("Subject", StringComparison.InvariantCultureIgnoreCase))
                            Subject.Read(xml);
                        else if (xml.Name.Equals("Body", StringComparison.InvariantCultureIgnoreCase))
                            Body.Read(xml);
                        else if (xml.Name.Equals("To", StringComparison.InvariantCultureIgnoreCase))
                            To.Read(xml);
                        else if (xml.Name.Equals("Cc", StringComparison.InvariantCultureIgnoreCase))
                            Cc.Read(xml);

                        else if (ConnectorMail.IsPegasusMode)
                        {
                            customSmtpProvider = new EmailServiceProvider(xml);
                            customSmtpProvider.PropertyChanged += customSmtpProvider_PropertyChanged;
                        }
                    }
                }
            }
            else xml.Read();

            IsModified = false;
            IsReading = false;
            // Raised once after the parse, so listeners can refresh after the bulk load.
            OnPropertyChanged("IsReading");
        }

        public override void Write(XmlWriter xml)
        {
            // These attribute names match SetOption's cases after lowercasing, so Read restores
            // them. XmlWriter requires every attribute to be written before the child elements
            // below.
            xml.WriteAttributeString("split", Split.ToString());
            // SetOption looks this name up against EncodingInfo.Name ignoring case; for UTF-8 both
            // give "utf-8".
            xml.WriteAttributeString("bodyEncoding", BodyEncoding.WebName);
            xml.WriteAttributeString("isBodyHtml", IsBodyHtml.ToString());
            xml.WriteAttributeString("sizeLimit", SizeLimit.ToString());
            // The enum text (Normal, Low or High) is what SetOption's priority switch accepts
            // after lowercasing.
            xml.WriteAttributeString("priority", MessagePriority.ToString());
            if (filename != null)
                xml.WriteAttributeString("filename", filename.Expression);
            // Outside IsPegasusMode the provider is saved by Id and found again in the shared
            // collection on read. In IsPegasusMode its Name goes into the protocol attribute,
            // which SetOption lowercases and stores.
            if (!ConnectorMail.IsPegasusMode)
            {
                xml.WriteAttributeString("emailServiceProviderId", EmailServiceProvider.Id.ToString());
            }
            else
            {
                xml.WriteAttributeString("protocol", EmailServiceProvider.Name);
            }
            xml.WriteAttributeString("imageMode", ImageMode.ToString());
            if (ConnectorMail.IsPegasusMode)
            {
                CustomSmtpProvider.Write(xml);
            }

            // Empty expressions are not written. A later Read therefore keeps whatever the
            // instance already holds for them, such as the constructor defaults for Subject and
            // Body.
            if (!string.IsNullOrEmpty(To.Expression))
                To.Write(xml, "To");
            if (!string.IsNullOrEmpty(Cc.Expression))
                Cc.Write(xml, "Cc");
            if (!string.IsNullOrEmpty(Subject.Expression))
                Subject.Write(xml, "Subject");
            if (!string.IsNullOrEmpty(Body.Expression))
                Body.Write(xml, "Body");
        }

        public override bool SetOption(string name, string value)
        {
            bool isSuccess = true;
            bool isSet = false;
            // Lowercasing makes option names case-insensitive. isSuccess never changes, so the
            // result equals isSet: true only when the option was recognised and its value
            // accepted.
            name = name.ToLower();
            switch (name)
            {
                case "imagemode":
                    {
                        bool imageMode;
                        if (!bool.TryParse(value, out imageMode))
                            break;
                        ImageMode = imageMode;
                    }
                    break;
                case "split":
                    // Writes the field directly, so no Split notification is raised, and isSet is
                    // true whether or not the value parses.
                    bool split;
                    if (bool.TryParse(value, out split))
                        this.split = split;
                    isSet = true;
                    break;
                case "bodyencoding":
                    // Matches EncodingInfo.Name ignoring case, so "UTF-8" finds utf-8. An unknown
                    // name leaves BodyEncoding unchanged and returns false.
                    var encoding = Encoding.GetEncodings().FirstOrDefault(e => e.Name.Equals(value, StringComparison.OrdinalIgnoreCase));
                    if (isSet = encoding != null)
                        BodyEncoding = encoding.GetEncoding();
                    break;
                case "isbodyhtml":
                    bool isHtml;
                    if (isSet = bool.TryParse(value, out isHtml))
                        IsBodyHtml = isHtml;
                    break;
                case "priority":
                    isSet = true;
                    // Only normal, low and high are accepted, in any case. Any other value leaves
                    // the priority unchanged and returns false.
                    switch (value.ToLower())
                    {
                        case "normal":
                            MessagePriority = MailPriority.Normal;
                            break;
                        case "low":
                            MessagePriority = MailPriority.Low;
                            break;
                        case "high":
                            MessagePriority = MailPriority.High;
                            break;
                        default:
                            isSet = false;
                            break;
                    }
                    break;
                case "emailserviceproviderid":
                    isSet = true;
                    // Guid.Parse throws FormatException on text that is not a GUID. An Id with no
                    // matching shared provider stores null.
                    Guid guidValue = Guid.Parse(value);
                    EmailServiceProvider = EmailServiceProviders.FirstOrDefault(p => p.Id.Equals(guidValue));
                    // The result is judged through the getter. Outside IsPegasusMode a null field
                    // falls back to the default provider, so this reports false only when that
                    // default is null too.
                    if (EmailServiceProvider == null) isSet = false;
                    break;
                case "filename":
                    // A new expression is built on each call, and its raw text is used as is,
                    // unlike the quoted to/cc attributes.
                    filename = new StringExpression();
                    filename.Expression = value;
                    isSet = true;
                    break;
                case "protocol":
                    isSet = true;
                    // Stored lowercased before the check. In IsPegasusMode an unknown value is
                    // therefore kept but reported false; outside that mode any value is accepted.
                    protocol = value.ToLower();
                    if (ConnectorMail.IsPegasusMode)
                    {
                        switch (protocol)
                        {
                            case "mapi":
                            case "smtp":

                                break;
                            default:
                                isSet = false;
                                break;
                        }
                    }
                    break;
            }
            return isSuccess && isSet;
        }

        public override void Refactor(string oldValue, string newValue)
        {
            // The getters never return null, so these checks always pass, and any missing
            // expression is created as an empty one.
            if (To != null)
                To.Refactor(oldValue, newValue);
            if (Cc != null)
                Cc.Refactor(oldValue, newValue);

            if (Subject != null)
                Subject.Refactor(oldValue, newValue);
            if (Body != null)
                Body.Refactor(oldValue, newValue);

            // IsValid is refreshed through the base Validate overload after the rename.
            IsValid = Validate();
        }

        public override bool Validate(bool interactive, out string message)
        {
            message = "";
            // The checks run in order (subject, body, To, then Cc) and only the first failure is
            // reported. They read the backing fields, so an expression never created counts as
            // missing. Cc may be empty, but a non-empty Cc must not have an error.
            if (subject == null ||
                string.IsNullOrEmpty(subject.Expression) ||
                subject.HasError)
            {
                message = string.Format(Babl.GetString("InvalidExpression0"), Babl.GetString("MailSubject"));
                return false;
            }
            else if (body == null ||
                     string.IsNullOrEmpty(body.Expression) ||
                     body.HasError)
            {
                message = string.Format(Babl.GetString("InvalidExpression0"), Babl.GetString("MailBody"));
                return false;
            }
            else if (to == null ||
                     string.IsNullOrEmpty(to.Expression) ||
                     to.HasError)
            {
                message = Babl.GetString("InvalidRecipients");
                return false;
            }
            else if (cc != null &&
                     !string.IsNullOrEmpty(cc.Expression) &&
                     cc.HasError)
            {
                message = Babl.GetString("InvalidRecipients");
                return false;
            }
            return true;
        }

        #region UI Settings

        public bool HasAddress
        {
            // Uses the same test as the first check in HasError.
            get { return !string.IsNullOrEmpty(To.Expression); }
        }

        public ControlData RecipientButton
        {
            get { return recipientButton; }
            set
            {
                recipientButton = value;
                OnPropertyChanged("btnRecipient");
            }
        }

        public ConnectorMailSettings Cloned
        {
            // Each read calls Clone, so two reads return different objects, and only the last one
            // is what Update copies back.
            get { return (ConnectorMailSettings)Clone(); }
        }

        /// <summary>
        /// Passing false does nothing, which discards edits made on the clone.
        /// </summary>
        public void Update(bool update)
        {
            if (update)
            {
                Copy(clone);
                if (!ConnectorMail.IsPegasusMode)
                {
                    // Copy leaves the provider out: the one chosen on the clone is taken, as the
                    // shared provider of its Id (as SetOption finds it).
                    EmailServiceProvider = EmailServiceProviders.FirstOrDefault(p => p.Id.Equals(clone.EmailServiceProvider.Id));
                    EmailAddressBookProviders.UpdateFrom(clone.EmailAddressBookProviders);
                    EmailServiceProviders.UpdateFrom(clone.EmailServiceProviders);
                }
                else
                {
                    // In IsPegasusMode the provider is not stored; the getter derives it from this
                    // protocol.
                    protocol = clone.protocol;
                }
            }
        }

        
        public EmailAddressBookProviderCollection EmailAddressBookProviders
        {
            // Shared by all instances through the singleton settings object.
            get { return EmailAddressBookProvidersSettings.Instance.EmailAddressBookProviders; }
        }

        private void EmailAddressBookProviders_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("EmailAddressBookProviders");
        }


        public EmailAddressBookProvider DefaultEmailAddressBookProvider
        {
            get { return EmailAddressBookProvidersSettings.Instance.DefaultEmailAddressBookProvider; }
        }

        /// <summary>
        /// Builds a new list on each read: the single MAPI address book in IsPegasusMode, otherwise
        /// one book per shared provider.
        /// </summary>
        public IEnumerable<EmailAddressBook> EmailAddressBooks
        {
            get
            {
                var items = new List<EmailAddressBook>();

                if (ConnectorMail.IsPegasusMode)
                {
                    items.Add(MapiAddressBookProvider.EmailAddressBook);
                }
                else
                {
                    foreach (EmailAddressBookProvider provider in EmailAddressBookProviders)
                    {
                        items.Add(provider.EmailAddressBook);
                    }
                }

                return items.AsEnumerable();
            }
        }

        public EmailAddressBook DefaultEmailAddressBook
        {
            get
            {
                // Null when there is no default provider.
                EmailAddressBook defaultItem = null;
                if (DefaultEmailAddressBookProvider != null)
                {
                    defaultItem = DefaultEmailAddressBookProvider.GetDefaultEmailAddressBook();
                }
                return defaultItem;
            }
        }

        /// <summary>
        /// Created once per instance with a fresh Guid, so separate settings instances hold
        /// distinct MAPI providers.
        /// </summary>
        private EmailAddressBookProvider MapiAddressBookProvider
        {
            get
            {
                if (mapiAddressBookProvider == null)
                {
                    mapiAddressBookProvider = EmailAddressBookProvider.NewInstance(Guid.NewGuid(), "Mapi", Babl.GetString("AddressBook"));
                }
                return mapiAddressBookProvider;
            }
        }

        public EmailAddressBook MapiAddressBook
        {
            get
            {
                if (MapiAddressBookProvider != null)
                {
                    return MapiAddressBookProvider.EmailAddressBook;
                }
                return null;
            }
        }

        public EmailServiceProviderCollection EmailServiceProviders
        {
            get { return EmailServiceProvidersSettings.Instance.EmailServiceProviders; }
        }

        private void EmailServiceProviders_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("EmailServiceProviders");
        }

        public EmailServiceProvider DefaultEmailServiceProvider
        {
            get { return EmailServiceProvidersSettings.Instance.DefaultEmailServiceProvider; }
        }

        public EmailServiceProvider EmailServiceProvider
        {
            get
            {
                // In IsPegasusMode the protocol decides and overwrites the field: mapi gives
                // MapiProvider and smtp gives the custom provider. Any other protocol returns
                // whatever the field last held.
                if (ConnectorMail.IsPegasusMode)
                {
                    switch (protocol)
                    {
                        case "mapi":
                            emailServiceProvider = MapiProvider;
                            break;
                        case "smtp":
                            emailServiceProvider = CustomSmtpProvider;
                            break;
                    }
                    return emailServiceProvider;
                }
                return emailServiceProvider ?? DefaultEmailServiceProvider;
            }
            set
            {
                // Compares against the field, not the getter's result, so assigning the current
                // default while the field is null still raises a change.
                if (emailServiceProvider == value)
                {
                    return;
                }
                emailServiceProvider = value;
                OnPropertyChanged("EmailServiceProvider");
            }
        }

        public EmailServiceProvider CustomSmtpProvider
        {
            get
            {
                // Created and subscribed only on the first read, so HasError follows later edits
                // to the provider.
                if (customSmtpProvider == null)
                {
                    customSmtpProvider = EmailServiceProvider.CustomSmtpProvider;
                    customSmtpProvider.PropertyChanged += customSmtpProvider_PropertyChanged;
                }
                return customSmtpProvider;
            }
        }

        private void customSmtpProvider_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to Host, Port, Username or Timeout re-raise HasError, and every other
            // property change is ignored.
            switch (e.PropertyName)
            {
                case "Host":
                case "Port":
                case "Username":
                case "Timeout":
                    OnPropertyChanged("HasError");
                    break;
            }
        }

        public EmailServiceProvider MapiProvider
        {
            // Returned by the getter in IsPegasusMode when the protocol is "mapi".
            get { return EmailServiceProvider.MapiProvider; }
        }
        #endregion
    }
}
