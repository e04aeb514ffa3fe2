using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DrareNo.Base;

namespace DrareNo.Evernote
{
    /// <summary>
    /// The connector's setup: the login of the first connection (sign in in the browser, or a saved
    /// login), the notebook its rule creates notes in and the title expression. OK writes the
    /// configuration file.
    /// </summary>
    internal class DlgSetup : Form
    {
        private readonly ComboBox cbLogin = new ComboBox();
        private readonly Button btnSignIn = new Button { Text = "Sign in..." };
        private readonly Button btnConnect = new Button { Text = "Connect" };
        private readonly ListBox lstNotebooks = new ListBox { DisplayMember = "Name" };
        private readonly TextBox txtTitle = new TextBox();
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
            Text = "Evernote";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 300);

            int y = 12;
            AddRow("Login", cbLogin, ref y);
            btnSignIn.SetBounds(110, y, 140, 24);
            btnConnect.SetBounds(260, y, 140, 24);
            Controls.AddRange(new Control[] { btnSignIn, btnConnect });
            y += 32;
            AddRow("Notebook", lstNotebooks, ref y, 150);
            AddRow("Title", txtTitle, ref y);
            btnOK.SetBounds(240, y + 8, 75, 24);
            btnCancel.SetBounds(325, y + 8, 75, 24);
            Controls.AddRange(new Control[] { btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            btnSignIn.Click += btnSignIn_Click;
            btnConnect.Click += btnConnect_Click;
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
            txtTitle.Text = _rule.Name;
            cbLogin.Items.AddRange(_connection.Target.GetLogins().Cast<object>().ToArray());
        }

        /// <summary>Lists the notebooks; the rule's notebook is selected.</summary>
        private void ListNotebooks()
        {
            lstNotebooks.Items.Clear();
            try
            {
                foreach (var node in _connection.Target.GetNodes(null))
                {
                    lstNotebooks.Items.Add(node);
                    if (_rule.Notebook == node.Id)
                        lstNotebooks.SelectedItem = node;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            _connection.SetAttribute("oauthUser", cbLogin.Text.Trim());
            ListNotebooks();
        }

        private void btnSignIn_Click(object sender, EventArgs e)
        {
            cbLogin.Text = "";
            _connection.SetAttribute("oauthUser", "");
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
            ListNotebooks();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            _connection.SetAttribute("oauthUser", cbLogin.Text.Trim());
            if (lstNotebooks.SelectedItem is Node notebook)
                _rule.Notebook = notebook.Id;
            _rule.Name = txtTitle.Text.Trim();
            _config.WriteConfig();
        }
    }
}
