/*
 * Lets the user edit a Config of connections, rule sets and rules in a dialog: a TreeView on the
 * left mirrors that hierarchy, with each TreeNode's Tag holding its Node, and a ListView on the
 * right shows the children of the selected tree node, or the index fields of a selected rule.
 * Selecting a tree node sets _connection to the owning connection, and naming, adding, deleting,
 * copying and refreshing all work through it. Toolbar actions check whether the tree has focus,
 * and then act on the selected tree node, or otherwise on the selected list item. Each action
 * changes the config collection, the tree children and the list rows at the same index, so the
 * three stay aligned by position. Edits change the Config objects directly, and only OK writes
 * them out.
 */
using DrareNo.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using Config = DrareNo.ContentServer.Config;
using GlobalResources = DrareNo.Base.GlobalResources;

namespace DrareNo.ContentServer
{
	class DlgSetup : Form
	{
		private TableLayoutPanel tableLayoutPanel1;
		private ToolStrip toolStrip1;
		private SplitContainer splitContainer1;
		private TreeView ctlTree;
		private ListView ctlList;
		private ToolStripButton btnRefresh;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton btnDelete;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton btnModify;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripButton btnMoveUp;
		private ToolStripButton btnMoveDown;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;
		private ImageList imageList1;
		/// <summary>
		/// The configuration being edited, set by Init; it must be set before any handler runs,
		/// because GetIcon, error reporting and the add and copy actions all use it.
		/// </summary>
		private Config _config;
		private Panel pnlBottom;
		private Button btnCancel;
		internal Button btnOK;
		/// <summary>
		/// Set to true around code that changes the tree selection or order, so that
		/// ctlTree_AfterSelect neither reloads the list nor resets _connection.
		/// </summary>
		private bool _lockTree;
		/// <summary>
		/// The connection that owns the current tree selection, found in ctlTree_AfterSelect by
		/// walking up from the selected node; it stays null until a node is selected.
		/// </summary>
		private Config.Connection _connection;
		private ContextMenu contextMenu;
		private ToolStripButton btnCopy;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripSeparator sepIndexing;
		private ToolStripButton btnIndexing;
		private ToolStripSplitButton btnAdd;
		private ToolStripMenuItem btnAddConnection;
		private ToolStripMenuItem btnAddRuleSet;
		private ToolStripMenuItem btnAddRule;

		/// <summary>
		/// Constructor
		/// </summary>
		public DlgSetup()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			_lockTree = false;
		}

		/// <summary>
		/// Rebuilds one tree node from the Node in its Tag (text, normal and selected icon), then
		/// clears and refills its children recursively, so calling it again refreshes a whole
		/// subtree. Only connections and rule sets get children, and rules are leaves.
		/// </summary>
		private void FillTree(TreeNode treeRoot)
		{
			Node node = (Node)treeRoot.Tag;
			treeRoot.Tag = node;
			// Naming a rule asks _connection for object types, so _connection must point to the
			// rule's connection whenever a rule node is filled.
			treeRoot.Text = GetName(node);
			treeRoot.ImageIndex = GetIcon(node);
			treeRoot.SelectedImageIndex = GetIcon(node, true);
			treeRoot.Nodes.Clear();

			if (node.GetNodeType() == NodeType.Connection)
			{
				Config.Connection connection = (Config.Connection)node;
				// A connection that is not connected shows no rule sets; its node stays childless
				// until a refresh connects it.
				if (connection.IsConnected())
				{
					foreach (RuleSetBase rs in connection.RuleSets)
					{
						TreeNode tn = new TreeNode() { Tag = rs };
						FillTree(tn);
						treeRoot.Nodes.Add(tn);
					}
				}
			}
			if (node.GetNodeType() == NodeType.RuleSet)
			{
				Config.RuleSet ruleSet = (Config.RuleSet)node;
				foreach (RuleBase rule in ruleSet.Rules)
				{
					TreeNode tn = new TreeNode() { Tag = rule };
					FillTree(tn);
					treeRoot.Nodes.Add(tn);
				}
			}
		}

		/// <summary>
		/// Must be called after construction and before the dialog is shown. It adds one top-level
		/// node per connection, in the order of config.Connections, which is the order delete
		/// relies on.
		/// </summary>
		public void Init(Config config)
		{
			_config = config;

			foreach (ConnectionBase connection in config.Connections)
			{
				TreeNode tn = new TreeNode() { Tag = connection };
				FillTree(tn);
				ctlTree.Nodes.Add(tn);
			}
			// The list's two columns are created only here; the Enum methods later just rename
			// Columns[0] and Columns[1].
			ctlList.Columns.Add(GlobalResources.Name, 250, HorizontalAlignment.Center);
			ctlList.Columns.Add(GlobalResources.Filter, -2, HorizontalAlignment.Left);
			UpdateControls();
		}

		/// <summary>
		/// The collections were already changed in place by the other handlers, so saving the
		/// Config here is what makes the edits persistent; Cancel just closes the form.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			_config.WriteConfig();
			DialogResult = DialogResult.OK;
			Dispose();
		}

		/// <summary>
		/// Picks the current node and its position. With the tree focused, that is the tree
		/// selection, its sibling index and the sibling count; top-level nodes have no Parent, so
		/// count stays 0. With the list focused under a connection or rule set, the selected list
		/// item becomes the current node. Under a rule, the list holds index fields, and fieldEdit
		/// disables copy, delete, modify and move. Example: three rules with the middle one
		/// selected give index 1 and count 3, so both Move up (1 &gt; 0) and Move down (1 &lt; 2)
		/// are enabled.
		/// </summary>
		public void UpdateControls()
		{
			Node node = (Node)ctlTree.SelectedNode?.Tag;
			int index = -1;
			int count = 0;
			bool fieldEdit = false;
			if (ctlTree.ContainsFocus)
			{
				if (ctlTree.SelectedNode != null)
				{
					index = ctlTree.SelectedNode.Index;
					if (ctlTree.SelectedNode.Parent != null)
					{
						count = ctlTree.SelectedNode.Parent.Nodes.Count;
					}
				}
			}
			else if (ctlList.SelectedItems.Count > 0 && node != null && node.GetNodeType() != NodeType.Rule)
			{
				node = (Node)ctlList.SelectedItems[0].Tag;
				index = ctlList.SelectedItems[0].Index;
				count = ctlList.Items.Count;
			}
			else if (ctlList.SelectedItems.Count > 0 && node != null && node.GetNodeType() == NodeType.Rule)
			{
				fieldEdit = true;
			}
			// Adding rules or rule sets needs a live connection, because the dialogs and names
			// query the server.
			bool connected = _connection != null && _connection.IsConnected();
			btnRefresh.Enabled = node != null;
			btnAddRule.Enabled = node != null && connected && (node.GetNodeType() == NodeType.RuleSet || node.GetNodeType() == NodeType.Rule);
			btnAddRuleSet.Enabled = node != null && connected && (node.GetNodeType() == NodeType.Connection || node.GetNodeType() == NodeType.RuleSet || node.GetNodeType() == NodeType.Rule);
			btnCopy.Enabled = node != null && !fieldEdit;
			btnDelete.Enabled = node != null && !fieldEdit;
			btnModify.Enabled = node != null && !fieldEdit;
			btnMoveUp.Enabled = node != null && node.GetNodeType() == NodeType.Rule && index > 0 && !fieldEdit;
			btnMoveDown.Enabled = node != null && node.GetNodeType() == NodeType.Rule && index > -1 && index < count - 1 && !fieldEdit;
		}

		/// <summary>
		/// Logs a debug trace, then returns the icon used for the unselected state.
		/// </summary>
		private int GetIcon(Node node)
		{
            _config.Debug("DrareNo.ContentServer.DlgSetup.GetIcon");
			return GetIcon(node, false);
		}

		/// <summary>
		/// Maps a node to an imageList1 index: 0 for a connection, 1 for a rule set, 2 or 3 for a
		/// rule whose ObjectType is "Folder" (closed when unselected, open when selected), and 4
		/// for any other rule. Only folder rules change icon on selection.
		/// </summary>
		private int GetIcon(Node node, bool selected)
		{
			if (node.GetNodeType() == NodeType.RuleSet)
			{
				return 1;
			}
			if (node.GetNodeType() == NodeType.Rule)
			{
				Config.Rule rule = (Config.Rule)node;
				if (rule.ObjectType.Equals("Folder"))
				{
					return selected ? 3 : 2;
				}
				else
				{
					return 4;
				}
			}
			return 0;
		}

		/// <summary>
		/// Connections and rule sets supply their own display names. A rule shows the Name of the
		/// object type whose Id equals rule.ObjectType, looked up through _connection for the
		/// rule's Path, and falls back to the raw ObjectType when nothing matches. Other node types
		/// get an empty string.
		/// </summary>
		private string GetName(Node node)
		{
			if (node.GetNodeType() == NodeType.Connection)
			{
				Config.Connection mt = (Config.Connection)node;
				return mt.GetDisplayName();
			}
			if (node.GetNodeType() == NodeType.RuleSet)
			{
				Config.RuleSet ddef = (Config.RuleSet)node;
				return ddef.GetDisplayName();
			}
			if (node.GetNodeType() == NodeType.Rule)
			{
				Config.Rule rule = (Config.Rule)node;
				foreach (ObjectType type in _connection.GetObjectTypes(rule.Path))
				{
					if (type.Id == rule.ObjectType)
					{
						return type.Name;
					}
				}
				return rule.ObjectType;
			}
			return "";
		}

		/// <summary>
		/// The new connection is added to the config and the tree only if the dialog returns OK.
		/// Selecting its node then raises AfterSelect, which makes it the current _connection.
		/// </summary>
		private void AddConnection()
		{
			try
			{
                Config.Connection conn = new Config.Connection(_config);
				DlgConnection dlg = new DlgConnection();
				dlg.Init(_config, conn);
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					_config.Connections.Add(conn);
					TreeNode tn = new TreeNode() { Tag = conn };
					FillTree(tn);
					ctlTree.Nodes.Add(tn);
					ctlTree.SelectedNode = tn;
				}
			}
			catch (Exception ex)
			{
				_config.Err(ErrorCode.Exception, "DrareNo.ContentServer.DlgSetup.AddConnection", ex);
			}
		}

		/// <summary>
		/// Climbs from the selection while the node type is greater than RuleSet, so from a rule to
		/// its rule set; this depends on Rule coming after RuleSet in NodeType. If a connection is
		/// selected, the cast below throws and the error goes to _config.Err.
		/// </summary>
		private void AddRule()
		{
			try
			{
                TreeNode root = ctlTree.SelectedNode;
				Node node = (Node)root.Tag;
				while (node.GetNodeType() > NodeType.RuleSet)
				{
					root = root.Parent;
					node = (Node)root.Tag;
				}

				Config.RuleSet ruleSet = (Config.RuleSet)node;
				Config.Rule rule = new Config.Rule(_config);
				DlgRule dlg = new DlgRule();
				dlg.Init(_config, _connection, ruleSet, rule);
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					ruleSet.Rules.Add(rule);
					TreeNode tn = new TreeNode() { Tag = rule };
					FillTree(tn);
					// The new rule is appended both to ruleSet.Rules and to that rule set's tree
					// node, which keeps the list index and the tree index equal.
					root.Nodes.Add(tn);
					ctlTree.SelectedNode = tn;
				}
            }
			catch (Exception ex)
			{
				_config.Err(ErrorCode.Exception, "DrareNo.ContentServer.DlgSetup.AddRule", ex);
			}
		}

		/// <summary>
		/// Climbs at most two levels (rule to rule set to connection); if the node reached is not a
		/// connection, nothing happens.
		/// </summary>
		private void AddRuleSet()
		{
			try
			{
                TreeNode root = ctlTree.SelectedNode;
				Node node = (Node)root.Tag;
				if (node.GetNodeType() == NodeType.Rule)
				{
					root = root.Parent;
					node = (Node)root.Tag;
				}
				if (node.GetNodeType() == NodeType.RuleSet)
				{
					root = root.Parent;
					node = (Node)root.Tag;
				}
				if (node.GetNodeType() == NodeType.Connection)
				{
					Config.RuleSet ruleSet = new Config.RuleSet(_config);
					DlgRuleSet dlg = new DlgRuleSet();
					dlg.Init(_config, ruleSet);
					if (dlg.ShowDialog() == DialogResult.OK)
					{
						// The rule set is added to _connection, which AfterSelect set to the
						// connection of the selected subtree, so it matches root.
						_connection.RuleSets.Add(ruleSet);
						TreeNode tn = new TreeNode() { Tag = ruleSet };
						FillTree(tn);
						root.Nodes.Add(tn);
						ctlTree.SelectedNode = tn;
					}
                }
            }
			catch (Exception ex)
			{
				_config.Err(ErrorCode.Exception, "DrareNo.ContentServer.DlgSetup.AddRuleSet", ex);
			}
		}

		/// <summary>
		/// Disconnects first so Connect starts fresh with the stored server, username and password.
		/// Then it refills the selected subtree and the list that fits the selected node.
		/// </summary>
		private void btnRefresh_Click(object sender, EventArgs e)
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				if (_connection.IsConnected())
				{
					_connection.Disconnect();
				}

				_connection.SetParameter("server", _connection.Server);
				_connection.SetParameter("username", _connection.Username);
				_connection.SetParameter("password", _connection.Password);
				_connection.Connect();
				// Rebuilds the subtree under the selection; if a rule is selected, this only
				// relabels it.
				FillTree(ctlTree.SelectedNode);
				// The selection itself does not change, so the AfterSelect handler is called
				// directly to reload the list for the reconnected server.
				ctlTree_AfterSelect(ctlTree, new TreeViewEventArgs(ctlTree.SelectedNode));

			}
			catch (Exception ex)
			{
				_config.Err(ErrorCode.Exception, "DrareNo.ContentServer.DlgSetup.btnConnect_Click", ex);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Fills the list for a selected connection: the name column and, in the second column,
		/// each rule set's Type. The list stays empty while disconnected, which matches FillTree.
		/// </summary>
		private void EnumRuleSets()
		{
			ctlList.Columns[0].Text = GlobalResources.Name;
			ctlList.Columns[1].Text = GlobalResources.Filter;
			ctlList.Items.Clear();
			if (_connection.IsConnected())
			{
				foreach (RuleSetBase ruleSet in _connection.RuleSets)
				{
					ListViewItem item = new ListViewItem(GetName(ruleSet))
					{
						Tag = ruleSet,
						ImageIndex = GetIcon(ruleSet)
					};
					item.SubItems.Add(ruleSet.Type);
					ctlList.Items.Add(item);
				}
			}
		}
		/// <summary>
		/// Fills the list for a rule set: object type name and Path per rule. For any other node
		/// type it does nothing, and the list keeps its old rows.
		/// </summary>
		private void EnumRules(Node node)
		{
			if (node.GetNodeType() == NodeType.RuleSet)
			{
				Config.RuleSet ruleSet = (Config.RuleSet)node;
				ctlList.Columns[0].Text = GlobalResources.Type;
				ctlList.Columns[1].Text = GlobalResources.Path;
				ctlList.Items.Clear();
				if (_connection.IsConnected())
				{
					foreach (RuleBase r in ruleSet.Rules)
					{
						Config.Rule rule = (Config.Rule)r;
						ListViewItem item = new ListViewItem(GetName(rule))
						{
							Tag = rule,
							ImageIndex = GetIcon(rule)
						};
						item.SubItems.Add(rule.Path);
						ctlList.Items.Add(item);
					}
				}
			}
		}

		/// <summary>
		/// Rewrites the second column of each rule row with a computed path; it casts every row's
		/// Tag to Config.Rule, so it may only run while the list shows rules. DisplayPath is
		/// fetched from the server once and cached on the rule. The path variable carries over
		/// between rows, so a rule without a Path extends the previous row's text. Example: rule A
		/// with DisplayPath "/Docs" and no Name gives "/Docs:&lt;name&gt;"; the next rule, without
		/// a Path and with Name "x", gives "/Docs:&lt;name&gt;:&lt;x&gt;". A non-empty Anchor
		/// replaces the whole text with "&lt;anchor[...]&gt;".
		/// </summary>
		private void CheckRules()
		{
			try
			{
				int i = 0;
				string path = "";
				foreach (ListViewItem item in ctlList.Items)
				{
					Config.Rule rule = (Config.Rule)item.Tag;
					if (!string.IsNullOrEmpty(rule.Path))
					{
						if (string.IsNullOrEmpty(rule.DisplayPath))
						{
							rule.DisplayPath = _connection.GetPath(rule.Path);
						}
						path = rule.DisplayPath;
					}
					string name = rule.Name.Length > 0
						? rule.Name
						: "name";
					path = path + ":<" + name + ">";
					if (rule.Anchor.Length > 0)
					{
						path = "<anchor[" + rule.Anchor + "]>";
					}
					// i counts the rows visited, so it always names the current row.
					if (i < ctlList.Items.Count)
					{
						ctlList.Items[i].SubItems[1].Text = path;
						i++;
					}
				}
			}
			catch (Exception ex)
			{
				_config.Err(ErrorCode.Exception, "DrareNo.ContentServer.DlgSetup.CheckRules", ex);
			}
		}

		/// <summary>
		/// With the tree focused, edits the selected node itself. Otherwise it edits the selected
		/// list row, which is a child of the selected tree node, and updates both the row and the
		/// tree child at the same index. If the dialog is cancelled, the method returns before
		/// anything is refreshed or UpdateControls runs.
		/// </summary>
		private void Modify()
		{
			try
			{
				if (ctlTree.SelectedNode != null)
				{
					TreeNode root;
					Node node = (Node)ctlTree.SelectedNode.Tag;
					if (ctlTree.ContainsFocus)
					{
						root = ctlTree.SelectedNode;

						if (node.GetNodeType() == NodeType.Connection)
						{
							DlgConnection dlg = new DlgConnection();
							dlg.Init(_config, (Config.Connection)node);
							if (dlg.ShowDialog() != DialogResult.OK)
							{
								return;
							}
							FillTree(root);
							EnumRules(node);
						}
						if (node.GetNodeType() == NodeType.RuleSet)
						{
							DlgRuleSet dlg = new DlgRuleSet();
							dlg.Init(_config, (Config.RuleSet)node);
							if (dlg.ShowDialog() != DialogResult.OK)
							{
								return;
							}
							root.Text = GetName(node);
							root.ImageIndex = GetIcon(node);
							root.SelectedImageIndex = GetIcon(node, true);
							EnumRules(node);
							CheckRules();
						}
						if (node.GetNodeType() == NodeType.Rule)
						{
							// A rule's parent tree node carries its rule set, which the rule
							// dialog needs.
							Config.RuleSet ruleSet = (Config.RuleSet)root.Parent.Tag;
							DlgRule dlg = new DlgRule();
							dlg.Init(_config, _connection, ruleSet, (Config.Rule)node);
							if (dlg.ShowDialog() != DialogResult.OK)
							{
								return;
							}
							root.Text = GetName(node);
							root.ImageIndex = GetIcon(node);
							root.SelectedImageIndex = GetIcon(node, true);
							EnumFields(node);
						}
					}
					else
					{
						// Under a selected rule, the list holds index fields, not nodes, so this
						// branch is skipped.
						if (node.GetNodeType() != NodeType.Rule && ctlList.SelectedItems.Count > 0)
						{
							int index = ctlList.SelectedItems[0].Index;
							node = (Node)ctlList.SelectedItems[0].Tag;
							// The list rows and the tree children share positions, so the list
							// index finds the matching tree node.
							root = ctlTree.SelectedNode.Nodes[index];
							if (node.GetNodeType() == NodeType.RuleSet)
							{
								Config.RuleSet ruleSet = (Config.RuleSet)node;
								DlgRuleSet dlg = new DlgRuleSet();
								dlg.Init(_config, ruleSet);
								if (dlg.ShowDialog() != DialogResult.OK)
								{
									return;
								}
								ListViewItem item = ctlList.Items[index];
								item.Tag = node;
								item.Text = GetName(node);
								item.ImageIndex = GetIcon(node);
								item.SubItems[1].Text = ruleSet.Type;
								root.Text = GetName(node);
								root.ImageIndex = GetIcon(node);
								root.SelectedImageIndex = GetIcon(node, true);
							}
							if (node.GetNodeType() == NodeType.Rule)
							{
								Config.RuleSet ruleSet = (Config.RuleSet)root.Parent.Tag;
								Config.Rule rule = (Config.Rule)node;
								DlgRule dlg = new DlgRule();
								dlg.Init(_config, _connection, ruleSet, rule);
								if (dlg.ShowDialog() != DialogResult.OK)
								{
									return;
								}
								ListViewItem item = ctlList.Items[index];
								item.Tag = node;
								item.Text = GetName(node);
								item.ImageIndex = GetIcon(node);
								root.Text = GetName(node);
								root.ImageIndex = GetIcon(node);
								root.SelectedImageIndex = GetIcon(node, true);
								CheckRules();
							}
						}
					}
					UpdateControls();
				}
			}
			catch (Exception ex)
			{
				_config.Err(ErrorCode.Error, "DrareNo.ContentServer.DlgSetup.Modify", ex);
			}
		}

		/// <summary>
		/// For a rule with a Path, lists the server's index fields for that path. Required fields
		/// get a trailing "*" and image 6 instead of 5. Each row's Tag holds the field Id and its
		/// Name holds the stored value, if any. The context-menu handlers later rebuild rule.Fields
		/// from exactly these two properties. A rule with an empty Path leaves the list empty.
		/// </summary>
		private void EnumFields(Node node)
		{
			try
			{
				if (node.GetNodeType() == NodeType.Rule)
				{
					Cursor = Cursors.WaitCursor;
					ctlList.Columns[0].Text = GlobalResources.Label;
					ctlList.Columns[1].Text = GlobalResources.Value;
					ctlList.Items.Clear();
					Config.Rule rule = (Config.Rule)node;
					string path = rule.Path;
					if (path.Length > 0)
					{
						List<IndexField> fields = _connection.GetIndexFields(path);
						foreach (IndexField e in fields)
						{
							string name = e.Name;
							if (e.Required)
							{
								name += "*";
							}
							ListViewItem item = new ListViewItem(name)
							{
								Tag = e.Id,
								ImageIndex = e.Required ? 6 : 5
							};

							string value = "";
							foreach (Field field in rule.Fields)
							{
								// A stored Field matches an index field when its Label equals the
								// field Id.
								if (e.Id.Equals(field.Label))
								{
									value = field.Value;
									// The raw value is kept in Name as well as in the visible
									// column, and the menu handlers read it back from there.
									item.Name = field.Value;
									break;
								}
							}

							item.SubItems.Add(value);

							ctlList.Items.Add(item);
						}
					}
				}
			}
			catch (Exception ex)
			{
				_config.Err(ErrorCode.Error, "DrareNo.ContentServer.DlgSetup.EnumFields", ex);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void btnModify_Click(object sender, EventArgs e)
		{
			Modify();
		}

		/// <summary>
		/// With the tree focused, removes the selected node at its sibling index from its owning
		/// collection and from the tree. With the list focused, removes the selected child at the
		/// list index from the collection, the tree and the list together. Index-based removal
		/// needs all three orders to match. When the list shows fields (a rule is selected),
		/// nothing is removed.
		/// </summary>
		private void btnDelete_Click(object sender, EventArgs e)
		{
			try
			{
				int index;
				Node node = (Node)ctlTree.SelectedNode.Tag;
				if (ctlTree.ContainsFocus)
				{
					index = ctlTree.SelectedNode.Index;
					if (node.GetNodeType() == NodeType.Connection)
					{
						// Top-level tree order equals the order of config.Connections, as Init
						// builds it.
						_config.Connections.RemoveAt(index);
						ctlTree.Nodes.RemoveAt(index);
					}
					else if (node.GetNodeType() == NodeType.RuleSet)
					{
						// _connection is this rule set's parent, set when it was selected.
						_connection.RuleSets.RemoveAt(index);
						ctlTree.SelectedNode.Parent.Nodes.RemoveAt(index);
					}
					else
					{
						Config.RuleSet ruleSet = (Config.RuleSet)ctlTree.SelectedNode.Parent.Tag;
						ruleSet.Rules.RemoveAt(index);
						ctlTree.SelectedNode.Parent.Nodes.RemoveAt(index);
					}
				}
				else
				{
					if (ctlList.SelectedItems.Count < 1)
						return;

					index = ctlList.SelectedItems[0].Index;
					if (node.GetNodeType() == NodeType.Connection)
					{
						_connection.RuleSets.RemoveAt(index);
						ctlTree.SelectedNode.Nodes.RemoveAt(index);
						ctlList.Items.RemoveAt(index);
					}
					else if (node.GetNodeType() == NodeType.RuleSet)
					{
						Config.RuleSet ruleSet = (Config.RuleSet)node;
						ruleSet.Rules.RemoveAt(index);
						ctlTree.SelectedNode.Nodes.RemoveAt(index);
						ctlList.Items.RemoveAt(index);
					}
				}
				// After the last connection is gone, no selection remains to refresh the list, so
				// the list is cleared here.
				if (ctlTree.Nodes.Count < 1)
				{
					ctlList.Items.Clear();
					UpdateControls();
				}
			}
			catch (Exception ex)
			{
				_config.Err(ErrorCode.Exception, "DrareNo.ContentServer.DlgSetup.btnDelete_ButtonClick", ex);
			}
		}

		/// <summary>
		/// Copies are made with the copy constructors and appended at the end of the owning
		/// collection and of the tree (and the list, when the list is focused), keeping positions
		/// aligned. The copied connection's tree node is added without child nodes.
		/// </summary>
		private void btnCopy_Click(object sender, EventArgs e)
		{
			try
			{
				TreeNode root;
				Config.RuleSet ruleSet;
				Config.Rule rule;
				Node node = (Node)ctlTree.SelectedNode.Tag;

				if (ctlTree.ContainsFocus)
				{
					if (node.GetNodeType() == NodeType.Connection)
					{
                        Config.Connection connection = new Config.Connection(
							_config, (Config.Connection)node);
						_config.Connections.Add(connection);
						root = new TreeNode(GetName(connection))
						{
							ImageIndex = GetIcon(connection),
							Tag = connection
						};
						ctlTree.Nodes.Add(root);
					}
					else if (node.GetNodeType() == NodeType.RuleSet)
					{
                        ruleSet = new Config.RuleSet((Config.RuleSet)node);
						_connection.RuleSets.Add(ruleSet);
						root = new TreeNode() { Tag = ruleSet };
						FillTree(root);
						ctlTree.SelectedNode.Parent.Nodes.Add(root);
					}
					else if (node.GetNodeType() == NodeType.Rule)
					{
                        ruleSet = (Config.RuleSet)ctlTree.SelectedNode.Parent.Tag;
						rule = new Config.Rule((Config.Rule)node);
						ruleSet.Rules.Add(rule);
						root = new TreeNode() { Tag = rule };
						FillTree(root);
						ctlTree.SelectedNode.Parent.Nodes.Add(root);
					}
				}
				else
				{
					if (ctlList.SelectedItems.Count < 1)
						return;

					int index = ctlList.SelectedItems[0].Index;
					if (node.GetNodeType() == NodeType.Connection)
					{
                        node = (Node)ctlList.Items[index].Tag;
						// With a connection selected, the list rows are rule sets, so the row's
						// Tag is copied as a rule set.
						ruleSet = new Config.RuleSet((Config.RuleSet)node);
						_connection.RuleSets.Add(ruleSet);
						root = new TreeNode() { Tag = ruleSet };
						FillTree(root);
						ctlTree.SelectedNode.Nodes.Add(root);

						var item = new ListViewItem(GetName(ruleSet))
						{
							Tag = ruleSet,
							ImageIndex = GetIcon(ruleSet)
						};
						item.SubItems.Add(ruleSet.Type);
						ctlList.Items.Add(item);
					}
					else if (node.GetNodeType() == NodeType.RuleSet)
					{
						ruleSet = (Config.RuleSet)node;
						node = (Node)ctlList.Items[index].Tag;
						rule = new Config.Rule((Config.Rule)node);
						ruleSet.Rules.Add(rule);
						root = new TreeNode() { Tag = rule };
						FillTree(root);
						ctlTree.SelectedNode.Nodes.Add(root);
						var item = new ListViewItem(GetName(rule))
						{
							Tag = rule,
							ImageIndex = GetIcon(rule)
						};
						item.SubItems.Add(rule.Path);
						ctlList.Items.Add(item);
						// The new row gets its path column through the same computation as the
						// other rows.
						CheckRules();
					}
				}
			}
			catch (Exception ex)
			{
				_config.Err(ErrorCode.Exception, "DrareNo.ContentServer.DlgSetup.btnCopy_ButtonClick", ex);
			}
		}

		/// <summary>
		/// Opens the type dialog on the whole config; its result is not used here.
		/// </summary>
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
				_config.Err(ErrorCode.Exception, "DrareNo.ContentServer.DlgSetup.btnIndexing_Click", ex);
			}
		}

		/// <summary>
		/// The main Add button picks the action from the selection: a connection when nothing is
		/// selected, and otherwise, only while _connection is connected, a rule set under a
		/// connection or a rule under a rule set or rule.
		/// </summary>
		private void btnAdd_ButtonClick(object sender, EventArgs e)
		{
			try
			{
				if (ctlTree.SelectedNode == null)
				{
					AddConnection();
				}
				else
				{
					if (_connection != null && _connection.IsConnected())
					{
						Node node = (Node)ctlTree.SelectedNode.Tag;
						if (node.GetNodeType() == NodeType.Connection)
						{
							AddRuleSet();
						}
						else
						{
							AddRule();
						}
					}
				}
			}
			catch (Exception ex)
			{
				_config.Err(ErrorCode.Exception, "DrareNo.ContentServer.DlgSetup.btnAdd_ButtonClick", ex);
			}
		}

		private void btnAddConnection_Click(object sender, EventArgs e)
		{
			AddConnection();
		}

		private void btnAddRuleSet_Click(object sender, EventArgs e)
		{
			AddRuleSet();
		}

		private void btnAddRule_Click(object sender, EventArgs e)
		{
			AddRule();
		}

		/// <summary>
		/// Swaps the rule with its predecessor: Reverse(index - 1, 2) swaps two neighbouring
		/// elements. Example: index 2 swaps rules 1 and 2, SwapTreeNode(root, 1) moves tree node 1
		/// to position 2, and the moved rule is reselected at root.Nodes[1]. Index 0 would give -1,
		/// which UpdateControls prevents by disabling the button.
		/// </summary>
		private void btnMoveUp_Click(object sender, EventArgs e)
		{
			try
			{
				Node node = (Node)ctlTree.SelectedNode.Tag;
				TreeNode root = null;
				int index = -1;
				if (ctlTree.ContainsFocus)
				{
					if (node.GetNodeType() == NodeType.Rule)
					{
						index = ctlTree.SelectedNode.Index;
						root = ctlTree.SelectedNode.Parent;
					}
				}
				else
				{
					if (node.GetNodeType() == NodeType.RuleSet)
					{
						// With the list focused under a rule set, the list row gives the index and
						// the rule set's tree node is the parent.
						index = ctlList.SelectedItems[0].Index;
						root = ctlTree.SelectedNode;
					}
				}
				if (root != null)
				{
					Config.RuleSet ruleSet = (Config.RuleSet)root.Tag;
					ruleSet.Rules.Reverse(index - 1, 2);
					SwapTreeNode(root, index - 1);
					if (node.GetNodeType() == NodeType.RuleSet)
					{
						SwapListItem(index - 1);
					}

					if (ctlTree.ContainsFocus)
					{
						// The lock keeps reselecting the moved node from reloading the list and
						// resetting _connection.
						_lockTree = true;
						ctlTree.SelectedNode = root.Nodes[index - 1];
						_lockTree = false;
					}
					UpdateControls();
				}
			}
			catch (Exception ex)
			{
				_config.Err(ErrorCode.Exception, "DrareNo.ContentServer.DlgSetup.btnMoveUp_Click", ex);
			}
		}

		/// <summary>
		/// The mirror of move up: Reverse(index, 2) swaps the rule with its successor. Example:
		/// index 0 swaps rules 0 and 1, and the rule is reselected at root.Nodes[1]. The button is
		/// only enabled while index &lt; count - 1.
		/// </summary>
		private void btnMoveDown_Click(object sender, EventArgs e)
		{
			try
			{
				Node node = (Node)ctlTree.SelectedNode.Tag;
				TreeNode root = null;
				int index = -1;
				if (ctlTree.ContainsFocus)
				{
					if (node.GetNodeType() == NodeType.Rule)
					{
						index = ctlTree.SelectedNode.Index;
						root = ctlTree.SelectedNode.Parent;
					}
				}
				else
				{
					if (node.GetNodeType() == NodeType.RuleSet)
					{
						index = ctlList.SelectedItems[0].Index;
						root = ctlTree.SelectedNode;
					}
				}
				if (root != null)
				{
					Config.RuleSet ruleSet = (Config.RuleSet)root.Tag;
					ruleSet.Rules.Reverse(index, 2);
					SwapTreeNode(root, index);
					if (node.GetNodeType() == NodeType.RuleSet)
					{
						SwapListItem(index);
					}
					if (ctlTree.ContainsFocus)
					{
						_lockTree = true;
						ctlTree.SelectedNode = root.Nodes[index + 1];
						_lockTree = false;
					}
					UpdateControls();
				}
			}
			catch (Exception ex)
			{
				_config.Err(ErrorCode.Exception, "DrareNo.ContentServer.DlgSetup.btnMoveDown_Click", ex);
			}
		}

		private void ctlTree_MouseDoubleClick(object sender, EventArgs e)
		{
			Modify();
		}

		private void ctlTree_Enter(object sender, EventArgs e)
		{
			UpdateControls();
		}

		/// <summary>
		/// Finds _connection from the depth of the selection (a connection itself, the parent of a
		/// rule set, the grandparent of a rule) and loads the matching list. It returns early if a
		/// rule set or rule has no such ancestor, and it skips everything while _lockTree is set.
		/// </summary>
		private void ctlTree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (!_lockTree)
			{
				Node node = (Node)e.Node.Tag;
				if (node.GetNodeType() == NodeType.Connection)
				{
					_connection = (Config.Connection)node;
					EnumRuleSets();
				}
				else if (node.GetNodeType() == NodeType.RuleSet)
				{
					if (e.Node.Parent == null)
					{
						return;
					}
					_connection = (Config.Connection)e.Node.Parent.Tag;
					EnumRules(node);
					CheckRules();
				}
				else
				{
					if (e.Node.Parent.Parent == null)
					{
						return;
					}
					_connection = (Config.Connection)e.Node.Parent.Parent.Tag;
					EnumFields(node);
				}
				UpdateControls();
			}
		}

		private void ctlList_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			UpdateControls();
		}

        private void ctlList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Modify();
        }

		/// <summary>
		/// Right-clicking the field list of a selected rule builds a fresh menu: Open, "name" (Tag
		/// 0), one entry per Type field (Tag 1), and Clear. menuItem_Click reads these Tags to
		/// choose the value format.
		/// </summary>
		private void ctlList_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				if (ctlTree.SelectedNode == null)
					return;
                ListView lv = sender as ListView;
                ListViewItem i = lv?.FocusedItem;
                if (i?.ImageIndex == 9) return;
                Node node = (Node)ctlTree.SelectedNode.Tag;
				if (node.GetNodeType() != NodeType.Rule)
					return;
				try
				{
					Point point = new Point(e.X, e.Y);
					contextMenu.MenuItems.Clear();
					MenuItem menuItem
						= new MenuItem(GlobalResources.OpenEllipsis, new EventHandler(menuItem_Open));
					contextMenu.MenuItems.Add(menuItem);
					menuItem = new MenuItem("-");
					contextMenu.MenuItems.Add(menuItem);
					menuItem = new MenuItem("name")
					{
						Tag = 0,
						Enabled = true
					};
					contextMenu.MenuItems.Add(menuItem);
					menuItem.Click += new EventHandler(menuItem_Click);
					foreach (Base.Type typeDef in _config.Types)
					{
						foreach (Field field in typeDef.Fields)
						{
							menuItem = new MenuItem(typeDef.Name + "." + field.Label)
							{
								Tag = 1,
								Enabled = true
							};
							contextMenu.MenuItems.Add(menuItem);
							menuItem.Click += new EventHandler(menuItem_Click);
						}
					}
					menuItem = new MenuItem("-");
					contextMenu.MenuItems.Add(menuItem);
					menuItem = new MenuItem(GlobalResources.ClearEllipsis, new EventHandler(menuItem_Clear));
					contextMenu.MenuItems.Add(menuItem);

					contextMenu.Show(ctlList, point);
				}
				catch (Exception ex)
				{
					Logger.TraceException(ex);
				}
			}
		}

		/// <summary>
		/// On OK from the scripting dialog, stores the edited value in the row's Name and visible
		/// column. It then rebuilds rule.Fields from every row, taking the label from Tag and the
		/// value from Name and skipping empty values. If the selected node is null, it passes the
		/// guard, but only the list is updated.
		/// </summary>
		private void menuItem_Open(object sender, EventArgs e)
		{
            Node node = ctlTree.SelectedNode.Tag as Node;
            if (node != null && node.GetNodeType() != NodeType.Rule)
            {
                return;
            }
            try
			{
				if (ctlList.SelectedItems.Count < 1)
					return;
				int index = ctlList.SelectedItems[0].Index;
				string value = ctlList.SelectedItems[0].Name;
				DlgScripting dlg = new DlgScripting();
				dlg.Init(_config, value);
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					ctlList.Items[index].Name = dlg.Value;
					ctlList.Items[index].SubItems[1].Text = dlg.Value;
					if (node is Config.Rule rule)
					{
						rule.Fields.Clear();
						foreach (ListViewItem item in ctlList.Items)
						{
							string label = item.Tag as string;
							value = item.Name;
							if (value.Length > 0)
							{
								rule.Fields.Add(new Field(label, value));
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.TraceException(ex);
			}
		}

		/// <summary>
		/// Blanks the selected field's value; the rebuild that follows leaves that field out of
		/// rule.Fields, because empty values are skipped.
		/// </summary>
		private void menuItem_Clear(object sender, EventArgs e)
		{
            Node node = ctlTree.SelectedNode.Tag as Node;
            if (node != null && node.GetNodeType() != NodeType.Rule)
            {
                return;
            }
            try
			{
				if (ctlList.SelectedItems.Count < 1)
					return;

				int index = ctlList.SelectedItems[0].Index;
				ctlList.Items[index].Name = "";
				ctlList.Items[index].SubItems[1].Text = "";

				if (node is Config.Rule rule)
				{
					rule.Fields.Clear();
					foreach (ListViewItem item in ctlList.Items)
					{
						string label = item.Tag as string;
						string value = item.Name;

						if (value.Length > 0)
						{
							rule.Fields.Add(new Field(label, value));
						}
					}
				}

			}
			catch (Exception ex)
			{
				Logger.TraceException(ex);
			}
		}

		/// <summary>
		/// Sets the selected field's value from the clicked menu entry, then rebuilds rule.Fields
		/// as Open and Clear do.
		/// </summary>
		private void menuItem_Click(object sender, EventArgs e)
		{
			Node node = ctlTree.SelectedNode.Tag as Node;
			if (node != null && node.GetNodeType() != NodeType.Rule)
				return;

			try
			{
				if (ctlList.SelectedItems.Count < 1)
					return;

				int index = ctlList.SelectedItems[0].Index;

				if (sender is MenuItem menItem)
				{
					// Zero except for Field
					string value = menItem.Text;

					// Type-field entries are wrapped as an expression. Example: the entry
					// "Invoice.Number" becomes fields["Invoice.Number"], while "name" (Tag 0) is
					// stored as plain text.
					if ((int)menItem.Tag > 0)
					{
						value = "fields[\"" + menItem.Text + "\"]";
					}
					ctlList.Items[index].Name = value;
					ctlList.Items[index].SubItems[1].Text = value;
				}

                // Save changes to the rule
                if (node is Config.Rule rule)
                {
                    rule.Fields.Clear();
                    foreach (ListViewItem item in ctlList.Items)
                    {
                        string label = item.Tag as string;
                        string value = item.Name;
                        if (value.Length > 0)
                        {
                            rule.Fields.Add(new Field(label, value));
                        }
                    }
                }
                contextMenu.Dispose();
			}
			catch (Exception ex)
			{
				Logger.TraceException(ex);
			}
		}

		private void ctlList_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		/// <summary>
		/// Moves the item at index one place later, which swaps it with its successor. Example:
		/// rows [a,b,c,d] with index 1 give [a,c,b,d] after the remove and insert. Callers pass the
		/// lower index of the pair.
		/// </summary>
		private void SwapListItem(int index)
		{
			try
			{
				ListViewItem item = ctlList.Items[index];
				ctlList.Items.RemoveAt(index);
				index++;
				ctlList.Items.Insert(index, item);
			}
			catch (Exception ex)
			{
				_config.Err(ErrorCode.Exception, "DrareNo.ContentServer.DlgSetup.SwapListItem", ex);
			}
		}

		/// <summary>
		/// Swaps child index with child index + 1 in the same way as SwapListItem. _lockTree stays
		/// set while the node is detached and reinserted, so any AfterSelect raised meanwhile is
		/// ignored.
		/// </summary>
		private void SwapTreeNode(TreeNode root, int index)
		{
			try
			{
				_lockTree = true;
				TreeNode node = root.Nodes[index];
				root.Nodes.RemoveAt(index);
				index++;
				root.Nodes.Insert(index, node);
				_lockTree = false;
			}
			catch (Exception ex)
			{
				_config.Err(ErrorCode.Exception, "DrareNo.ContentServer.DlgSetup.SwapTreeNode", ex);
			}
		}

        /// <summary>
        /// Disposes the designer components container before the base form releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
			components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DlgSetup));
            tableLayoutPanel1 = new TableLayoutPanel();
            toolStrip1 = new ToolStrip();
            btnRefresh = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            btnAdd = new ToolStripSplitButton();
            btnAddConnection = new ToolStripMenuItem();
            btnAddRuleSet = new ToolStripMenuItem();
            btnAddRule = new ToolStripMenuItem();
            btnDelete = new ToolStripButton();
            toolStripSeparator2 = new ToolStripSeparator();
            btnCopy = new ToolStripButton();
            toolStripSeparator4 = new ToolStripSeparator();
            btnModify = new ToolStripButton();
            toolStripSeparator3 = new ToolStripSeparator();
            btnMoveUp = new ToolStripButton();
            btnMoveDown = new ToolStripButton();
            sepIndexing = new ToolStripSeparator();
            btnIndexing = new ToolStripButton();
            splitContainer1 = new SplitContainer();
            ctlTree = new TreeView();
            imageList1 = new ImageList(components);
            ctlList = new ListView();
            pnlBottom = new Panel();
            btnOK = new Button();
            btnCancel = new Button();
            contextMenu = new ContextMenu();
            tableLayoutPanel1.SuspendLayout();
            toolStrip1.SuspendLayout();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            pnlBottom.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(toolStrip1, 0, 0);
            tableLayoutPanel1.Controls.Add(splitContainer1, 0, 1);
            tableLayoutPanel1.Controls.Add(pnlBottom, 0, 2);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(4);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 37F));
            tableLayoutPanel1.Size = new Size(789, 452);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // toolStrip1
            // 
            toolStrip1.Items.AddRange(new ToolStripItem[] { btnRefresh, toolStripSeparator1, btnAdd, btnDelete, toolStripSeparator2, btnCopy, toolStripSeparator4, btnModify, toolStripSeparator3, btnMoveUp, btnMoveDown, sepIndexing, btnIndexing });
            toolStrip1.Location = new Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(789, 31);
            toolStrip1.TabIndex = 0;
            toolStrip1.Text = "toolStrip1";
            // 
            // btnRefresh
            // 
            btnRefresh.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnRefresh.Image = (Image)resources.GetObject("btnRefresh.Image");
            btnRefresh.ImageScaling = ToolStripItemImageScaling.None;
            btnRefresh.ImageTransparentColor = Color.Lime;
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Size = new Size(28, 28);
            btnRefresh.Text = "Connect";
            btnRefresh.Click += btnRefresh_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 31);
            // 
            // btnAdd
            // 
            btnAdd.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnAdd.DropDownItems.AddRange(new ToolStripItem[] { btnAddConnection, btnAddRuleSet, btnAddRule });
            btnAdd.Image = (Image)resources.GetObject("btnAdd.Image");
            btnAdd.ImageScaling = ToolStripItemImageScaling.None;
            btnAdd.ImageTransparentColor = Color.Lime;
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(40, 28);
            btnAdd.Text = "Add";
            btnAdd.ButtonClick += btnAdd_ButtonClick;
            // 
            // btnAddConnection
            // 
            btnAddConnection.Image = (Image)resources.GetObject("btnAddConnection.Image");
            btnAddConnection.ImageScaling = ToolStripItemImageScaling.None;
            btnAddConnection.ImageTransparentColor = Color.Lime;
            btnAddConnection.Name = "btnAddConnection";
            btnAddConnection.Size = new Size(144, 30);
            btnAddConnection.Text = "Connection";
            btnAddConnection.Click += btnAddConnection_Click;
            // 
            // btnAddRuleSet
            // 
            btnAddRuleSet.Image = (Image)resources.GetObject("btnAddRuleSet.Image");
            btnAddRuleSet.ImageScaling = ToolStripItemImageScaling.None;
            btnAddRuleSet.ImageTransparentColor = Color.Lime;
            btnAddRuleSet.Name = "btnAddRuleSet";
            btnAddRuleSet.Size = new Size(144, 30);
            btnAddRuleSet.Text = "Rule Set";
            btnAddRuleSet.Click += btnAddRuleSet_Click;
            // 
            // btnAddRule
            // 
            btnAddRule.Name = "btnAddRule";
            btnAddRule.Size = new Size(144, 30);
            btnAddRule.Text = "Rule";
            btnAddRule.Click += btnAddRule_Click;
            // 
            // btnDelete
            // 
            btnDelete.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnDelete.Image = (Image)resources.GetObject("btnDelete.Image");
            btnDelete.ImageScaling = ToolStripItemImageScaling.None;
            btnDelete.ImageTransparentColor = Color.Lime;
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(28, 28);
            btnDelete.Text = "Delete";
            btnDelete.Click += btnDelete_Click;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(6, 31);
            // 
            // btnCopy
            // 
            btnCopy.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnCopy.Image = (Image)resources.GetObject("btnCopy.Image");
            btnCopy.ImageScaling = ToolStripItemImageScaling.None;
            btnCopy.ImageTransparentColor = Color.Lime;
            btnCopy.Name = "btnCopy";
            btnCopy.Size = new Size(28, 28);
            btnCopy.Text = "Copy";
            btnCopy.Click += btnCopy_Click;
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new Size(6, 31);
            // 
            // btnModify
            // 
            btnModify.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnModify.Image = (Image)resources.GetObject("btnModify.Image");
            btnModify.ImageScaling = ToolStripItemImageScaling.None;
            btnModify.ImageTransparentColor = Color.Lime;
            btnModify.Name = "btnModify";
            btnModify.Size = new Size(28, 28);
            btnModify.Text = "Properties";
            btnModify.Click += btnModify_Click;
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(6, 31);
            // 
            // btnMoveUp
            // 
            btnMoveUp.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnMoveUp.Image = (Image)resources.GetObject("btnMoveUp.Image");
            btnMoveUp.ImageScaling = ToolStripItemImageScaling.None;
            btnMoveUp.ImageTransparentColor = Color.Lime;
            btnMoveUp.Name = "btnMoveUp";
            btnMoveUp.Size = new Size(28, 28);
            btnMoveUp.Text = "Move up";
            btnMoveUp.Click += btnMoveUp_Click;
            // 
            // btnMoveDown
            // 
            btnMoveDown.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnMoveDown.Image = (Image)resources.GetObject("btnMoveDown.Image");
            btnMoveDown.ImageScaling = ToolStripItemImageScaling.None;
            btnMoveDown.ImageTransparentColor = Color.Lime;
            btnMoveDown.Name = "btnMoveDown";
            btnMoveDown.Size = new Size(28, 28);
            btnMoveDown.Text = "Move down";
            btnMoveDown.Click += btnMoveDown_Click;
            // 
            // sepIndexing
            // 
            sepIndexing.Name = "sepIndexing";
            sepIndexing.Size = new Size(6, 31);
            // 
            // btnIndexing
            // 
            btnIndexing.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnIndexing.Image = (Image)resources.GetObject("btnIndexing.Image");
            btnIndexing.ImageScaling = ToolStripItemImageScaling.None;
            btnIndexing.ImageTransparentColor = Color.Lime;
            btnIndexing.Name = "btnIndexing";
            btnIndexing.Size = new Size(28, 28);
            btnIndexing.Text = "Indexing";
            btnIndexing.Click += btnIndexing_Click;
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new Point(4, 35);
            splitContainer1.Margin = new Padding(4);
            splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(ctlTree);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(ctlList);
            splitContainer1.Size = new Size(781, 376);
            splitContainer1.SplitterDistance = 257;
            splitContainer1.SplitterWidth = 5;
            splitContainer1.TabIndex = 1;
            // 
            // ctlTree
            // 
            ctlTree.Dock = DockStyle.Fill;
            ctlTree.HideSelection = false;
            ctlTree.ImageIndex = 0;
            ctlTree.ImageList = imageList1;
            ctlTree.Location = new Point(0, 0);
            ctlTree.Margin = new Padding(4);
            ctlTree.Name = "ctlTree";
            ctlTree.SelectedImageIndex = 0;
            ctlTree.Size = new Size(257, 376);
            ctlTree.TabIndex = 0;
            ctlTree.AfterSelect += ctlTree_AfterSelect;
            ctlTree.Enter += ctlTree_Enter;
            ctlTree.MouseDoubleClick += ctlTree_MouseDoubleClick;
            // 
            // imageList1
            // 
            imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            imageList1.TransparentColor = Color.Transparent;
            imageList1.Images.SetKeyName(0, "connection-k.png");
            imageList1.Images.SetKeyName(1, "ruleset.png");
            imageList1.Images.SetKeyName(2, "folder-closed.png");
            imageList1.Images.SetKeyName(3, "folder-open.png");
            imageList1.Images.SetKeyName(4, "doc.png");
            imageList1.Images.SetKeyName(5, "field.png");
            imageList1.Images.SetKeyName(6, "field-req.png");
            // 
            // ctlList
            // 
            ctlList.Dock = DockStyle.Fill;
            ctlList.FullRowSelect = true;
            ctlList.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            ctlList.HideSelection = false;
            ctlList.Location = new Point(0, 0);
            ctlList.Margin = new Padding(4);
            ctlList.MultiSelect = false;
            ctlList.Name = "ctlList";
            ctlList.Size = new Size(519, 376);
            ctlList.SmallImageList = imageList1;
            ctlList.TabIndex = 0;
            ctlList.UseCompatibleStateImageBehavior = false;
            ctlList.View = View.Details;
            ctlList.ItemSelectionChanged += ctlList_ItemSelectionChanged;
            ctlList.SelectedIndexChanged += ctlList_SelectedIndexChanged;
            ctlList.MouseDoubleClick += ctlList_MouseDoubleClick;
            ctlList.MouseUp += ctlList_MouseUp;
            // 
            // pnlBottom
            // 
            pnlBottom.Controls.Add(btnOK);
            pnlBottom.Controls.Add(btnCancel);
            pnlBottom.Dock = DockStyle.Fill;
            pnlBottom.Location = new Point(4, 419);
            pnlBottom.Margin = new Padding(4);
            pnlBottom.Name = "pnlBottom";
            pnlBottom.Size = new Size(781, 29);
            pnlBottom.TabIndex = 2;
            // 
            // btnOK
            // 
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Dock = DockStyle.Right;
            btnOK.Location = new Point(581, 0);
            btnOK.Margin = new Padding(4);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(100, 29);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Dock = DockStyle.Right;
            btnCancel.Location = new Point(681, 0);
            btnCancel.Margin = new Padding(4);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(100, 29);
            btnCancel.TabIndex = 0;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // DlgSetup
            // 
            AcceptButton = btnOK;
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = btnCancel;
            ClientSize = new Size(789, 452);
            ControlBox = false;
            Controls.Add(tableLayoutPanel1);
            Margin = new Padding(4);
            MaximizeBox = false;
            MinimumSize = new Size(131, 115);
            Name = "DlgSetup";
            Text = "DrareNo for Content Server";
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            pnlBottom.ResumeLayout(false);
            ResumeLayout(false);
		}
		#endregion
	}
}
