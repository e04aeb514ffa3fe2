using System;
using System.Windows.Forms;
using DrareNo.Base;

namespace DrareNo.ToolBox
{
	/// <summary>
	/// The configuration tree: connections (their server folder), rule sets and rules. A rule is
	/// added with its kind (folder, file, signal, command, connector) and edited in the dialog of
	/// that kind. OK writes the configuration file.
	/// </summary>
	class DlgSetup : Form
	{
		private static readonly string[] RuleTypes = {"folder", "file", "signal", "command", "connector"};

		private Config _config;
		private TreeView ctlTree;
		private ToolStrip toolStrip1;
		private ToolStripSplitButton btnAdd;
		private ToolStripMenuItem btnAddConnection;
		private ToolStripMenuItem btnAddRuleSet;
		private ToolStripMenuItem btnAddRule;
		private ToolStripButton btnModify;
		private ToolStripButton btnDelete;
		private ToolStripButton btnMoveUp;
		private ToolStripButton btnMoveDown;
		private ToolStripButton btnIndexing;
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
			foreach (ConnectionBase connection in config.Connections)
				AddNode(ctlTree.Nodes, connection);
			ctlTree.ExpandAll();
			UpdateControls();
		}

		/// <summary>Rebuilds a tree node's text and children from the model object in its Tag.</summary>
		private void FillTree(TreeNode treeRoot)
		{
			Node node = (Node)treeRoot.Tag;
			treeRoot.Text = GetName(node);
			treeRoot.Nodes.Clear();
			if (node.GetNodeType() == NodeType.Connection)
			{
				foreach (RuleSetBase rs in ((Config.Connection)node).RuleSets)
				{
					TreeNode tn = new TreeNode() { Tag = rs };
					FillTree(tn);
					treeRoot.Nodes.Add(tn);
				}
			}
			if (node.GetNodeType() == NodeType.RuleSet)
			{
				foreach (RuleBase rule in ((Config.RuleSet)node).Rules)
					treeRoot.Nodes.Add(new TreeNode(GetName(rule)) { Tag = rule });
			}
		}

		private void AddNode(TreeNodeCollection nodes, Node node)
		{
			TreeNode tn = new TreeNode() { Tag = node };
			FillTree(tn);
			nodes.Add(tn);
			ctlTree.SelectedNode = tn;
		}

		private static string GetName(Node node)
		{
			if (node.GetNodeType() == NodeType.Connection)
			{
				Config.Connection connection = (Config.Connection)node;
				return connection.GetDisplayName() + " [" + connection.Server + "]";
			}
			if (node.GetNodeType() == NodeType.RuleSet)
				return ((Config.RuleSet)node).GetDisplayName();
			Config.Rule rule = (Config.Rule)node;
			return rule.ObjectType + ": " + rule.Path + " : " + rule.Name;
		}

		public void UpdateControls()
		{
			Node node = (Node)ctlTree.SelectedNode?.Tag;
			int index = ctlTree.SelectedNode?.Index ?? -1;
			int count = ctlTree.SelectedNode?.Parent?.Nodes.Count ?? 0;
			btnAddRuleSet.Enabled = node != null;
			btnAddRule.Enabled = node != null && node.GetNodeType() != NodeType.Connection;
			btnModify.Enabled = node != null;
			btnDelete.Enabled = node != null;
			btnMoveUp.Enabled = node != null && node.GetNodeType() == NodeType.Rule && index > 0;
			btnMoveDown.Enabled = node != null && node.GetNodeType() == NodeType.Rule && index < count - 1;
		}

		/// <summary>Opens the dialog of the rule's kind; true when it was closed with OK.</summary>
		private bool EditRule(Config.Connection connection, Config.RuleSet ruleSet, Config.Rule rule)
		{
			if (rule.ObjectType.Equals("command"))
			{
				DlgRuleCommand dlg = new DlgRuleCommand();
				dlg.Init(_config, connection, ruleSet, rule);
				return dlg.ShowDialog() == DialogResult.OK;
			}
			if (rule.ObjectType.Equals("connector"))
			{
				DlgRuleConnector dlg = new DlgRuleConnector();
				dlg.Init(_config, connection, ruleSet, rule);
				return dlg.ShowDialog() == DialogResult.OK;
			}
			DlgRule dlgRule = new DlgRule();
			dlgRule.Init(_config, connection, ruleSet, rule);
			return dlgRule.ShowDialog() == DialogResult.OK;
		}

		/// <summary>The connection's server is the folder the rules start from.</summary>
		private bool EditConnection(Config.Connection connection)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = connection.Server })
			{
				if (dialog.ShowDialog() != DialogResult.OK)
					return false;
				connection.SetAttribute("server", dialog.SelectedPath);
				return true;
			}
		}

		private void AddConnection()
		{
			try
			{
				Config.Connection conn = new Config.Connection(_config);
				if (EditConnection(conn))
				{
					_config.Connections.Add(conn);
					AddNode(ctlTree.Nodes, conn);
				}
			}
			catch (Exception ex)
			{
				_config.Err(ErrorCode.Exception, "DrareNo.ToolBox.DlgSetup.AddConnection", ex);
			}
		}

		private void AddRuleSet()
		{
			try
			{
				TreeNode root = ctlTree.SelectedNode;
				while (((Node)root.Tag).GetNodeType() != NodeType.Connection)
					root = root.Parent;
				Config.RuleSet ruleSet = new Config.RuleSet(_config);
				DlgRuleSet dlg = new DlgRuleSet();
				dlg.Init(_config, ruleSet);
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					((Config.Connection)root.Tag).RuleSets.Add(ruleSet);
					AddNode(root.Nodes, ruleSet);
				}
			}
			catch (Exception ex)
			{
				_config.Err(ErrorCode.Exception, "DrareNo.ToolBox.DlgSetup.AddRuleSet", ex);
			}
		}

		private void AddRule(string type)
		{
			try
			{
				TreeNode root = ctlTree.SelectedNode;
				if (((Node)root.Tag).GetNodeType() == NodeType.Rule)
					root = root.Parent;
				Config.RuleSet ruleSet = (Config.RuleSet)root.Tag;
				Config.Rule rule = new Config.Rule(_config) { ObjectType = type };
				if (EditRule((Config.Connection)root.Parent.Tag, ruleSet, rule))
				{
					ruleSet.Rules.Add(rule);
					AddNode(root.Nodes, rule);
				}
			}
			catch (Exception ex)
			{
				_config.Err(ErrorCode.Exception, "DrareNo.ToolBox.DlgSetup.AddRule", ex);
			}
		}

		private void Modify()
		{
			try
			{
				TreeNode tn = ctlTree.SelectedNode;
				if (tn == null)
					return;
				Node node = (Node)tn.Tag;
				bool ok;
				if (node.GetNodeType() == NodeType.Connection)
					ok = EditConnection((Config.Connection)node);
				else if (node.GetNodeType() == NodeType.RuleSet)
				{
					DlgRuleSet dlg = new DlgRuleSet();
					dlg.Init(_config, (Config.RuleSet)node);
					ok = dlg.ShowDialog() == DialogResult.OK;
				}
				else
					ok = EditRule((Config.Connection)tn.Parent.Parent.Tag, (Config.RuleSet)tn.Parent.Tag, (Config.Rule)node);
				if (ok)
					tn.Text = GetName(node);
			}
			catch (Exception ex)
			{
				_config.Err(ErrorCode.Exception, "DrareNo.ToolBox.DlgSetup.Modify", ex);
			}
		}

		/// <summary>Tree positions follow the model lists, so the node's index is the model index.</summary>
		private void btnDelete_Click(object sender, EventArgs e)
		{
			try
			{
				TreeNode tn = ctlTree.SelectedNode;
				Node node = (Node)tn.Tag;
				int index = tn.Index;
				if (node.GetNodeType() == NodeType.Connection)
					_config.Connections.RemoveAt(index);
				else if (node.GetNodeType() == NodeType.RuleSet)
					((Config.Connection)tn.Parent.Tag).RuleSets.RemoveAt(index);
				else
					((Config.RuleSet)tn.Parent.Tag).Rules.RemoveAt(index);
				tn.Remove();
				UpdateControls();
			}
			catch (Exception ex)
			{
				_config.Err(ErrorCode.Exception, "DrareNo.ToolBox.DlgSetup.btnDelete_Click", ex);
			}
		}

		/// <summary>Swaps the selected rule with the one before (-1) or after (+1) it.</summary>
		private void Move(int offset)
		{
			try
			{
				TreeNode tn = ctlTree.SelectedNode;
				TreeNode root = tn.Parent;
				int index = tn.Index;
				int first = Math.Min(index, index + offset);
				((Config.RuleSet)root.Tag).Rules.Reverse(first, 2);
				tn.Remove();
				root.Nodes.Insert(index + offset, tn);
				ctlTree.SelectedNode = tn;
				UpdateControls();
			}
			catch (Exception ex)
			{
				_config.Err(ErrorCode.Exception, "DrareNo.ToolBox.DlgSetup.Move", ex);
			}
		}

		private void btnIndexing_Click(object sender, EventArgs e)
		{
			try
			{
				DlgTypes dlg = new DlgTypes();
				dlg.Init(_config);
				dlg.ShowDialog();
			}
			catch (Exception ex)
			{
				_config.Err(ErrorCode.Exception, "DrareNo.ToolBox.DlgSetup.btnIndexing_Click", ex);
			}
		}

		/// <summary>Only this writes the configuration; Cancel closes without writing.</summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			_config.WriteConfig();
			DialogResult = DialogResult.OK;
			Dispose();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Dispose();
		}

		private void InitializeComponent()
		{
			this.ctlTree = new TreeView();
			this.toolStrip1 = new ToolStrip();
			this.btnAdd = new ToolStripSplitButton();
			this.btnAddConnection = new ToolStripMenuItem();
			this.btnAddRuleSet = new ToolStripMenuItem();
			this.btnAddRule = new ToolStripMenuItem();
			this.btnModify = new ToolStripButton();
			this.btnDelete = new ToolStripButton();
			this.btnMoveUp = new ToolStripButton();
			this.btnMoveDown = new ToolStripButton();
			this.btnIndexing = new ToolStripButton();
			this.pnlBottom = new Panel();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.btnAdd.Text = "Add";
			this.btnAdd.DropDownItems.AddRange(new ToolStripItem[] { this.btnAddConnection, this.btnAddRuleSet, this.btnAddRule });
			this.btnAdd.ButtonClick += (s, e) => this.btnAdd.ShowDropDown();
			this.btnAddConnection.Text = "Connection...";
			this.btnAddConnection.Click += (s, e) => AddConnection();
			this.btnAddRuleSet.Text = "Rule set...";
			this.btnAddRuleSet.Click += (s, e) => AddRuleSet();
			this.btnAddRule.Text = "Rule";
			foreach (string type in RuleTypes)
			{
				string t = type;
				this.btnAddRule.DropDownItems.Add(type + "...", null, (s, e) => AddRule(t));
			}
			this.btnModify.Text = "Modify";
			this.btnModify.Click += (s, e) => Modify();
			this.btnDelete.Text = "Delete";
			this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
			this.btnMoveUp.Text = "Up";
			this.btnMoveUp.Click += (s, e) => Move(-1);
			this.btnMoveDown.Text = "Down";
			this.btnMoveDown.Click += (s, e) => Move(1);
			this.btnIndexing.Text = "Types...";
			this.btnIndexing.Click += new EventHandler(this.btnIndexing_Click);
			this.toolStrip1.Items.AddRange(new ToolStripItem[] {
				this.btnAdd, new ToolStripSeparator(), this.btnModify, this.btnDelete, new ToolStripSeparator(),
				this.btnMoveUp, this.btnMoveDown, new ToolStripSeparator(), this.btnIndexing });
			this.toolStrip1.Dock = DockStyle.Top;
			// 
			// ctlTree
			// 
			this.ctlTree.Dock = DockStyle.Fill;
			this.ctlTree.HideSelection = false;
			this.ctlTree.AfterSelect += (s, e) => UpdateControls();
			this.ctlTree.DoubleClick += (s, e) => Modify();
			// 
			// pnlBottom
			// 
			this.pnlBottom.Dock = DockStyle.Bottom;
			this.pnlBottom.Height = 40;
			this.btnOK.Text = "OK";
			this.btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnOK.SetBounds(340, 8, 75, 23);
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnCancel.SetBounds(421, 8, 75, 23);
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			this.pnlBottom.Controls.Add(this.btnOK);
			this.pnlBottom.Controls.Add(this.btnCancel);
			// 
			// DlgSetup
			// 
			this.ClientSize = new System.Drawing.Size(508, 400);
			this.Controls.Add(this.ctlTree);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.pnlBottom);
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Toolbox - Setup";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
