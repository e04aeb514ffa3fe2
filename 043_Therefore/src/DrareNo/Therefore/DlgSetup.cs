using System;
using System.Windows.Forms;

using DrareNo.Base;

namespace DrareNo.Therefore
{
    /// <summary>
    /// Sets up the connection (server, user, password, tenant), its rule sets and their rules, and
    /// the host types; OK writes the configuration.
    /// </summary>
    internal class DlgSetup : Form
    {
        private Config _config;
        private Config.Connection _connection;

        private TextBox ctlServer;
        private TextBox ctlUsername;
        private TextBox ctlPassword;
        private TextBox ctlTenant;
        private TreeView ctlTree;
        private Button btnAddRuleSet;
        private Button btnAddRule;
        private Button btnModify;
        private Button btnDelete;
        private Button btnTypes;
        private Button btnOk;
        private Button btnCancel;

        public DlgSetup()
        {
            InitializeComponent();
        }

        public void Init( Config config)
        {
            _config = config;
            // One connection is set up; a configuration without any gets one.
            if( config.Connections.Count == 0)
                config.Connections.Add( new Config.Connection( config));
            _connection = (Config.Connection)config.Connections[ 0];

            ctlServer.Text = _connection.Server;
            ctlUsername.Text = _connection.Username;
            ctlPassword.Text = _connection.Password;
            ctlTenant.Text = _connection.Tenant;
            FillTree();
        }

        private void FillTree()
        {
            ctlTree.Nodes.Clear();
            foreach( RuleSetBase ruleSet in _connection.RuleSets)
            {
                TreeNode node = ctlTree.Nodes.Add( ruleSet.Name);
                node.Tag = ruleSet;
                foreach( RuleBase rule in ruleSet.Rules)
                    node.Nodes.Add( new TreeNode( ((Config.Rule)rule).Path + " " + ((Config.Rule)rule).ObjectType) { Tag = rule });
            }
            ctlTree.ExpandAll();
        }

        /// <summary>
        /// The connection's values go through SetAttribute, so its wrapper gets them too; the
        /// password attribute is read encrypted.
        /// </summary>
        private void ApplyConnection()
        {
            _connection.SetAttribute( "server", ctlServer.Text.Trim());
            _connection.SetAttribute( "username", ctlUsername.Text.Trim());
            _connection.SetAttribute( "password", Crypto.Encrypt( ctlPassword.Text));
            _connection.SetAttribute( "tenant", ctlTenant.Text.Trim());
        }

        private RuleSetBase SelectedRuleSet()
        {
            TreeNode node = ctlTree.SelectedNode;
            if( node == null)
                return _connection.RuleSets.Count > 0 ? _connection.RuleSets[ 0] : null;
            return (node.Parent ?? node).Tag as RuleSetBase;
        }

        private void btnAddRuleSet_Click( object sender, EventArgs e)
        {
            RuleSetBase ruleSet = _connection.CreateRuleSet();
            ruleSet.Name = "(Default)";
            DlgRuleSet dlg = new DlgRuleSet();
            dlg.Init( _config, ruleSet);
            if( dlg.ShowDialog() == DialogResult.OK)
            {
                ruleSet.Id = _connection.RuleSets.Count;
                _connection.RuleSets.Add( ruleSet);
                FillTree();
            }
        }

        private void btnAddRule_Click( object sender, EventArgs e)
        {
            RuleSetBase ruleSet = SelectedRuleSet();
            if( ruleSet == null)
                return;
            // The rule dialog browses the server, so it works on the connection as now entered.
            ApplyConnection();
            Config.Rule rule = (Config.Rule)ruleSet.CreateRule();
            DlgRule dlg = new DlgRule();
            dlg.Init( _config, _connection, rule);
            if( dlg.ShowDialog() == DialogResult.OK)
            {
                rule.Id = ruleSet.Rules.Count;
                ruleSet.Rules.Add( rule);
                FillTree();
            }
        }

        private void btnModify_Click( object sender, EventArgs e)
        {
            TreeNode node = ctlTree.SelectedNode;
            if( node == null)
                return;
            if( node.Tag is Config.Rule rule)
            {
                ApplyConnection();
                DlgRule dlg = new DlgRule();
                dlg.Init( _config, _connection, rule);
                if( dlg.ShowDialog() == DialogResult.OK)
                    FillTree();
            }
            else if( node.Tag is RuleSetBase ruleSet)
            {
                DlgRuleSet dlg = new DlgRuleSet();
                dlg.Init( _config, ruleSet);
                if( dlg.ShowDialog() == DialogResult.OK)
                    FillTree();
            }
        }

        private void btnDelete_Click( object sender, EventArgs e)
        {
            TreeNode node = ctlTree.SelectedNode;
            if( node == null)
                return;
            if( node.Tag is RuleBase rule)
                ((RuleSetBase)node.Parent.Tag).Rules.Remove( rule);
            else
                _connection.RuleSets.Remove( (RuleSetBase)node.Tag);
            FillTree();
        }

        private void btnTypes_Click( object sender, EventArgs e)
        {
            DlgTypes dlg = new DlgTypes();
            dlg.Init( _config);
            dlg.ShowDialog();
        }

        private void btnOk_Click( object sender, EventArgs e)
        {
            ApplyConnection();
            _config.WriteConfig();
            DialogResult = DialogResult.OK;
        }

        private TextBox AddField( string label, int top, bool password)
        {
            Controls.Add( new Label { Text = label, Left = 12, Top = top + 3, Width = 90 });
            TextBox box = new TextBox { Left = 105, Top = top, Width = 300, UseSystemPasswordChar = password };
            Controls.Add( box);
            return box;
        }

        private Button AddButton( string text, int left, int top, EventHandler click)
        {
            Button button = new Button { Text = text, Left = left, Top = top, Width = 90 };
            button.Click += click;
            Controls.Add( button);
            return button;
        }

        private void InitializeComponent()
        {
            Text = "Therefore";
            ClientSize = new System.Drawing.Size( 520, 400);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;

            ctlServer = AddField( "Server", 12, false);
            ctlUsername = AddField( "Username", 40, false);
            ctlPassword = AddField( "Password", 68, true);
            ctlTenant = AddField( "Tenant", 96, false);

            ctlTree = new TreeView { Left = 12, Top = 130, Width = 393, Height = 220, HideSelection = false };
            ctlTree.DoubleClick += btnModify_Click;
            Controls.Add( ctlTree);

            btnAddRuleSet = AddButton( "Add rule set", 418, 130, btnAddRuleSet_Click);
            btnAddRule = AddButton( "Add rule", 418, 160, btnAddRule_Click);
            btnModify = AddButton( "Modify", 418, 190, btnModify_Click);
            btnDelete = AddButton( "Delete", 418, 220, btnDelete_Click);
            btnTypes = AddButton( "Types", 418, 250, btnTypes_Click);
            btnOk = AddButton( "OK", 320, 362, btnOk_Click);
            btnCancel = AddButton( "Cancel", 418, 362, null);
            btnCancel.DialogResult = DialogResult.Cancel;
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }
    }
}
