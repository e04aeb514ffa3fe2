using System;
using System.ComponentModel;
using System.Net;
using System.Net.Mail;
using System.Xml;

namespace IPSxCore
{
    /// <summary>
    /// An outgoing mail server the mail connector and the notifications send through: SMTP host,
    /// port, SSL and login. Stored as an &lt;EmailServiceProvider&gt; element.
    /// </summary>
    public class EmailServiceProvider : INotifyPropertyChanged, ICloneable
    {
        public const string ElementName = "EmailServiceProvider";

        /// <summary>The server given in the connector's own settings.</summary>
        public static EmailServiceProvider CustomSmtpProvider { get; } = new EmailServiceProvider { Name = "SMTP" };

        /// <summary>The mail client of the workstation (MAPI): no server settings.</summary>
        public static EmailServiceProvider MapiProvider { get; } = new EmailServiceProvider { Name = "MAPI", Port = 0 };

        private string name;
        private string host;
        private int port = 25;
        private string username;
        private string password;
        private bool useSsl;
        private bool isDefault;
        private int timeout = 100000;

        public event PropertyChangedEventHandler PropertyChanged;

        public EmailServiceProvider()
        {
        }

        /// <summary>Reads the element the reader is on.</summary>
        public EmailServiceProvider(XmlReader xml)
        {
            Id = Guid.TryParse(xml.GetAttribute("id"), out var id) ? id : Guid.NewGuid();
            name = xml.GetAttribute("name");
            host = xml.GetAttribute("host");
            if (int.TryParse(xml.GetAttribute("port"), out var p)) port = p;
            username = xml.GetAttribute("username");
            password = xml.GetAttribute("password");
            useSsl = xml.GetAttribute("ssl") == "true";
            isDefault = xml.GetAttribute("default") == "true";
            if (int.TryParse(xml.GetAttribute("timeout"), out var t)) timeout = t;
        }

        public Guid Id { get; private set; } = Guid.NewGuid();

        public string Name { get => name; set => Set(ref name, value, "Name"); }

        public string Host { get => host; set => Set(ref host, value, "Host"); }

        public int Port { get => port; set => Set(ref port, value, "Port"); }

        public string Username { get => username; set => Set(ref username, value, "Username"); }

        public string Password { get => password; set => Set(ref password, value, "Password"); }

        public bool UseSsl { get => useSsl; set => Set(ref useSsl, value, "UseSsl"); }

        public bool IsDefault { get => isDefault; set => Set(ref isDefault, value, "IsDefault"); }

        /// <summary>How long a send may take, in milliseconds (SmtpClient's default: 100 s).</summary>
        public int Timeout { get => timeout; set => Set(ref timeout, value, "Timeout"); }

        /// <summary>Set by every change, cleared once the providers are written.</summary>
        public bool HasChanges { get; set; }

        /// <summary>A client for this server, logged in when a user name is given.</summary>
        public SmtpClient Client
        {
            get
            {
                var client = new SmtpClient(host, port) { EnableSsl = useSsl, Timeout = timeout };
                if (!string.IsNullOrEmpty(username))
                    client.Credentials = new NetworkCredential(username, password);
                return client;
            }
        }

        /// <summary>
        /// Sends the mail through this server, failing when it takes longer than Timeout (Mono's
        /// SmtpClient.Send waits for a server that does not answer without end).
        /// </summary>
        public void Send(MailMessage message)
        {
            using (var client = Client)
            {
                var sending = client.SendMailAsync(message);
                if (System.Threading.Tasks.Task.WaitAny(new[] { sending }, timeout) < 0)
                {
                    client.SendAsyncCancel();
                    throw new SmtpException(SmtpStatusCode.GeneralFailure, "The server did not answer within " + timeout + " ms");
                }
                sending.GetAwaiter().GetResult();
            }
        }

        public EmailServiceProvider Cloned => (EmailServiceProvider)Clone();

        public object Clone()
        {
            var copy = (EmailServiceProvider)MemberwiseClone();
            copy.PropertyChanged = null;
            return copy;
        }

        /// <summary>Takes over the settings (and id) of other.</summary>
        public void Copy(EmailServiceProvider other)
        {
            Id = other.Id;
            Name = other.name;
            Host = other.host;
            Port = other.port;
            Username = other.username;
            Password = other.password;
            UseSsl = other.useSsl;
            IsDefault = other.isDefault;
            Timeout = other.timeout;
        }

        public void Write(XmlWriter xml)
        {
            xml.WriteStartElement(ElementName);
            xml.WriteAttributeString("id", Id.ToString());
            xml.WriteAttributeString("name", name ?? string.Empty);
            xml.WriteAttributeString("host", host ?? string.Empty);
            xml.WriteAttributeString("port", port.ToString());
            xml.WriteAttributeString("username", username ?? string.Empty);
            xml.WriteAttributeString("password", password ?? string.Empty);
            xml.WriteAttributeString("ssl", useSsl ? "true" : "false");
            xml.WriteAttributeString("default", isDefault ? "true" : "false");
            xml.WriteAttributeString("timeout", timeout.ToString());
            xml.WriteEndElement();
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
