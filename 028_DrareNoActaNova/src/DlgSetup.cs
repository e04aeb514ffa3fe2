using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DrareNo.Base;

namespace DrareNo.ActaNova
{
    /// <summary>
    /// The connector's setup: the service address, login mode, user, password and timeout of the
    /// first connection, and its first rule: the receiving group (object type), the class and the
    /// expressions of the index fields. OK writes the configuration file.
    /// </summary>
    internal class DlgSetup : Form
    {
        // Auth modes in the order of the config's values "0", "1", "2".
        private static readonly string[] AuthModes = { "Windows", "Form login", "Windows, else form login" };

        private readonly TextBox txtServer = new TextBox();
        private readonly ComboBox cbAuthMode = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox txtUsername = new TextBox();
        private readonly TextBox txtPassword = new TextBox { UseSystemPasswordChar = true };
        private readonly NumericUpDown numTimeout = new NumericUpDown { Minimum = -1, Maximum = 86400 };
        private readonly Button btnConnect = new Button { Text = "Connect" };
        private readonly ComboBox cbGroup = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name" };
        private readonly ComboBox cbClass = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name" };
        private readonly DataGridView gridFields = new DataGridView { AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false };
        private readonly Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
        private readonly Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        private Config _config;
        private Config.Connection _connection;
        private Config.Rule _rule;

        public DlgSetup()
        {
            Text = "ActaNova";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(460, 560);
            cbAuthMode.Items.AddRange(AuthModes);
            gridFields.Columns.Add(new DataGridViewTextBoxColumn { Name = "Field", HeaderText = "Field", ReadOnly = true, Width = 180 });
            gridFields.Columns.Add(new DataGridViewTextBoxColumn { Name = "Expression", HeaderText = "Expression", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });

            int y = 12;
            AddRow("Server", txtServer, ref y);
            AddRow("Login", cbAuthMode, ref y);
            AddRow("Username", txtUsername, ref y);
            AddRow("Password", txtPassword, ref y);
            AddRow("Timeout (s)", numTimeout, ref y);
            btnConnect.SetBounds(110, y, 120, 24);
            Controls.Add(btnConnect);
            y += 32;
            AddRow("Group", cbGroup, ref y);
            AddRow("Class", cbClass, ref y);
            AddRow("Index fields", gridFields, ref y, 230);
            btnOK.SetBounds(280, y + 8, 75, 24);
            btnCancel.SetBounds(365, y + 8, 75, 24);
            Controls.AddRange(new Control[] { btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            btnConnect.Click += btnConnect_Click;
            btnOK.Click += btnOK_Click;
        }

        private void AddRow(string label, Control control, ref int y, int height = 24)
        {
            Controls.Add(new Label { Text = label, Bounds = new Rectangle(12, y + 4, 95, 20) });
            control.SetBounds(110, y, 330, height);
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

            txtServer.Text = _connection.Url;
            int mode;
            cbAuthMode.SelectedIndex = int.TryParse(_connection.AuthMode, out mode) && mode >= 0 && mode < AuthModes.Length ? mode : 1;
            txtUsername.Text = _connection.Username;
            txtPassword.Text = _connection.Password;
            numTimeout.Value = Math.Max(numTimeout.Minimum, Math.Min(numTimeout.Maximum, _connection.Timeout));
        }

        /// <summary>Hands the fields to the connection (and so to its wrapper); the password attribute is read encrypted.</summary>
        private void ApplyConnection()
        {
            _connection.SetAttribute("server", txtServer.Text.Trim());
            _connection.SetAttribute("authMode", cbAuthMode.SelectedIndex.ToString());
            _connection.SetAttribute("username", txtUsername.Text.Trim());
            _connection.SetAttribute("password", Crypto.Encrypt(txtPassword.Text));
            _connection.SetAttribute("timeout", ((int) numTimeout.Value).ToString());
        }

        /// <summary>Lists the user's groups, the classes and the index fields with the rule's expressions.</summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            ApplyConnection();
            try
            {
                cbGroup.Items.Clear();
                foreach (var type in _connection.Target.GetObjectTypes())
                {
                    cbGroup.Items.Add(type);
                    if (type.Id == _rule.ObjectType || (type.Id == "" && _rule.ObjectType == "None"))
                        cbGroup.SelectedItem = type;
                }
                cbClass.Items.Clear();
                foreach (var objectClass in _connection.Target.GetObjectClasses(null))
                {
                    cbClass.Items.Add(objectClass);
                    if (objectClass.Id == _rule.ObjectClass)
                        cbClass.SelectedItem = objectClass;
                }
                gridFields.Rows.Clear();
                foreach (var field in _connection.Target.GetIndexFields(null))
                {
                    var row = gridFields.Rows[gridFields.Rows.Add(field.Name, _rule.Fields.FirstOrDefault(f => f.Label == field.Id)?.Value)];
                    row.Tag = field.Id;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            ApplyConnection();
            if (cbGroup.SelectedItem is ObjectType group)
                _rule.ObjectType = group.Id == "" ? "None" : group.Id;
            if (cbClass.SelectedItem is ObjectClass objectClass)
                _rule.ObjectClass = objectClass.Id;
            if (gridFields.Rows.Count > 0)
            {
                _rule.Fields.Clear();
                foreach (DataGridViewRow row in gridFields.Rows)
                    if (!string.IsNullOrWhiteSpace(row.Cells[1].Value as string))
                        _rule.Fields.Add(new Field((string) row.Tag, ((string) row.Cells[1].Value).Trim()));
            }
            _config.WriteConfig();
        }
    }
}
