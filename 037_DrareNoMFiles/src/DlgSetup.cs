using System;
using System.Windows.Forms;
using DrareNo.Base;

namespace DrareNo.MFiles
{
    /// <summary>
    /// The setup dialog OutputApi.Setup opens: the tree of connections, their rule sets and rules.
    /// Add, Modify and Delete act on the selected node (DlgConnection, DlgRuleSet, DlgRule); OK
    /// writes the configuration, Cancel leaves the file as it was.
    /// </summary>
    internal class DlgSetup : Form
    {
        private Config _config;

        private TreeView ctlTree;
        private ToolStrip toolStrip1;
        private ToolStripButton btnAddConnection;
        private ToolStripButton btnAddRuleSet;
        private ToolStripButton btnAddRule;
        private ToolStripButton btnModify;
        private ToolStripButton btnDelete;
        private Panel pnlBottom;
        private Button btnOK;
        private Button btnCancel;

        public DlgSetup()
        {
            InitializeComponent();
        }

        public void Init(Config config)
        {
            _config = config;
            Text = config.Title;
            foreach (ConnectionBase connection in config.Connections)
            {
                ctlTree.Nodes.Add(FillTree(new TreeNode { Tag = connection }));
            }
            UpdateControls();
        }

        /// <summary>Sets a node's text from its model object and rebuilds its children.</summary>
        private TreeNode FillTree(TreeNode treeNode)
        {
            Node node = (Node)treeNode.Tag;
            treeNode.Nodes.Clear();
            switch (node.GetNodeType())
            {
                case NodeType.Connection:
                    treeNode.Text = ((Config.Connection)node).GetDisplayName();
                    foreach (RuleSetBase ruleSet in ((Config.Connection)node).RuleSets)
                    {
                        treeNode.Nodes.Add(FillTree(new TreeNode { Tag = ruleSet }));
                    }
                    break;
                case NodeType.RuleSet:
                    treeNode.Text = ((Config.RuleSet)node).GetDisplayName();
                    foreach (RuleBase rule in ((Config.RuleSet)node).Rules)
                    {
                        treeNode.Nodes.Add(FillTree(new TreeNode { Tag = rule }));
                    }
                    break;
                default:
                    Config.Rule r = (Config.Rule)node;
                    treeNode.Text = String.IsNullOrEmpty(r.Name) ? r.ObjectType + "/" + r.ObjectClass : r.Name;
                    break;
            }
            return treeNode;
        }

        /// <summary>The selected node, or its ancestor of the given kind.</summary>
        private TreeNode Selected(NodeType type)
        {
            TreeNode treeNode = ctlTree.SelectedNode;
            while (treeNode != null && ((Node)treeNode.Tag).GetNodeType() != type)
            {
                treeNode = treeNode.Parent;
            }
            return treeNode;
        }

        public void UpdateControls()
        {
            btnAddRuleSet.Enabled = Selected(NodeType.Connection) != null;
            btnAddRule.Enabled = Selected(NodeType.RuleSet) != null;
            btnModify.Enabled = ctlTree.SelectedNode != null;
            btnDelete.Enabled = ctlTree.SelectedNode != null;
        }

        private void btnAddConnection_Click(object sender, EventArgs e)
        {
            try
            {
                Config.Connection connection = new Config.Connection(_config);
                DlgConnection dlg = new DlgConnection();
                dlg.Init(_config, connection);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    _config.Connections.Add(connection);
                    TreeNode tn = FillTree(new TreeNode { Tag = connection });
                    ctlTree.Nodes.Add(tn);
                    ctlTree.SelectedNode = tn;
                }
            }
            catch (Exception ex)
            {
                _config.Err(ErrorCode.Exception, "DrareNo.MFiles.DlgSetup.AddConnection", ex);
            }
        }

        private void btnAddRuleSet_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode root = Selected(NodeType.Connection);
                Config.RuleSet ruleSet = new Config.RuleSet(_config);
                DlgRuleSet dlg = new DlgRuleSet();
                dlg.Init(_config, ruleSet);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    ((Config.Connection)root.Tag).RuleSets.Add(ruleSet);
                    TreeNode tn = FillTree(new TreeNode { Tag = ruleSet });
                    root.Nodes.Add(tn);
                    ctlTree.SelectedNode = tn;
                }
            }
            catch (Exception ex)
            {
                _config.Err(ErrorCode.Exception, "DrareNo.MFiles.DlgSetup.AddRuleSet", ex);
            }
        }

        private void btnAddRule_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode root = Selected(NodeType.RuleSet);
                Config.Rule rule = new Config.Rule(_config);
                DlgRule dlg = new DlgRule();
                dlg.Init(_config, (Config.Connection)root.Parent.Tag, rule);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    ((Config.RuleSet)root.Tag).Rules.Add(rule);
                    TreeNode tn = FillTree(new TreeNode { Tag = rule });
                    root.Nodes.Add(tn);
                    ctlTree.SelectedNode = tn;
                }
            }
            catch (Exception ex)
            {
                _config.Err(ErrorCode.Exception, "DrareNo.MFiles.DlgSetup.AddRule", ex);
            }
        }

        private void btnModify_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode tn = ctlTree.SelectedNode;
                if (tn == null)
                {
                    return;
                }
                Form dlg;
                switch (((Node)tn.Tag).GetNodeType())
                {
                    case NodeType.Connection:
                        DlgConnection dlgConnection = new DlgConnection();
                        dlgConnection.Init(_config, (Config.Connection)tn.Tag);
                        dlg = dlgConnection;
                        break;
                    case NodeType.RuleSet:
                        DlgRuleSet dlgRuleSet = new DlgRuleSet();
                        dlgRuleSet.Init(_config, (Config.RuleSet)tn.Tag);
                        dlg = dlgRuleSet;
                        break;
                    default:
                        DlgRule dlgRule = new DlgRule();
                        dlgRule.Init(_config, (Config.Connection)tn.Parent.Parent.Tag, (Config.Rule)tn.Tag);
                        dlg = dlgRule;
                        break;
                }
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    FillTree(tn);
                }
            }
            catch (Exception ex)
            {
                _config.Err(ErrorCode.Exception, "DrareNo.MFiles.DlgSetup.Modify", ex);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            TreeNode tn = ctlTree.SelectedNode;
            if (tn == null || MessageBox.Show(this, tn.Text, "Delete", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            switch (((Node)tn.Tag).GetNodeType())
            {
                case NodeType.Connection:
                    _config.Connections.Remove((Config.Connection)tn.Tag);
                    break;
                case NodeType.RuleSet:
                    ((Config.Connection)tn.Parent.Tag).RuleSets.Remove((Config.RuleSet)tn.Tag);
                    break;
                default:
                    ((Config.RuleSet)tn.Parent.Tag).Rules.Remove((Config.Rule)tn.Tag);
                    break;
            }
            tn.Remove();
            UpdateControls();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            _config.WriteConfig();
            DialogResult = DialogResult.OK;
            Dispose();
        }

        private void InitializeComponent()
        {
            ctlTree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
            btnAddConnection = new ToolStripButton("Add connection");
            btnAddRuleSet = new ToolStripButton("Add rule set");
            btnAddRule = new ToolStripButton("Add rule");
            btnModify = new ToolStripButton("Modify");
            btnDelete = new ToolStripButton("Delete");
            toolStrip1 = new ToolStrip(btnAddConnection, btnAddRuleSet, btnAddRule, new ToolStripSeparator(), btnModify, btnDelete);
            btnOK = new Button { Text = "OK", Anchor = AnchorStyles.Right | AnchorStyles.Bottom, Location = new System.Drawing.Point(300, 8) };
            btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Right | AnchorStyles.Bottom, Location = new System.Drawing.Point(385, 8) };
            pnlBottom = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            pnlBottom.Controls.Add(btnOK);
            pnlBottom.Controls.Add(btnCancel);

            btnAddConnection.Click += btnAddConnection_Click;
            btnAddRuleSet.Click += btnAddRuleSet_Click;
            btnAddRule.Click += btnAddRule_Click;
            btnModify.Click += btnModify_Click;
            btnDelete.Click += btnDelete_Click;
            btnOK.Click += btnOK_Click;
            ctlTree.AfterSelect += (sender, e) => UpdateControls();
            ctlTree.NodeMouseDoubleClick += (sender, e) => btnModify_Click(sender, e);

            ClientSize = new System.Drawing.Size(470, 400);
            Controls.Add(ctlTree);
            Controls.Add(toolStrip1);
            Controls.Add(pnlBottom);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
