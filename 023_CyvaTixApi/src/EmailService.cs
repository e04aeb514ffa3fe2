/*
 * Keeps To and Cc addresses plus an SMTP provider, checks them, stores them as an EmailService XML
 * element, and builds and sends plain-text MailMessages. The SmtpClient property falls back to
 * EmailServiceProvider.CustomSmtpProvider when Read found no provider element, so Write, Send and
 * IsValidHost always have one to use. CreateMessage rewrites To and Cc in place before adding them
 * to a message. TrySend checks IsValid first and turns the UserException that Send throws into a
 * false result. The static SystemInfo text can be appended to a message body.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using WPFLocalizeExtension.Engine;

using IPSxCore;
using IPSxCore.Exceptions;

namespace CyvaTixApi
{
    public class EmailService
    {
        /// <summary>
        /// Filled by Read from XML or on first use of SmtpClient; other members go through
        /// SmtpClient so that they never see it null.
        /// </summary>
        EmailServiceProvider _smtpClient;

        /// <summary>
        /// Builds a diagnostic block: a separator line, the application name and version, this
        /// process's private memory, the repository drive's space or type, the trial title, the
        /// serial number and the feature list.
        /// </summary>
        public static string SystemInfo()
        {
            var info = new StringBuilder();

            info.AppendLine();
            info.AppendLine(@"-------------------------------------------------------------------------");
            info.AppendLine();
            info.AppendLine(SystemVariables.ApplicationName);
            info.AppendFormat("{0} {1}", Babl.GetString("ProgramVersion"), SystemVariables.ApplicationVersion);
            info.AppendLine();
            info.AppendLine();

            Process currect = Process.GetCurrentProcess();
            // Integer division drops the fraction: 157286400 bytes become 150 MB, and 1.5 MB shows
            // as 1.
            long memory = currect.PrivateMemorySize64 / (1024L * 1024L);
            string moduleName = Path.GetFileNameWithoutExtension(currect.Modules[0].FileName);
            info.AppendFormat("{0}: {1} MB", moduleName, memory);
            info.AppendLine();

            string path = null;
            // Only a rooted repository path yields a drive root; a relative path leaves path null,
            // so the drive line is skipped.
            if (Path.IsPathRooted(SystemVariables.DefaultRepositoryPath))
            {
                path = Path.GetPathRoot(SystemVariables.DefaultRepositoryPath);
            }
            DriveInfo drive = null;
            if (path != null)
            {
                // Any exception from DriveInfo leaves drive null, and the drive line is left out
                // instead of failing the whole report.
                try
                {
                    drive = new DriveInfo(path);
                }
                catch { }
            }
            if (drive != null)
            {
                // Only fixed drives show free and total MB; other drives show just their type,
                // such as "Network".
                if (drive.DriveType == DriveType.Fixed)
                {
                    info.AppendFormat("{0}: {1} / {2} MB", SystemVariables.DefaultRepositoryPath, drive.AvailableFreeSpace / (1024L * 1024L), drive.TotalSize / (1024L * 1024L));
                }
                else
                {
                    info.AppendFormat("{0}: {1}", SystemVariables.DefaultRepositoryPath, drive.DriveType);
                }
                info.AppendLine();
            }
            info.AppendLine();

            if (Feature.IsTrial)
            {
                info.AppendLine(Feature.TrialTitle);
            }

            info.AppendFormat("{0} {1}", Babl.GetString("SerialNumber"), Safenet2.Instance.SerialNumber);
            info.AppendLine();
            if (Safenet2.Instance.Features != null)
            {
                info.Append("Features: ");
                // Puts ", " between entries but not before the first. Features A and a volume
                // feature B with info V give "Features: A, B (V)".
                var first = true;
                foreach (var f in Safenet2.Instance.Features)
                {
                    if (first)
                    {
                        first = false;
                    }
                    else
                    {
                        info.Append(", ");
                    }
                    if (f.IsVolume)
                    {
                        info.AppendFormat("{0} ({1})", f.SafenetId, f.VolumeInfo);
                    }
                    else
                    {
                        info.AppendFormat("{0}", f.SafenetId);
                    }
                }
            }

            return info.ToString();
        }
        public static bool IsValidEmail(string email)
        {
            if (string.IsNullOrEmpty(email)) { return false; }
            const string MatchEmailPattern =
                @"^[\w\.-]+@[\w\.-]+\.[A-Za-z]{2,}(?:[,;\s]+[\w\.-]+@[\w\.-]+\.[A-Za-z]{2,})*$";
            return Regex.IsMatch(email, MatchEmailPattern, RegexOptions.IgnoreCase);
        }
        public static bool IsValidHostname(string host)
        {
            if (string.IsNullOrEmpty(host)) { return false; }
            // The lookahead limits the whole name to 255 characters. Each label starts and ends
            // with a letter or digit and has at most 61 characters or hyphens in between, and a
            // trailing dot is allowed. "mail.example.com" passes and "-mail.com" fails.
            const string matchHostnamePattern =
                @"^(?=.{1,255}$)[0-9A-Za-z](?:(?:[0-9A-Za-z]|-){0,61}[0-9A-Za-z])?(?:\.[0-9A-Za-z](?:(?:[0-9A-Za-z]|-){0,61}[0-9A-Za-z])?)*\.?$";
            return Regex.IsMatch(host, matchHostnamePattern, RegexOptions.IgnoreCase);
        }
        public EmailServiceProvider SmtpClient
        {
            get { return _smtpClient ?? (_smtpClient = EmailServiceProvider.CustomSmtpProvider); }
        }
        public string To { get; set; }
        public string Cc { get; set; }
        public bool IsValidTo
        {
            get { return IsValidEmail(To); }
        }
        public bool IsValidCc
        {
            // Cc is optional, so an empty or null value counts as valid.
            get { return string.IsNullOrEmpty(Cc) || IsValidEmail(Cc); }
        }
        public bool IsValidHost
        {
            get { return IsValidHostname(SmtpClient.Host); }
        }
        public bool IsValid
        {
            get { return IsValidTo && IsValidCc && IsValidHost; }
        }

        public void Read(XmlReader xml)
        {
            // The reader must sit on the EmailService start element; otherwise nothing is read.
            // The loop then consumes children until the depth returns to that element's level.
            if (xml.NodeType != XmlNodeType.Element) { return; }
            if (xml.Name != "EmailService") { return; }
            int depth = xml.Depth;
            while (xml.Read() && xml.Depth > depth)
            {
                if (xml.Name == "To")
                {
                    To = xml.ReadElementContentAsString();
                }
                else if (xml.Name == "Cc")
                {
                    Cc = xml.ReadElementContentAsString();
                }
                else if (xml.Name == "EmailServiceProvider")
                {
                    // The provider constructor reads its own element from the reader and replaces
                    // any provider that SmtpClient created earlier.
                    _smtpClient = new EmailServiceProvider(xml);
                }
            }
        }
        public void Write(XmlWriter xml)
        {
            xml.WriteStartElement("EmailService");
            xml.WriteElementString("To", To);
            xml.WriteElementString("Cc", Cc);
            // Going through SmtpClient writes the default provider when none was read, so the
            // output always contains a provider element.
            SmtpClient.Write(xml);
            xml.WriteEndElement();
        }
        public void Send(MailMessage message)
        {
            if (message == null) { return; }
            try
            {
                // A configured username becomes the From address; without one, From stays as the
                // caller set it.
                if (!string.IsNullOrEmpty(SmtpClient.Username))
                {
                    message.From = new MailAddress(SmtpClient.Username);
                }
                SmtpClient.Send(message);
            }
            catch (Exception ex)
            {
                // Uses the inner exception's message when it is non-empty. The localized prefix
                // and the original exception are kept in the UserException.
                string msg = ex.Message ?? "";
                if (ex.InnerException != null && !string.IsNullOrEmpty(ex.InnerException.Message))
                {
                    msg = ex.InnerException.Message ?? "";
                }
                throw new UserException(Babl.GetString("InvalidMailServiceProviderSettings") + " " + msg, ex);
            }
        }
        public bool TrySend(MailMessage message)
        {
            if (message == null) { return false; }
            // Invalid To, Cc or host settings return false without trying to send.
            if (!IsValid) { return false; }
            bool success = true;
            try
            {
                Send(message);
            }
            catch (Exception ex)
            {
                // The failure is logged and reported as false instead of being thrown.
                Log.TraceException(ex);
                success = false;
            }
            return success;
        }
        public MailMessage CreateMessage(
            string subject,
            string body,
            bool systemInfo = false,
            IEnumerable<string> attachments = null)
        {
            var message = new MailMessage();

            if (To.Contains(";"))
            {
                To = To.Replace(";", ",");
            }
            if (!string.IsNullOrEmpty(Cc) && Cc.Contains(";"))
            {
                Cc = Cc.Replace(";", ",");
            }

            To = To.Replace(" ", "");
            if (Cc != null)
            {
                Cc = Cc.Replace(" ", "");
            }

            message.To.Add(To);
            if (!string.IsNullOrEmpty(Cc))
            {
                message.CC.Add(Cc);
            }
            if (attachments != null)
            {
                foreach (string path in attachments)
                {
                    // Each path is opened as a file attachment, so a missing file throws here
                    // before any message is returned.
                    message.Attachments.Add(new Attachment(path));
                }
            }
            if (systemInfo)
            {
                // The system information follows the caller's body after a line break.
                body += Environment.NewLine + SystemInfo();
            }

            message.Subject = subject;
            message.BodyEncoding = Encoding.UTF8;
            message.Body = body;
            message.IsBodyHtml = false;
            message.Priority = MailPriority.Normal;

            return message;
        }
    }
}
