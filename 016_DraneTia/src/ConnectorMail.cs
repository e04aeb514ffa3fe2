using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using IPSxCore;
using IPSxCore.Expression;

namespace DraneTia
{
    /// <summary>
    /// The mail connector plug-in made by ConnectorMailFactory: the files its output type wrote go out
    /// by mail, one mail per document (at its last image) when the settings split, else one for the
    /// batch at the end. The console and the batch service set IsPegasusMode, which makes the
    /// settings keep their own MAPI/SMTP choice instead of the shared provider lists.
    /// </summary>
    public class ConnectorMail : Plugin
    {
        public static bool IsPegasusMode { get; set; }

        public override PluginFactory Factory
        {
            get { return ConnectorMailFactory.Instance; }
        }

        public override IPluginContext Begin(Settings settings)
        {
            return new ConnectorMailContext(settings as ConnectorMailSettings);
        }

        public override void Run(IPluginContext context)
        {
            var mail = (ConnectorMailContext)context;
            mail.Gather();
            if (mail.Settings.Split && mail.Stream.IsLastImage())
                mail.Send();
        }

        public override void End(IPluginContext context)
        {
            var mail = (ConnectorMailContext)context;
            if (!mail.Settings.Split)
                mail.Send();
        }
    }

    /// <summary>The state of one mail connector run: its settings and the files already mailed.</summary>
    public class ConnectorMailContext : IPluginContext
    {
        private int documents;
        private readonly List<string> images = new List<string>();
        private readonly HashSet<string> mailed = new HashSet<string>();

        public ConnectorMailContext(ConnectorMailSettings settings)
            : base(settings)
        {
        }

        public new ConnectorMailSettings Settings
        {
            get { return (ConnectorMailSettings)base.Settings; }
        }

        /// <summary>
        /// Keeps the images of this step for its output type (an input may hand on only the current
        /// one): those its format wrote, in image mode the page's image instead.
        /// </summary>
        public void Gather() => images.AddRange(Stream.StepFiles(Settings.ImageMode).Where(i => i != null && !mailed.Contains(i) && !images.Contains(i)).ToList());

        /// <summary>
        /// Mails the files its output type's format wrote since the last mail (in image mode the
        /// pages' images instead); without any, no mail. A file that would take the attachments
        /// past SizeLimit (KB) starts another mail.
        /// </summary>
        public void Send()
        {
            var variables = Stream.Global.Variables;
            var files = Settings.ImageMode ? new List<string>() : Stream.Global.OutputDocuments.Skip(documents).Where(Stream.Global.IsForOutputType).ToList();
            files.AddRange(images);
            documents = Stream.Global.OutputDocuments.Count;
            mailed.UnionWith(images);
            images.Clear();
            if (files.Count == 0)
                return;

            MailMessage message = NewMessage(variables);
            long size = 0;
            foreach (var file in files)
            {
                long length = new FileInfo(file).Length;
                if (message.Attachments.Count > 0 && size + length > Settings.SizeLimit * 1024)
                {
                    Send(message);
                    message = NewMessage(variables);
                    size = 0;
                }
                size += length;
                var attachment = new Attachment(file);
                if (!string.IsNullOrEmpty(Settings.Filename?.Expression))
                    attachment.Name = Convert.ToString(Settings.Filename.Evaluate(variables, true)) + Path.GetExtension(file);
                message.Attachments.Add(attachment);
            }
            Send(message);
        }

        private MailMessage NewMessage(VariableCollection variables)
        {
            var message = new MailMessage
            {
                Subject = Convert.ToString(Settings.Subject.Evaluate(variables, true)),
                Body = Convert.ToString(Settings.Body.Evaluate(variables, true)),
                BodyEncoding = Settings.BodyEncoding,
                IsBodyHtml = Settings.IsBodyHtml,
                Priority = Settings.MessagePriority,
            };
            AddAddresses(message.To, Settings.To, variables);
            AddAddresses(message.CC, Settings.Cc, variables);
            return message;
        }

        /// <summary>The addresses the expression gives, separated by ';' or ','.</summary>
        private static void AddAddresses(MailAddressCollection addresses, StringExpression expression, VariableCollection variables)
        {
            string list = Convert.ToString(expression.Evaluate(variables, true));
            if (!string.IsNullOrWhiteSpace(list))
                addresses.Add(list.Replace(';', ','));
        }

        /// <summary>
        /// Sends through the chosen SMTP provider (its user name as the sender), or hands the mail
        /// to the MAPI helper program, which sends what it finds in the folder it is given (what
        /// that folder should hold is not in the sources: the mail is left there as an .eml file).
        /// </summary>
        private void Send(MailMessage message)
        {
            using (message)
            {
                if (Settings.IsMapi)
                {
                    message.From = new MailAddress(MapiUtils.CurrentUserEmail);
                    string folder = Path.Combine(SystemVariables.TempDir, Guid.NewGuid().ToString());
                    Directory.CreateDirectory(folder);
                    try
                    {
                        using (var pickup = new SmtpClient { DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory, PickupDirectoryLocation = folder })
                            pickup.Send(message);
                        MapiUtils.SendEmail(folder);
                    }
                    finally
                    {
                        Directory.Delete(folder, true);
                    }
                    return;
                }

                EmailServiceProvider provider = Settings.EmailServiceProvider;
                if (!string.IsNullOrEmpty(provider.Username))
                    message.From = new MailAddress(provider.Username);
                provider.Send(message);
            }
        }
    }
}
