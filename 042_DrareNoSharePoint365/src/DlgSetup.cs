using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DrareNo.Base;

namespace DrareNo.SharePoint365
{
    /// <summary>
    /// The connector's setup: the app registration and sign-in of the first connection, the
    /// document library (database) and the folder its first rule uploads into, and the rule's
    /// overwrite mode. OK writes the configuration file.
    /// </summary>
    internal class DlgSetup : Form
    {
        private static readonly string[] Overwrites = { "None", "AllVersions", "FirstVersionOnly", "Increment" };

        private readonly TextBox txtAppKey = new TextBox();
        private readonly TextBox txtAppSecret = new TextBox { UseSystemPasswordChar = true };
        private readonly ComboBox cbLogin = new ComboBox();
        private readonly Button btnSignIn = new Button { Text = "Sign in..." };
        private readonly Button btnConnect = new Button { Text = "Connect" };
        private readonly ListBox lstLibraries = new ListBox { DisplayMember = "Name" };
        private readonly ListBox lstFolders = new ListBox { DisplayMember = "Path" };
        private readonly ComboBox cbOverwrite = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
        private readonly Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        private Config _config;
        private Config.Connection _connection;
        private Config.Rule _rule;

        /// <summary>Signs the connection's wrapper in through the browser, as the host's configuration side does.</summary>
        private class SignIn : ConfigBaseApi
        {
            public SignIn(Base.Wrapper wrapper) : base(wrapper)
            {
            }
        }

        public DlgSetup()
        {
            Text = "SharePoint365";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 480);
            cbOverwrite.Items.AddRange(Overwrites);

            int y = 12;
            AddRow("App key", txtAppKey, ref y);
            AddRow("App secret", txtAppSecret, ref y);
            AddRow("Login", cbLogin, ref y);
            btnSignIn.SetBounds(110, y, 140, 24);
            btnConnect.SetBounds(260, y, 140, 24);
            Controls.AddRange(new Control[] { btnSignIn, btnConnect });
            y += 32;
            AddRow("Library", lstLibraries, ref y, 100);
            AddRow("Folder", lstFolders, ref y, 130);
            AddRow("Overwrite", cbOverwrite, ref y);
            btnOK.SetBounds(240, y + 8, 75, 24);
            btnCancel.SetBounds(325, y + 8, 75, 24);
            Controls.AddRange(new Control[] { btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            btnSignIn.Click += btnSignIn_Click;
            btnConnect.Click += btnConnect_Click;
            lstLibraries.SelectedIndexChanged += lstLibraries_SelectedIndexChanged;
            lstFolders.DoubleClick += lstFolders_DoubleClick;
            btnOK.Click += btnOK_Click;
        }

        private void AddRow(string label, Control control, ref int y, int height = 24)
        {
            Controls.Add(new Label { Text = label, Bounds = new Rectangle(12, y + 4, 95, 20) });
            control.SetBounds(110, y, 290, height);
            Controls.Add(control);
            y += height + 8;
        }

        /// <summary>Shows the first connection and its first rule set's first rule; what is missing is created.</summary>
        public void Init(Config config)
        {
            _config = config;
            _connection = config.Connections.OfType<Config.Connection>().FirstOrDefault();
            if (_connection == null)
                config.Connections.Add(_connection = new Config.Connection(config));
            var ruleSet = _connection.RuleSets.FirstOrDefault();
            if (ruleSet == null)
                _connection.RuleSets.Add(ruleSet = _connection.CreateRuleSet());
            _rule = ruleSet.Rules.OfType<Config.Rule>().FirstOrDefault();
            if (_rule == null)
                ruleSet.Rules.Add(_rule = (Config.Rule) ruleSet.CreateRule());

            cbLogin.Text = _connection.OauthUser ?? "";
            cbOverwrite.SelectedIndex = Math.Min((int) _rule.Overwrite, Overwrites.Length - 1);
            cbLogin.Items.AddRange(_connection.Target.GetLogins().Cast<object>().ToArray());
        }

        /// <summary>Hands the fields to the connection (and so to its wrapper); a key or secret left empty keeps the one saved.</summary>
        private void ApplyConnection()
        {
            if (txtAppKey.Text.Trim().Length > 0) _connection.SetAttribute("oauthAppKey", Crypto.Encrypt(txtAppKey.Text.Trim()));
            if (txtAppSecret.Text.Length > 0) _connection.SetAttribute("oauthAppSecret", Crypto.Encrypt(txtAppSecret.Text));
            _connection.SetAttribute("oauthUser", cbLogin.Text.Trim());
        }

        /// <summary>Lists the libraries of every site; the connection's library is selected.</summary>
        private void ListLibraries()
        {
            lstLibraries.Items.Clear();
            try
            {
                foreach (var database in _connection.Target.GetDatabases())
                {
                    lstLibraries.Items.Add(database);
                    if (database.Id == _connection.Site + "/" + _connection.Database)
                        lstLibraries.SelectedItem = database;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>Lists the folders under a folder (none: the library's root), after the folder itself.</summary>
        private void ListFolders(Node parent)
        {
            lstFolders.Items.Clear();
            lstFolders.Items.Add(parent ?? new Node { Id = null, Path = "/" });
            try
            {
                foreach (var node in _connection.Target.GetNodes(parent?.Id))
                    lstFolders.Items.Add(node);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            lstFolders.SelectedIndex = 0;
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            ApplyConnection();
            ListLibraries();
        }

        private void lstLibraries_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(lstLibraries.SelectedItem is Database library)) return;
            var ids = library.Id.Split('/');
            _connection.SetAttribute("site", ids[0]);
            _connection.SetAttribute("database", ids[1]);
            ListFolders(null);
        }

        private void lstFolders_DoubleClick(object sender, EventArgs e)
        {
            if (lstFolders.SelectedIndex > 0)
                ListFolders((Node) lstFolders.SelectedItem);
        }

        private void btnSignIn_Click(object sender, EventArgs e)
        {
            cbLogin.Text = "";
            ApplyConnection();
            btnSignIn.Enabled = false;
            var signIn = new SignIn(_connection.Target);
            if (!signIn.Authorize(ok => BeginInvoke(new Action(() => OnSignedIn(ok)))))
            {
                btnSignIn.Enabled = true;
                MessageBox.Show(this, signIn.GetLastError()?.Text, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnSignedIn(bool ok)
        {
            btnSignIn.Enabled = true;
            if (!ok)
            {
                MessageBox.Show(this, "Sign-in failed.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            cbLogin.Text = _connection.Target.GetParameter("oauthUser");
            _connection.OauthUser = cbLogin.Text;
            ListLibraries();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            ApplyConnection();
            if (lstFolders.SelectedItem is Node folder)
                _rule.Path = folder.Id == null ? "" : folder.Path;
            _rule.SetAttribute("overwrite", cbOverwrite.SelectedIndex.ToString());
            _config.WriteConfig();
        }
    }
}
