using System;
using System.Drawing;
using System.Windows.Forms;
using DrareNo.Base;

namespace DrareNo.FTP
{
	/// <summary>
	/// Edits the whole configuration: connections (DlgConnection), their rule sets (DlgRuleSet)
	/// and rules (type, name, path, overwrite, edited in place). OK writes the configuration file.
	/// </summary>
	internal class DlgSetup : Form
	{
		private TreeView ctlTree;
		private Button btnAddConnection;
		private Button btnAddRuleSet;
		private Button btnAddRule;
		private Button btnModify;
		private Button btnDelete;
		private Button btnOk;
		private Button btnCancel;
		private GroupBox gbxRule;
		private ComboBox cbxType;
		private TextBox ctlName;
		private TextBox ctlPath;
		private ComboBox cbxOverwrite;

		private Config _config;
		private bool _loading;

		public DlgSetup()
		{
			InitializeComponent();
		}

		public void Init(Config config)
		{
			_config = config;
			FillTree();
			UpdateControls();
		}

		private void FillTree()
		{
			ctlTree.Nodes.Clear();
			foreach (Config.Connection connection in _config.Connections)
			{
				var connectionNode = ctlTree.Nodes.Add(connection.GetDisplayName());
				connectionNode.Tag = connection;
				foreach (var ruleSet in connection.RuleSets)
				{
					var ruleSetNode = connectionNode.Nodes.Add(ruleSet.GetDisplayName());
					ruleSetNode.Tag = ruleSet;
					foreach (Config.Rule rule in ruleSet.Rules)
						ruleSetNode.Nodes.Add(new TreeNode(RuleText(rule)) { Tag = rule });
				}
			}
			ctlTree.ExpandAll();
		}

		private static string RuleText(Config.Rule rule)
		{
			return rule.ObjectType + ": " + (rule.Name.Length > 0 ? rule.Name : rule.ObjectType == "folder" ? "name" : "filename");
		}

		private void UpdateControls()
		{
			var tag = ctlTree.SelectedNode?.Tag;
			btnAddRuleSet.Enabled = tag is Config.Connection;
			btnAddRule.Enabled = tag is Config.RuleSet;
			btnModify.Enabled = tag is Config.Connection || tag is Config.RuleSet;
			btnDelete.Enabled = tag != null;

			var rule = tag as Config.Rule;
			gbxRule.Enabled = rule != null;
			_loading = true;
			cbxType.Text = rule?.ObjectType ?? "";
			ctlName.Text = rule?.Name ?? "";
			ctlPath.Text = rule?.Path ?? "";
			cbxOverwrite.SelectedIndex = rule == null ? -1 : Math.Max(0, Array.IndexOf(Config.Rule.Codes, rule.Overwrite));
			_loading = false;
		}

		private void btnAddConnection_Click(object sender, EventArgs e)
		{
			var connection = new Config.Connection(_config);
			var form = new DlgConnection();
			form.Init(_config, connection);
			if (form.ShowDialog() != DialogResult.OK)
				return;
			_config.Connections.Add(connection);
			FillTree();
		}

		private void btnAddRuleSet_Click(object sender, EventArgs e)
		{
			var connection = (Config.Connection)ctlTree.SelectedNode.Tag;
			var ruleSet = connection.CreateRuleSet();
			var form = new DlgRuleSet();
			form.Init(_config, ruleSet);
			if (form.ShowDialog() != DialogResult.OK)
				return;
			ruleSet.Id = connection.RuleSets.Count;
			connection.RuleSets.Add(ruleSet);
			FillTree();
		}

		private void btnAddRule_Click(object sender, EventArgs e)
		{
			var ruleSet = (Config.RuleSet)ctlTree.SelectedNode.Tag;
			var rule = ruleSet.CreateRule();
			rule.Id = ruleSet.Rules.Count;
			ruleSet.Rules.Add(rule);
			FillTree();
		}

		private void btnModify_Click(object sender, EventArgs e)
		{
			switch (ctlTree.SelectedNode?.Tag)
			{
				case Config.Connection connection:
					var dlgConnection = new DlgConnection();
					dlgConnection.Init(_config, connection);
					if (dlgConnection.ShowDialog() == DialogResult.OK)
						FillTree();
					break;
				case Config.RuleSet ruleSet:
					var dlgRuleSet = new DlgRuleSet();
					dlgRuleSet.Init(_config, ruleSet);
					if (dlgRuleSet.ShowDialog() == DialogResult.OK)
						FillTree();
					break;
			}
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			var node = ctlTree.SelectedNode;
			switch (node?.Tag)
			{
				case Config.Connection connection:
					_config.Connections.Remove(connection);
					break;
				case Config.RuleSet ruleSet:
					((Config.Connection)node.Parent.Tag).RuleSets.Remove(ruleSet);
					break;
				case Config.Rule rule:
					((Config.RuleSet)node.Parent.Tag).Rules.Remove(rule);
					break;
			}
			FillTree();
			UpdateControls();
		}

		private void ctlTree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			UpdateControls();
		}

		/// <summary>Each edit of the rule box goes straight into the selected rule.</summary>
		private void ctlRule_Changed(object sender, EventArgs e)
		{
			if (_loading || !(ctlTree.SelectedNode?.Tag is Config.Rule rule))
				return;
			rule.ObjectType = cbxType.Text;
			rule.Name = ctlName.Text;
			rule.Path = ctlPath.Text;
			if (cbxOverwrite.SelectedIndex >= 0)
				rule.Overwrite = Config.Rule.Codes[cbxOverwrite.SelectedIndex];
			ctlTree.SelectedNode.Text = RuleText(rule);
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			try
			{
				_config.WriteConfig();
				DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				_config.Err(ErrorCode.InvalidConfiguration, "Configuration not saved", ex);
				_config.DisplayLog();
			}
		}

		private void InitializeComponent()
		{
			this.ctlTree = new TreeView { Location = new Point(12, 12), Size = new Size(300, 300), HideSelection = false };
			this.btnAddConnection = new Button { Text = "Add connection", Location = new Point(320, 12), Size = new Size(140, 26) };
			this.btnAddRuleSet = new Button { Text = "Add rule set", Location = new Point(320, 44), Size = new Size(140, 26) };
			this.btnAddRule = new Button { Text = "Add rule", Location = new Point(320, 76), Size = new Size(140, 26) };
			this.btnModify = new Button { Text = "Modify", Location = new Point(320, 108), Size = new Size(140, 26) };
			this.btnDelete = new Button { Text = "Delete", Location = new Point(320, 140), Size = new Size(140, 26) };
			this.gbxRule = new GroupBox { Text = "Rule", Location = new Point(12, 320), Size = new Size(448, 130) };
			this.cbxType = new ComboBox { Location = new Point(85, 19), Size = new Size(355, 24), DropDownStyle = ComboBoxStyle.DropDownList };
			this.cbxType.Items.AddRange(new object[] { "folder", "document" });
			this.ctlName = new TextBox { Location = new Point(85, 45), Size = new Size(355, 22) };
			this.ctlPath = new TextBox { Location = new Point(85, 71), Size = new Size(355, 22) };
			this.cbxOverwrite = new ComboBox { Location = new Point(85, 97), Size = new Size(355, 24), DropDownStyle = ComboBoxStyle.DropDownList };
			this.cbxOverwrite.Items.AddRange(new object[] { "Keep existing", "Rename", "Replace (sFTP)" });
			this.gbxRule.Controls.Add(new Label { Text = "Type", Location = new Point(6, 22), AutoSize = true });
			this.gbxRule.Controls.Add(new Label { Text = GlobalResources.Name, Location = new Point(6, 48), AutoSize = true });
			this.gbxRule.Controls.Add(new Label { Text = GlobalResources.Path, Location = new Point(6, 74), AutoSize = true });
			this.gbxRule.Controls.Add(new Label { Text = "Overwrite", Location = new Point(6, 100), AutoSize = true });
			this.gbxRule.Controls.AddRange(new Control[] { this.cbxType, this.ctlName, this.ctlPath, this.cbxOverwrite });
			this.btnOk = new Button { Text = "OK", Location = new Point(304, 460), Size = new Size(75, 26) };
			this.btnCancel = new Button { Text = "Cancel", Location = new Point(385, 460), Size = new Size(75, 26), DialogResult = DialogResult.Cancel };

			this.ctlTree.AfterSelect += new TreeViewEventHandler(this.ctlTree_AfterSelect);
			this.btnAddConnection.Click += new EventHandler(this.btnAddConnection_Click);
			this.btnAddRuleSet.Click += new EventHandler(this.btnAddRuleSet_Click);
			this.btnAddRule.Click += new EventHandler(this.btnAddRule_Click);
			this.btnModify.Click += new EventHandler(this.btnModify_Click);
			this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
			this.cbxType.SelectedIndexChanged += new EventHandler(this.ctlRule_Changed);
			this.ctlName.TextChanged += new EventHandler(this.ctlRule_Changed);
			this.ctlPath.TextChanged += new EventHandler(this.ctlRule_Changed);
			this.cbxOverwrite.SelectedIndexChanged += new EventHandler(this.ctlRule_Changed);
			this.btnOk.Click += new EventHandler(this.btnOk_Click);

			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(472, 498);
			this.Controls.AddRange(new Control[] { this.ctlTree, this.btnAddConnection, this.btnAddRuleSet, this.btnAddRule, this.btnModify, this.btnDelete, this.gbxRule, this.btnOk, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "FTP setup";
		}
	}
}
