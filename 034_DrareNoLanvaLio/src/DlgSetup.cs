using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DrareNo.Base;

namespace DrareNo.LanvaLio
{
    /// <summary>
    /// The connector's setup: the server, database and language of the first connection, the
    /// sign-in (in the browser, or a saved login), the import channel its rule imports into and the
    /// format of the objects sent. OK writes the configuration file.
    /// </summary>
    internal class DlgSetup : Form
    {
        private static readonly string[] Languages = { "EN", "FR", "DE", "NL" };
        private static readonly string[] Formats = { "pdf", "pdf-ihqc", "pdf-archive", "tif-multipage", "tif" };

        private readonly TextBox txtServer = new TextBox();
        private readonly TextBox txtDatabase = new TextBox();
        private readonly ComboBox cbLanguage = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cbLogin = new ComboBox();
        private readonly Button btnSignIn = new Button { Text = "Sign in..." };
        private readonly Button btnConnect = new Button { Text = "Connect" };
        private readonly ListBox lstChannels = new ListBox { DisplayMember = "Name" };
        private readonly ComboBox cbFormat = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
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
            Text = "LanvaLio";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 400);
            cbLanguage.Items.AddRange(Languages);
            cbFormat.Items.AddRange(Formats);

            int y = 12;
            AddRow("Server", txtServer, ref y);
            AddRow("Database", txtDatabase, ref y);
            AddRow("Language", cbLanguage, ref y);
            AddRow("Login", cbLogin, ref y);
            btnSignIn.SetBounds(110, y, 140, 24);
            btnConnect.SetBounds(260, y, 140, 24);
            Controls.AddRange(new Control[] { btnSignIn, btnConnect });
            y += 32;
            AddRow("Import channel", lstChannels, ref y, 150);
            AddRow("Format", cbFormat, ref y);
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

        /// <summary>
        /// Shows the first connection, its first rule set's first rule and the "formatId" option;
        /// what is missing is created.
        /// </summary>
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

            txtServer.Text = _connection.Server;
            txtDatabase.Text = _connection.Database;
            cbLanguage.SelectedItem = Languages.FirstOrDefault(l => l.Equals(_connection.Language, StringComparison.InvariantCultureIgnoreCase)) ?? "EN";
            cbLogin.Text = _connection.OauthUser ?? "";
            string format;
            cbFormat.SelectedItem = config.Options.TryGetValue("formatId", out format) && Formats.Contains(format) ? format : "pdf";
            ApplyConnection();
            cbLogin.Items.AddRange(_connection.Target.GetLogins().Cast<object>().ToArray());
        }

        /// <summary>Hands the fields to the connection (and so to its wrapper).</summary>
        private void ApplyConnection()
        {
            _connection.SetAttribute("server", txtServer.Text.Trim());
            _connection.SetAttribute("database", txtDatabase.Text.Trim());
            _connection.SetAttribute("language", (string) cbLanguage.SelectedItem);
            _connection.SetAttribute("oauthUser", cbLogin.Text.Trim());
        }

        /// <summary>Lists the active import channels; the rule's channel is selected.</summary>
        private void ListChannels()
        {
            lstChannels.Items.Clear();
            try
            {
                foreach (var node in _connection.GetNodes(null))
                {
                    lstChannels.Items.Add(node);
                    if (_rule.ObjectType == ":sib:" + node.Id)
                        lstChannels.SelectedItem = node;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            ApplyConnection();
            ListChannels();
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
            ListChannels();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            ApplyConnection();
            if (lstChannels.SelectedItem is Node channel)
                _rule.ObjectType = ":sib:" + channel.Id;
            _config.Options["formatId"] = (string) cbFormat.SelectedItem;
            _config.WriteConfig();
        }
    }
}
