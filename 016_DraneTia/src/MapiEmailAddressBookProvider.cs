/*
 * Builds a tree of MAPI address books by running the helper program with "-a". Each output line
 * has the form id|level|default|name. A static stack holds the chain of open ancestors; each new
 * book is attached to the nearest earlier book with a lower level. Root and stack are static, so
 * the tree is built on the first request and shared by every instance of this provider.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace DraneTia
{
    /// <summary>
    /// An email address book provider for windows local mapi address book.
    /// </summary>
    public class MapiEmailAddressBookProvider : EmailAddressBookProvider
    {
        static Stack<MapiEmailAddressBook> stack = new Stack<MapiEmailAddressBook>();
        /// <summary>
        /// Root of the shared tree; once set, it is returned without another helper run.
        /// </summary>
        static MapiEmailAddressBook root = null;
        static bool loaded = false;

        protected override EmailAddressBook GetEmailAddressBook()
        {
            if (root == null)
            {
                // Level -1 keeps the root at the bottom of the stack for every book whose level is
                // zero or higher.
                root = new MapiEmailAddressBook(this, this.Name, "", -1, false);
                Load(root);
            }
            return root;
        }

        private void Load(MapiEmailAddressBook root)
        {
            if (root == null)
            {
                return;
            }
            stack.Push(root);
            var exe = MapiUtils.GetMapi();
            // When no helper is found, the root is returned with no children and stays cached.
            if (string.IsNullOrEmpty(exe))
            {
                return;
            }

            Process p = new Process
            {
                StartInfo =
                {
                    FileName = MapiUtils.MapiExePath,
                    Arguments =  "-a",
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    RedirectStandardOutput = true,
                    StandardOutputEncoding = Encoding.Unicode

                }
            };
            p.OutputDataReceived += ProcessBookOutput;
            p.Start();

            p.BeginOutputReadLine();
            p.WaitForExit();

            // Trims the stack back to the root once the output has been read.
            while (stack.Count > 1)
            {
                stack.Pop();
            }
        }

        private void ProcessBookOutput(object sendingProcess, DataReceivedEventArgs outLine)
        {
            if (!string.IsNullOrEmpty(outLine.Data))
            {
                int type = 0;
                string id = string.Empty;
                int def = 0;
                string name = string.Empty;

                string[] parts = outLine.Data.Split('|');
                // A line without exactly four fields still adds a book, with an empty id and name,
                // level 0, and not marked default.
                if (parts.Count() == 4)
                {
                    id = parts[0];
                    // The second field is the nesting level and becomes the book's Level.
                    int.TryParse(parts[1], out type);
                    int.TryParse(parts[2], out def);
                    name = parts[3];
                }

                MapiEmailAddressBook addressBook = new MapiEmailAddressBook(this, name, id, type, def > 0);

                // Example with levels 0, 1, 1, 0: A goes under root; B goes under A; C pops B and
                // goes under A; D pops C and A and goes under root.
                while (stack.Count > 0 && stack.Peek().Level >= addressBook.Level)
                {
                    stack.Pop();
                }

                stack.Peek().EmailAddressBookCollection.Add(addressBook);

                stack.Push(addressBook);
            }

        }

        /// <summary>
        /// Gets the authentication this provider requires to access the addressbook.
        /// </summary>
        /// <value>
        /// The authentication mode.
        /// </value>
        public override AuthenticationMode AuthenticationMode
        {
            // This provider reports that it takes no credentials.
            get { return AuthenticationMode.Prohibited; }
        }
    }
}
