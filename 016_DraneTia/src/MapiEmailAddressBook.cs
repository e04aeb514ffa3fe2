/*
 * Address book node whose contacts come from an external MAPI helper program. The constructor
 * stores the book's id, its nesting level from the provider's listing and its default flag. For
 * leaf books, GetContacts runs the helper with "-e" and the quoted id, and reads its UTF-16 output
 * line by line through ProcessAddressOutput into a new collection, which it returns. Non-leaf
 * books get an empty collection, and the helper is not run.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using IPSxCore;

namespace DraneTia
{
    internal class MapiEmailAddressBook : EmailAddressBook
    {
        /// <summary>
        /// Filled by ProcessAddressOutput while the helper runs; each GetContacts call replaces it
        /// with a new collection.
        /// </summary>
        ObservableCollectionEx<EmailAddress> tmpAddresses = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="EmailAddressBook"/> class.
        /// </summary>
        /// <param name="provider">The provider.</param>
        /// <param name="name">The name.</param>
        public MapiEmailAddressBook(EmailAddressBookProvider provider, string name, string id, int level, bool isDefault) : base(provider, name)
        {
            this.Id = id;
            this.Level = level;
            this.IsDefault = isDefault;
        }

        public string Id
        {
            get;
            private set; 
        }

        public int Level
        {
            get;
            private set;
        }

        protected override ObservableCollectionEx<EmailAddress> GetContacts()
        {
            this.tmpAddresses = new ObservableCollectionEx<EmailAddress>();
            if (this.IsLeaf)
            {
                try
                {
                    Process p = new Process();
                    p.StartInfo.FileName = MapiUtils.MapiExePath;
                    // A null id is passed as empty, and inner quotes are escaped: an id ab"c
                    // becomes the argument -e "ab\"c".
                    p.StartInfo.Arguments =  "-e \"" + (this.Id ?? string.Empty).Replace("\"", "\\\"") + "\"";
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.CreateNoWindow = true;
                    p.StartInfo.RedirectStandardOutput = true;
                    p.StartInfo.StandardOutputEncoding = Encoding.Unicode;
                    p.OutputDataReceived += ProcessAddressOutput;
                    p.Start();

                    p.BeginOutputReadLine();
                    // After redirected output is read asynchronously, the parameterless
                    // WaitForExit also waits for the end of that output, so every line is handled
                    // before the exit code is checked.
                    p.WaitForExit();

                    // A nonzero exit code throws with the code in the message, and the contacts
                    // collected so far are not returned.
                    if (p.ExitCode != 0)
                    {
                        throw new Exception("Mapi error code : " + p.ExitCode);
                    }

                }
                catch(Exception e)
                {
                    throw e;
                }
            }
            return this.tmpAddresses;
        }

        private void ProcessAddressOutput(object sendingProcess, DataReceivedEventArgs outLine)
        {
            string name = null;
            string address = null;

            if (!string.IsNullOrEmpty(outLine.Data))
            {
                if (outLine.Data.Contains("("))
                {
                    int open = outLine.Data.IndexOf("(");
                    int close = outLine.Data.IndexOf(")", open + 1);
                    name = outLine.Data.Substring(0, open);
                    name = name.Trim(); // remove spaces
                    address = close > open ? outLine.Data.Substring(open + 1, close - open - 1) : null;
                }
                else if (outLine.Data.Contains("<"))
                {
                    // Angle form "name <address>". Lines with neither a parenthesis nor an angle
                    // bracket add nothing.
                    name = outLine.Data.Substring(0, outLine.Data.IndexOf("<"));
                    name = name.Trim(); // remove spaces
                    address = outLine.Data.Substring(outLine.Data.IndexOf("<") + 1, outLine.Data.IndexOf(">") - outLine.Data.IndexOf("<") - 1);
                }

                if (!string.IsNullOrEmpty(address))
                {
                    if (string.IsNullOrEmpty(name))
                    {
                        name = address.Substring(0, address.Contains("@") ? address.IndexOf("@") : address.Length);
                    }
                    var contact = new EmailAddress(name, address);
                    this.tmpAddresses.Add(contact);
                }
            }
        }

    }
}
