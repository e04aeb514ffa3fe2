using System;
using System.Linq;
using System.Windows.Forms;
using DrareNo.Base;

namespace DrareNo.FileNet
{
    /// <summary>
    /// Sets up the connection (server, user, password, object store), its rule sets and their
    /// rules: folder or document, class, path, name, check-in, overwrite, anchor, auto-classify and
    /// the property fields. OK writes the configuration.
    /// </summary>
    internal class DlgSetup : Form
    {
        private static readonly string[] OverwriteModes = { "0 - False", "1 - True", "2 - Append", "3 - Unique" };

        private Config _config;
        private Config.Connection _connection;
        private Config.Rule _rule;

        private TextBox ctlServer;
        private TextBox ctlUsername;
        private TextBox ctlPassword;
        private ComboBox ctlDatabase;
        private TreeView ctlTree;
        private ComboBox ctlType;
        private ComboBox ctlClass;
        private TextBox ctlPath;
        private TextBox ctlName;
        private ComboBox ctlCheckin;
        private ComboBox ctlOverwrite;
        private CheckBox ctlAnchor;
        private CheckBox ctlAutoClassify;
        private DataGridView ctlFields;

        public DlgSetup()
        {
            InitializeComponent();
        }

        public void Init(Config config)
        {
            _config = config;
            // One connection is set up; a configuration without any gets one.
            if (config.Connections.Count == 0)
                config.Connections.Add(new Config.Connection(config));
            _connection = (Config.Connection) config.Connections[0];

            ctlServer.Text = _connection.Server;
            ctlUsername.Text = _connection.Username;
            ctlPassword.Text = _connection.Password;
            ctlDatabase.Text = _connection.Database;
            FillTree();
        }

        private void FillTree()
        {
            ctlTree.Nodes.Clear();
            foreach (RuleSetBase ruleSet in _connection.RuleSets)
            {
                TreeNode node = ctlTree.Nodes.Add(ruleSet.GetDisplayName());
                node.Tag = ruleSet;
                foreach (Config.Rule rule in ruleSet.Rules.OfType<Config.Rule>())
                    node.Nodes.Add(new TreeNode(rule.ObjectType + " " + rule.Name) { Tag = rule });
            }
            ctlTree.ExpandAll();
        }

        /// <summary>
        /// The connection's values go through SetAttribute, so its wrapper gets them too; the
        /// password attribute is read encrypted.
        /// </summary>
        private void ApplyConnection()
        {
            _connection.SetAttribute("server", ctlServer.Text.Trim());
            _connection.SetAttribute("username", ctlUsername.Text.Trim());
            _connection.SetAttribute("password", Crypto.Encrypt(ctlPassword.Text));
            _connection.SetAttribute("database", ctlDatabase.Text.Trim());
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            ApplyConnection();
            Exception error = null;
            try
            {
                _connection.Connect();
            }
            catch (Exception exception)
            {
                error = exception;
            }
            // The object stores are listed once signed in, even before one is chosen.
            string database = ctlDatabase.Text;
            ctlDatabase.Items.Clear();
            foreach (Database store in _connection.GetDatabases())
                ctlDatabase.Items.Add(store.Name);
            ctlDatabase.Text = database;
            FillClasses();
            if (error != null && ctlDatabase.Items.Count == 0)
                MessageBox.Show(this, error.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>Shows the rule chosen in the tree; the one shown before keeps its values.</summary>
        private void ctlTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            StoreRule();
            _rule = e.Node.Tag as Config.Rule;
            if (_rule == null)
                return;
            ctlType.Text = _rule.ObjectType.ToLower();
            ctlClass.Text = _rule.ObjectClass;
            ctlPath.Text = _rule.Path;
            ctlName.Text = _rule.Name;
            ctlCheckin.SelectedIndex = _rule.Checkin > 0 ? 1 : 0;
            ctlOverwrite.SelectedIndex = Math.Max(0, Math.Min(3, (int) _rule.Overwrite));
            ctlAnchor.Checked = _rule.Anchor == 1;
            ctlAutoClassify.Checked = _rule.AutoClassify;
            ctlFields.Rows.Clear();
            foreach (Field field in _rule.Fields)
                ctlFields.Rows.Add(field.Label, field.Value);
        }

        private void StoreRule()
        {
            if (_rule == null)
                return;
            _rule.SetAttribute("type", ctlType.Text);
            _rule.SetAttribute("class", ctlClass.Text.Trim());
            _rule.SetAttribute("path", ctlPath.Text.Trim());
            _rule.SetAttribute("name", ctlName.Text.Trim());
            _rule.SetAttribute("checkin", ctlCheckin.SelectedIndex.ToString());
            _rule.SetAttribute("overwrite", Math.Max(0, ctlOverwrite.SelectedIndex).ToString());
            _rule.SetAttribute("anchor", ctlAnchor.Checked ? "1" : "0");
            _rule.SetAttribute("autoClassify", ctlAutoClassify.Checked ? "1" : "0");
            _rule.Fields.Clear();
            foreach (DataGridViewRow row in ctlFields.Rows)
                if (!row.IsNewRow && !string.IsNullOrEmpty(row.Cells[0].Value as string))
                    _rule.Fields.Add(new Field((string) row.Cells[0].Value, row.Cells[1].Value as string ?? ""));
        }

        /// <summary>The classes of the chosen object type, when connected.</summary>
        private void FillClasses()
        {
            ctlClass.Items.Clear();
            if (!_connection.IsConnected() || string.IsNullOrEmpty(ctlType.Text))
                return;
            try
            {
                foreach (ObjectClass objectClass in _connection.GetObjectClasses(ctlType.Text))
                    ctlClass.Items.Add(objectClass.Id);
            }
            catch (Exception exception)
            {
                Logger.TraceException(exception);
            }
        }

        /// <summary>Adds a field row for each property of the class that the rule has no field for.</summary>
        private void btnProperties_Click(object sender, EventArgs e)
        {
            try
            {
                ApplyConnection();
                var labels = ctlFields.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value as string).ToList();
                foreach (IndexField field in _connection.GetIndexFields(ctlClass.Text.Trim()))
                    if (!labels.Contains(field.Id))
                        ctlFields.Rows.Add(field.Id, "");
            }
            catch (Exception exception)
            {
                MessageBox.Show(this, exception.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            ApplyConnection();
            DlgBrowse dlg = new DlgBrowse();
            dlg.Init(_connection);
            // The rule's path is a folder path as written, not an expression.
            if (dlg.ShowDialog() == DialogResult.OK)
                ctlPath.Text = dlg.GetFolder().Trim('"');
        }

        private void btnName_Click(object sender, EventArgs e)
        {
            DlgScripting dlg = new DlgScripting();
            dlg.Init(_config, ctlName.Text);
            if (dlg.ShowDialog() == DialogResult.OK)
                ctlName.Text = dlg.Value;
        }

        private RuleSetBase SelectedRuleSet()
        {
            TreeNode node = ctlTree.SelectedNode;
            if (node == null)
                return _connection.RuleSets.Count > 0 ? _connection.RuleSets[0] : null;
            return (node.Parent ?? node).Tag as RuleSetBase;
        }

        private void btnAddRuleSet_Click(object sender, EventArgs e)
        {
            RuleSetBase ruleSet = _connection.CreateRuleSet();
            ruleSet.Name = "(Default)";
            DlgRuleSet dlg = new DlgRuleSet();
            dlg.Init(_config, ruleSet);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                ruleSet.Id = _connection.RuleSets.Count;
                _connection.RuleSets.Add(ruleSet);
                FillTree();
            }
        }

        private void btnAddRule_Click(object sender, EventArgs e)
        {
            RuleSetBase ruleSet = SelectedRuleSet();
            if (ruleSet == null)
                return;
            StoreRule();
            _rule = null;
            RuleBase rule = ruleSet.CreateRule();
            rule.Id = ruleSet.Rules.Count;
            ruleSet.Rules.Add(rule);
            FillTree();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            TreeNode node = ctlTree.SelectedNode;
            if (node == null)
                return;
            _rule = null;
            if (node.Tag is RuleBase rule)
                ((RuleSetBase) node.Parent.Tag).Rules.Remove(rule);
            else
                _connection.RuleSets.Remove((RuleSetBase) node.Tag);
            FillTree();
        }

        private void btnTypes_Click(object sender, EventArgs e)
        {
            DlgTypes dlg = new DlgTypes();
            dlg.Init(_config);
            dlg.ShowDialog();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            StoreRule();
            ApplyConnection();
            _config.WriteConfig();
            DialogResult = DialogResult.OK;
        }

        private T AddField<T>(string label, int left, int top, int width, T control) where T : Control
        {
            Controls.Add(new Label { Text = label, Left = left, Top = top + 3, Width = 90 });
            control.SetBounds(left + 93, top, width, 22);
            Controls.Add(control);
            return control;
        }

        private Button AddButton(string text, int left, int top, EventHandler click)
        {
            Button button = new Button { Text = text, Left = left, Top = top, Width = 90 };
            if (click != null)
                button.Click += click;
            Controls.Add(button);
            return button;
        }

        private void InitializeComponent()
        {
            Name = "DlgSetup";
            Text = "FileNet";
            ClientSize = new System.Drawing.Size(760, 470);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;

            ctlServer = AddField("Server", 12, 12, 280, new TextBox());
            ctlUsername = AddField("Username", 12, 40, 280, new TextBox());
            ctlPassword = AddField("Password", 12, 68, 280, new TextBox { UseSystemPasswordChar = true });
            ctlDatabase = AddField("Object store", 12, 96, 280, new ComboBox());
            AddButton("Connect", 400, 94, btnConnect_Click);

            ctlTree = new TreeView { Left = 12, Top = 130, Width = 250, Height = 290, HideSelection = false };
            ctlTree.AfterSelect += ctlTree_AfterSelect;
            Controls.Add(ctlTree);
            AddButton("Add rule set", 270, 130, btnAddRuleSet_Click);
            AddButton("Add rule", 270, 160, btnAddRule_Click);
            AddButton("Delete", 270, 190, btnDelete_Click);
            AddButton("Types", 270, 220, btnTypes_Click);

            ctlType = AddField("Type", 370, 130, 180, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            ctlType.Items.AddRange(new object[] { "folder", "document" });
            ctlType.SelectedIndexChanged += (s, e) => FillClasses();
            ctlClass = AddField("Class", 370, 158, 180, new ComboBox());
            AddButton("Properties", 650, 156, btnProperties_Click);
            ctlPath = AddField("Path", 370, 186, 180, new TextBox());
            AddButton("Browse...", 650, 184, btnBrowse_Click);
            ctlName = AddField("Name", 370, 214, 180, new TextBox());
            AddButton("Edit...", 650, 212, btnName_Click);
            ctlCheckin = AddField("Check-in", 370, 242, 180, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            ctlCheckin.Items.AddRange(new object[] { "Major version", "Minor version" });
            ctlOverwrite = AddField("Overwrite", 370, 270, 180, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            ctlOverwrite.Items.AddRange(OverwriteModes);
            ctlAnchor = AddField("Anchor", 370, 298, 180, new CheckBox { Text = "Name is an id" });
            ctlAutoClassify = AddField("Classify", 370, 326, 180, new CheckBox { Text = "Auto-classify" });
            ctlFields = new DataGridView { Left = 370, Top = 354, Width = 375, Height = 66, AllowUserToAddRows = true, RowHeadersVisible = false };
            ctlFields.Columns.Add("label", GlobalResources.Label);
            ctlFields.Columns.Add("value", GlobalResources.Value);
            ctlFields.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Controls.Add(ctlFields);

            Button btnOk = AddButton("OK", 560, 432, btnOk_Click);
            Button btnCancel = AddButton("Cancel", 656, 432, null);
            btnCancel.DialogResult = DialogResult.Cancel;
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }
    }
}
