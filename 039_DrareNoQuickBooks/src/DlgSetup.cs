/*
 * A setup dialog for a three-level configuration of connections, each holding rule sets, each
 * holding rules. The left TreeView mirrors Config: root nodes are connections, their children are
 * rule sets and the grandchildren are rules, and every TreeNode.Tag holds the model object it
 * shows. The right ListView shows the level below the selected tree node: rule sets of a
 * connection, rules of a rule set, or the index fields of a rule. Selecting a tree node sets
 * _connection, which the add, delete, copy and name lookups then use. Edits change the Config
 * collection and the matching tree node or list row at the same index, and OK writes the
 * configuration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Base = DrareNo.Base;
using static DrareNo.Base.GlobalResources;

namespace DrareNo.QuickBooks
{
    /// <summary>
    /// Modal editor form. Init must be called after construction and before the form is shown,
    /// because it supplies the Config and builds the tree and list columns.
    /// </summary>
    internal class DlgSetup: Form
    {
        /// <summary>
        /// Configuration being edited, set by Init. Connections are added to and removed from its
        /// Connections list directly.
        /// </summary>
        private Config            _config;
        /// <summary>
        /// Connection that owns the current tree selection, set in ctlTree_AfterSelect. Rule set
        /// additions, rule name lookups and index field lists all go through it, so it must match
        /// the selected subtree.
        /// </summary>
        private Config.Connection _connection;
        /// <summary>
        /// While true, ctlTree_AfterSelect returns at once, so moving or reselecting nodes in code
        /// does not rebuild the list or change _connection.
        /// </summary>
        private bool              _lockTree;

        private TableLayoutPanel     tableLayoutPanel1;
        private ToolStrip            toolStrip1;
        private SplitContainer       splitContainer1;
        private TreeView             ctlTree;
        private ListView             ctlList;
        private ToolStripButton      btnRefresh;
        private ToolStripSeparator   toolStripSeparator1;
        private ToolStripButton      btnAdd2;
        private ToolStripButton      btnDelete;
        private ToolStripSeparator   toolStripSeparator2;
        private ToolStripButton      btnModify;
        private ToolStripSeparator   toolStripSeparator3;
        private ToolStripButton      btnMoveUp;
        private ToolStripButton      btnMoveDown;
        /// <summary>
        /// Icon positions are fixed by InitializeComponent: 0 connection, 1 rule set, 2 and 3
        /// closed and open folder, 4 document, 5 field, 6 required field. GetIcon and EnumFields
        /// use these numbers directly.
        /// </summary>
        private ImageList            imageList1;
        private Panel                pnlBottom;
        private Button               btnOK;
        private Button               btnCancel;
        /// <summary>
        /// Rebuilt on every right-click in ctlList_MouseUp, so its items always reflect the current
        /// Types in the config.
        /// </summary>
        private ContextMenu          contextMenu;
        private ToolStripButton      btnCopy;
        private ToolStripSeparator   toolStripSeparator4;
        private ToolStripSplitButton btnAdd;
        private ToolStripMenuItem    btnAddConnection;
        private ToolStripMenuItem    btnAddRuleSet;
        private ToolStripMenuItem    btnAddRule;
        private ToolStripSeparator   sepIndexing;
        private ToolStripButton      btnIndexing;
        private IContainer           components = null;

        /// <summary>
        /// Only builds the controls; the tree stays empty until Init runs.
        /// </summary>
        public DlgSetup()
        {
            InitializeComponent();
            _lockTree = false;
        }

        /// <summary>
        /// Adds one root node per connection, in the order of config.Connections, so a root's Index
        /// equals its position in that list, which btnDelete_Click relies on. FillTree gives each
        /// root its text and icon, and adds rule set children only for connections that are already
        /// connected.
        /// </summary>
        public void Init(Config config)
        {
            _config = config;

            foreach (Config.Connection connection in config.Connections)
            {
                TreeNode treeRoot = new TreeNode {Tag = connection};

                FillTree(treeRoot);

                ctlTree.Nodes.Add(treeRoot);
            }

            // Exactly two columns are created here; EnumFields, EnumRules and EnumRuleSets only
            // rename columns 0 and 1, so they need these to exist. A width of -2 sizes the column
            // to its header, and as the last column it fills the remaining width.
            ctlList.Columns.Add(Base.GlobalResources.Name, 150, HorizontalAlignment.Center);
            ctlList.Columns.Add(Filter, -2,  HorizontalAlignment.Left);

            UpdateControls();
        }

        /// <summary>
        /// Shows one row per index field of the rule's object type, as reported by _connection. The
        /// row text is the field name with "*" appended when required, e.g. a required field named
        /// Memo shows as "Memo*" with icon 6, an optional one with icon 5. The row Tag is the field
        /// id, and the row Name holds the stored expression, which the context menu handlers read
        /// back.
        /// </summary>
        private void EnumFields(Node node)
        {
            if (node.GetNodeType() != Base.NodeType.RULE) return;

            ctlList.Columns[0].Text = Base.GlobalResources.Label;
            ctlList.Columns[1].Text = Value;

            ctlList.Items.Clear();

            Config.Rule rule = (Config.Rule) node;

            // Index fields come from _connection, so this list reflects the connection that
            // ctlTree_AfterSelect chose for this rule.
            List<IndexField> fields = _connection.GetIndexFields(rule.ObjectType);

            foreach (IndexField field in fields)
            {
                string        name = field.Name;
                if (field.Required) name += "*";
                ListViewItem item = new ListViewItem(name)
                {
                    ImageIndex = field.Required ? 6 : 5,
                    Tag        = field.Id
                };


                string text = "";

                // A stored Base.Field belongs to this index field when its Label equals the field
                // id; the first match wins and rows with no match keep an empty value.
                foreach (Base.Field p in rule.Fields)
                {
                    if (!field.Id.Equals(p.Label)) continue;
                    text = p.Value;
                    // Name is used as a hidden store for the expression, so the rebuild in
                    // menuItem_Open, menuItem_Clear and menuItem_Click can read it from every row.
                    item.Name = p.Value;
                    break;
                }
                
                item.SubItems.Add(text);
                
                ctlList.Items.Add(item);
            }
        }

        /// <summary>
        /// Lists the rules of a rule set in collection order, so a row index equals the rule's
        /// index in ruleSet.Rules and in the tree node's children. The first column shows the
        /// rule's object type name and the second its Name.
        /// </summary>
        private void EnumRules(Node node)
        {
            if (node.GetNodeType() != Base.NodeType.RULESET) return;

            Config.RuleSet ruleSet = (Config.RuleSet) node;

            ctlList.Columns[0].Text = Base.GlobalResources.Type;
            ctlList.Columns[1].Text = Path;

            ctlList.Items.Clear();

            // The headers are renamed and the list cleared before this check, so a disconnected
            // connection shows an empty list with rule headers.
            if (!_connection.IsConnected()) return;

            foreach (Base.RuleBase r in ruleSet.Rules)
            {
                Config.Rule rule = (Config.Rule) r;

                ListViewItem item = new ListViewItem(GetName(rule)) { Tag = rule, ImageIndex = GetIcon(rule) };
                item.SubItems.Add(rule.Name);

                ctlList.Items.Add(item);
            }
        }

        /// <summary>
        /// Rewrites the second column of every row with its rule's Name, putting the literal "name"
        /// in place of an empty Name. It expects rows whose Tag is a Config.Rule, as EnumRules
        /// builds them, and any exception is logged and swallowed.
        /// </summary>
        private void CheckRules()
        {
            try
            {
                int index = 0;
                foreach (ListViewItem item in ctlList.Items)
                {
                    Config.Rule rule = (Config.Rule)item.Tag;
                    string      name = rule.Name.Length > 0 ? rule.Name : "name";
                    if (index < ctlList.Items.Count) ctlList.Items[index++].SubItems[1].Text = name;
                }
            }
            catch (Exception e)
            {
                Logger.TraceException(e);
            }
        }

        /// <summary>
        /// Lists the rule sets of _connection, the first column showing each display name and the
        /// second its Type. Rows follow the RuleSets order, matching the connection's tree
        /// children.
        /// </summary>
        private void EnumRuleSets()
        {
            ctlList.Columns[0].Text = Base.GlobalResources.Name;
            ctlList.Columns[1].Text = Filter;

            ctlList.Items.Clear();

            if (!_connection.IsConnected()) return;

            foreach (Base.RuleSetBase r in _connection.RuleSets)
            {
                Config.RuleSet ruleSet = (Config.RuleSet) r;
                ListViewItem   item    = new ListViewItem(GetName(ruleSet)) {Tag = ruleSet, ImageIndex = GetIcon(ruleSet)};
                item.SubItems.Add(ruleSet.Type);

                ctlList.Items.Add(item);
            }
        }

        /// <summary>
        /// Enables toolbar buttons for the focused selection. With the tree focused, index is the
        /// node's position among its siblings and count is the sibling count, which stays 0 for
        /// root nodes. With the list focused, a selected row replaces node, index and count.
        /// Example: the third of three rules (index 2, count 3) enables Move Up (2 &gt; 0) but not
        /// Move Down (2 &lt; 2 fails).
        /// </summary>
        public void UpdateControls()
        {
            Node node  = (Node) ctlTree.SelectedNode?.Tag;
            int       index = -1;
            int       count = 0;

            if (ctlTree.ContainsFocus)
            {
                if (ctlTree.SelectedNode != null)
                {
                    index = ctlTree.SelectedNode.Index;

                    if (ctlTree.SelectedNode.Parent != null) count = ctlTree.SelectedNode.Parent.Nodes.Count;
                }
            }
            else
            {
                if (ctlList.SelectedItems.Count > 0)
                {
                    // When a rule is selected in the tree, the list shows index fields whose Tag
                    // is a field id rather than a Node, so the list selection is only used
                    // for the other levels, where each row's Tag is a rule set or rule.
                    if (node != null && node.GetNodeType() != Base.NodeType.RULE)
                    {
                        node  = (Node) ctlList.SelectedItems[0].Tag;
                        index = ctlList.SelectedItems[0].Index;
                        count = ctlList.Items.Count;
                    }
                }
            }

            btnRefresh.Enabled = node != null;

            bool connected = _connection != null && _connection.IsConnected();

            // Adding needs a live connection because the rule and rule set dialogs and the rule
            // name lookup work against _connection.
            btnAddRule.Enabled    = node != null && connected && (node.GetNodeType() == Base.NodeType.RULESET || node.GetNodeType() == Base.NodeType.RULE);
            btnAddRuleSet.Enabled = node != null && connected && (node.GetNodeType() == Base.NodeType.CONNECTION || node.GetNodeType() == Base.NodeType.RULESET || node.GetNodeType() == Base.NodeType.RULE);

            btnCopy.Enabled = btnDelete.Enabled = btnModify.Enabled = node != null;
            btnMoveUp.Enabled = node != null && node.GetNodeType() == Base.NodeType.RULE && index > 0;
            btnMoveDown.Enabled = node != null && node.GetNodeType() == Base.NodeType.RULE && index > -1 && index < count - 1;
        }

        /// <summary>
        /// Drops any existing session, passes the stored credentials as parameters and connects
        /// again. The selected subtree is then rebuilt, so a connection gains its rule set
        /// children, and AfterSelect is called directly to refill the list. Failures are logged.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            if (_connection.IsConnected()) _connection.Disconnect();
            
            try
            {
                _connection.SetParameter("username", _connection.Username);
                _connection.SetParameter("password", _connection.Password);
                _connection.Connect();

                FillTree(ctlTree.SelectedNode);
                ctlTree_AfterSelect(ctlTree, new TreeViewEventArgs(ctlTree.SelectedNode));
            }
            catch (Exception ex) { Logger.TraceException(ex); }
        }

        /// <summary>
        /// Main part of the Add split button, choosing what to add from the selected tree node.
        /// With no selection it adds a connection; on a connection it adds a rule set; on a rule
        /// set it adds a rule into it; on a rule it adds a rule to the rule's parent set. Setting
        /// SelectedNode to the new node fires AfterSelect, which refreshes the list for that node.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (ctlTree.SelectedNode == null)
                {
                    AddConnection();
                    UpdateControls();
                    return;
                }

                Node node = (Node)ctlTree.SelectedNode.Tag;

                if (node.GetNodeType() == Base.NodeType.CONNECTION)
                {
                    TreeNode t = AddRuleSet();
                    if (t == null) return;

                    ctlTree.SelectedNode.Nodes.Add(t);
                    EnumRuleSets();
                    ctlTree.SelectedNode = t;
                }
                else if (node.GetNodeType() == Base.NodeType.RULESET)
                {
                    TreeNode t = AddRule(node);
                    if (t == null) return;

                    ctlTree.SelectedNode.Nodes.Add(t);
                    EnumRules(node);
                    CheckRules();
                    ctlTree.SelectedNode = t;
                }
                else if (node.GetNodeType() == Base.NodeType.RULE)
                {
                    node = (Node) ctlTree.SelectedNode.Parent.Tag;

                    TreeNode t = AddRule(node);
                    if (t == null) return;

                    ctlTree.SelectedNode.Parent.Nodes.Add(t);
                    EnumRules(node);
                    CheckRules();
                    ctlTree.SelectedNode = t;
                }

                UpdateControls();
            }
            catch (Exception ex) { Logger.TraceException(ex); }
        }

        private void btnAddConnection_Click(object sender, EventArgs e)
        {
            AddConnection();
            UpdateControls();
        }

        /// <summary>
        /// Edits a new, unattached connection in DlgConnection and adds it to the config only on
        /// OK, so Cancel leaves nothing behind. Selecting the new root fires AfterSelect, which
        /// makes it the current _connection.
        /// </summary>
        private void AddConnection()
        {
            try
            {
                Config.Connection connection = new Config.Connection(_config);

                DlgConnection form = new DlgConnection();
                form.Init(_config, connection);

                if (form.ShowDialog() != DialogResult.OK) return;

                _config.Connections.Add(connection);

                TreeNode t = new TreeNode {Tag = connection};

                FillTree(t);

                ctlTree.Nodes.Add(t);
                ctlTree.SelectedNode = t;
            }
            catch (Exception ex) { Logger.TraceException(ex); }
        }

        /// <summary>
        /// Climbs from the selection to the first ancestor whose type is not above CONNECTION, so
        /// from a rule or rule set it reaches the owning connection node. The new node goes under
        /// that node, while AddRuleSet adds the model object to _connection, which AfterSelect set
        /// to this same connection when the selection entered its subtree.
        /// </summary>
        private void btnAddRuleSet_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode         treeNode = ctlTree.SelectedNode;
                Node        node     = (Node) ctlTree.SelectedNode.Tag;

                while (node.GetNodeType() > Base.NodeType.CONNECTION)
                {
                    treeNode = treeNode.Parent;
                    node     = (Node) treeNode.Tag;
                }

                TreeNode t = AddRuleSet();
                if (t == null) return;

                treeNode.Nodes.Add(t);
                ctlTree.SelectedNode = t;

                UpdateControls();
            }
            catch (Exception ex) { Logger.TraceException(ex); }
        }

        /// <summary>
        /// Returns null when the dialog is cancelled, leaving the config unchanged; otherwise it
        /// appends the rule set to _connection.RuleSets and returns a filled TreeNode that the
        /// caller still has to attach.
        /// </summary>
        private TreeNode AddRuleSet()
        {
            Config.RuleSet   ruleSet = new Config.RuleSet(_config);

            Base.DlgRuleSet form = new Base.DlgRuleSet();
            form.Init(_config, ruleSet);

            if (form.ShowDialog() != DialogResult.OK) return null;

            _connection.RuleSets.Add(ruleSet);

            TreeNode t = new TreeNode {Tag = ruleSet};

            FillTree(t);

            return t;
        }

        /// <summary>
        /// Climbs to the first ancestor whose type is not above RULESET. UpdateControls enables
        /// this menu item only for a rule set or rule, so the walk starts at one of these and ends
        /// at a rule set.
        /// </summary>
        private void btnAddRule_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode  treeNode = ctlTree.SelectedNode;
                Node node     = (Node) ctlTree.SelectedNode.Tag;

                while (node.GetNodeType() > Base.NodeType.RULESET)
                {
                    treeNode = treeNode.Parent;
                    node     = (Node) treeNode.Tag;
                }

                TreeNode t = AddRule(node);
                if (t == null) return;

                treeNode.Nodes.Add(t);
                ctlTree.SelectedNode = t;

                UpdateControls();
            }
            catch (Exception ex) { Logger.TraceException(ex); }
        }

        /// <summary>
        /// The node must be a Config.RuleSet. The new rule is edited in DlgRule together with
        /// _connection, appended to the set only on OK, and returned as a TreeNode for the caller
        /// to attach; Cancel returns null.
        /// </summary>
        private TreeNode AddRule(Node node)
        {
            Config.RuleSet ruleSet = (Config.RuleSet) node;
            Config.Rule    rule    = new Config.Rule(_config);

            DlgRule form = new DlgRule();
            form.Init(_config, _connection, rule);

            if (form.ShowDialog() != DialogResult.OK) return null;

            ruleSet.Rules.Add(rule);

            TreeNode t = new TreeNode {Tag = rule};

            FillTree(t);

            return t;
        }

        /// <summary>
        /// With the tree focused, removes the selected item from its parent collection and the tree
        /// at the same index. With the list focused, removes the selected child row from the model,
        /// the tree children and the list. Both depend on tree children and list rows being in the
        /// same order as the collections, as FillTree and the Enum methods build them. Field rows
        /// under a rule are not deleted.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Node node = (Node) ctlTree.SelectedNode.Tag;

                if (ctlTree.ContainsFocus)
                {
                    int index = ctlTree.SelectedNode.Index;

                    if (node.GetNodeType() == Base.NodeType.CONNECTION)
                    {
                        _config.Connections.RemoveAt(index);

                        ctlTree.Nodes.RemoveAt(index);
                    }
                    else if (node.GetNodeType() == Base.NodeType.RULESET)
                    {
                        _connection.RuleSets.RemoveAt(index);

                        ctlTree.SelectedNode.Parent.Nodes.RemoveAt(index);
                    }
                    else
                    {
                        Config.RuleSet ruleSet = (Config.RuleSet) ctlTree.SelectedNode.Parent.Tag;
                        ruleSet.Rules.RemoveAt(index);

                        ctlTree.SelectedNode.Parent.Nodes.RemoveAt(index);
                    }
                }
                else
                {
                    if (ctlList.SelectedItems.Count < 1) return;

                    int index = ctlList.SelectedItems[0].Index;

                    if (node.GetNodeType() == Base.NodeType.CONNECTION)
                    {
                        _connection.RuleSets.RemoveAt(index);

                        ctlTree.SelectedNode.Nodes.RemoveAt(index);
                        ctlList.Items.RemoveAt(index);
                    }
                    else if (node.GetNodeType() == Base.NodeType.RULESET)
                    {
                        Config.RuleSet ruleSet = (Config.RuleSet) node;
                        ruleSet.Rules.RemoveAt(index);

                        ctlTree.SelectedNode.Nodes.RemoveAt(index);
                        ctlList.Items.RemoveAt(index);
                    }
                }

                // When the last connection is gone, no AfterSelect follows, so the list and
                // buttons are cleared here.
                if (ctlTree.Nodes.Count < 1)
                {
                    ctlList.Items.Clear();
                    UpdateControls();
                }
            }
            catch (Exception ex) { Logger.TraceException(ex); }
        }

        /// <summary>
        /// Duplicates the selected item using the copy constructors and appends the copy at the end
        /// of the same parent, in both the model and the tree. With the list focused, it copies the
        /// selected rule set or rule row and also appends a matching list row.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            try
            {
                Node node = (Node) ctlTree.SelectedNode.Tag;

                if (ctlTree.ContainsFocus)
                {
                    if (node.GetNodeType() == Base.NodeType.CONNECTION)
                    {
                        Config.Connection connection = new Config.Connection(_config, (Config.Connection) node);
                        _config.Connections.Add(connection);

                        // A copied connection node gets text and icon only and no children;
                        // FillTree is not called for it.
                        TreeNode t = new TreeNode(GetName(connection)) { ImageIndex = GetIcon(connection), Tag = connection };

                        ctlTree.Nodes.Add(t);
                    }
                    else if (node.GetNodeType() == Base.NodeType.RULESET)
                    {
                        Config.RuleSet ruleSet = new Config.RuleSet((Config.RuleSet) node);
                        _connection.RuleSets.Add(ruleSet);

                        TreeNode t = new TreeNode {Tag = ruleSet};

                        FillTree(t);

                        ctlTree.SelectedNode.Parent.Nodes.Add(t);
                    }
                    else if (node.GetNodeType() == Base.NodeType.RULE)
                    {
                        Config.RuleSet ruleSet = (Config.RuleSet) ctlTree.SelectedNode.Parent.Tag;
                        Config.Rule    rule    = new Config.Rule((Config.Rule) node);
                        ruleSet.Rules.Add(rule);

                        TreeNode t = new TreeNode {Tag = rule};

                        FillTree(t);

                        ctlTree.SelectedNode.Parent.Nodes.Add(t);
                    }
                }
                else
                {
                    if (ctlList.SelectedItems.Count < 1) return;

                    int index = ctlList.SelectedItems[0].Index;

                    if (node.GetNodeType() == Base.NodeType.CONNECTION)
                    {
                        node = (Node) ctlList.Items[index].Tag;
                        // The row Tag, not the tree selection, is the rule set being copied; the
                        // connection tree node is the new node's parent.
                        Config.RuleSet ruleSet = new Config.RuleSet((Config.RuleSet) node);
                        _connection.RuleSets.Add(ruleSet);

                        TreeNode t = new TreeNode {Tag = ruleSet};

                        FillTree(t);

                        ctlTree.SelectedNode.Nodes.Add(t);

                        ListViewItem item = new ListViewItem(GetName(ruleSet)) { Tag = ruleSet, ImageIndex = GetIcon(ruleSet) };
                        item.SubItems.Add(ruleSet.Type);
                        ctlList.Items.Add(item);
                    }
                    else if (node.GetNodeType() == Base.NodeType.RULESET)
                    {
                        Config.RuleSet ruleSet = (Config.RuleSet) node;
                        node = (Node) ctlList.Items[index].Tag;
                        Config.Rule    rule    = new Config.Rule((Config.Rule) node);
                        ruleSet.Rules.Add(rule);

                        TreeNode t = new TreeNode {Tag = rule};

                        FillTree(t);

                        ctlTree.SelectedNode.Nodes.Add(t);

                        ListViewItem item = new ListViewItem(GetName(rule)) { Tag = rule, ImageIndex = GetIcon(rule) };
                        item.SubItems.Add(rule.Name);
                        ctlList.Items.Add(item);

                        CheckRules();
                    }
                }
            }
            catch (Exception ex) { Logger.TraceException(ex); }
        }

        private void btnModify_Click(object sender, EventArgs e)
        {
            Modify();
        }

        private void ctlTree_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Modify();
        }

        private void ctlList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Modify();
        }

        /// <summary>
        /// Shared by the Properties button and both double-clicks. With the tree focused, it opens
        /// the dialog matching the selected node's type and, on OK, refreshes that node's text,
        /// icons and the list. With the list focused, it edits the selected rule set or rule row
        /// and updates both the row and the tree child at the same index. Cancel returns before
        /// UpdateControls.
        /// </summary>
        private void Modify()
        {
            if (ctlTree.SelectedNode == null) return;

            Node node = (Node) ctlTree.SelectedNode.Tag;

            if (ctlTree.ContainsFocus)
            {
                TreeNode t = ctlTree.SelectedNode;

                if (node.GetNodeType() == Base.NodeType.CONNECTION)
                {
                    DlgConnection form = new DlgConnection();
                    form.Init(_config, (Config.Connection) node);

                    if (form.ShowDialog() != DialogResult.OK) return;

                    // Rebuilding the whole subtree picks up a changed name and, if now connected,
                    // the rule set children.
                    FillTree(t);
                    EnumRules(node);
                }

                if (node.GetNodeType() == Base.NodeType.RULESET)
                {
                    Base.DlgRuleSet form = new Base.DlgRuleSet();
                    form.Init(_config, (Config.RuleSet) node);

                    if (form.ShowDialog() != DialogResult.OK) return;

                    t.Text               = GetName(node);
                    t.ImageIndex         = GetIcon(node);
                    t.SelectedImageIndex = GetIcon(node, true);

                    EnumRules(node);
                    CheckRules();
                }

                if (node.GetNodeType() == Base.NodeType.RULE)
                {
                    DlgRule form = new DlgRule();
                    form.Init(_config, _connection, (Config.Rule) node);

                    if (form.ShowDialog() != DialogResult.OK) return;

                    t.Text               = GetName(node);
                    t.ImageIndex         = GetIcon(node);
                    t.SelectedImageIndex = GetIcon(node, true);

                    EnumFields(node);
                }
            }
            else
            {
                // Rows under a rule carry a field id string as Tag, so list edits are limited to
                // rule set and rule rows.
                if (node.GetNodeType() != Base.NodeType.RULE)
                {
                    if (ctlList.SelectedItems.Count > 0)
                    {
                        node = (Node) ctlList.SelectedItems[0].Tag;

                        int      index = ctlList.SelectedItems[0].Index;
                        // The row index is used as the child index of the selected tree node,
                        // relying on the list and the node's children being in the same order.
                        TreeNode t     = ctlTree.SelectedNode.Nodes[index];

                        if (node.GetNodeType() == Base.NodeType.RULESET)
                        {
                            Config.RuleSet ruleSet = (Config.RuleSet) node;

                            Base.DlgRuleSet form = new Base.DlgRuleSet();
                            form.Init(_config, ruleSet);

                            if (form.ShowDialog() != DialogResult.OK) return;

                            ListViewItem item = ctlList.Items[index];
                            item.Tag              = node;
                            item.Text             = GetName(node);
                            item.ImageIndex       = GetIcon(node);
                            item.SubItems[1].Text = ruleSet.Type;

                            t.Text               = GetName(node);
                            t.ImageIndex         = GetIcon(node);
                            t.SelectedImageIndex = GetIcon(node, true);
                        }

                        if (node.GetNodeType() == Base.NodeType.RULE)
                        {
                            Config.Rule rule = (Config.Rule) node;

                            DlgRule form = new DlgRule();
                            form.Init(_config, _connection, rule);

                            if (form.ShowDialog() != DialogResult.OK) return;

                            ListViewItem item = ctlList.Items[index];
                            item.Tag        = node;
                            item.Text       = GetName(node);
                            item.ImageIndex = GetIcon(node);

                            t.Text               = GetName(node);
                            t.ImageIndex         = GetIcon(node);
                            t.SelectedImageIndex = GetIcon(node, true);

                            CheckRules();
                        }
                    }
                }
            }

            UpdateControls();
        }

        /// <summary>
        /// Moves a rule one place up, working either on the rule selected in the tree or on the
        /// rule row selected in the list of a rule set. UpdateControls enables this only when index
        /// &gt; 0. Example: index 2 gives Rules.Reverse(1, 2), which swaps rules 1 and 2, and
        /// SwapTreeNode(root, 1) swaps the same pair of tree nodes. The list is swapped only in
        /// list mode, where the tree selection is the rule set.
        /// </summary>
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            try
            {
                Node node = (Node) ctlTree.SelectedNode.Tag;

                TreeNode root = null;
                int      index = -1;

                if (ctlTree.ContainsFocus)
                {
                    if (node.GetNodeType() == Base.NodeType.RULE)
                    {
                        index  = ctlTree.SelectedNode.Index;
                        root   = ctlTree.SelectedNode.Parent;
                    }
                }
                else
                {
                    if (node.GetNodeType() == Base.NodeType.RULESET)
                    {
                        index  = ctlList.SelectedItems[0].Index;
                        root   = ctlTree.SelectedNode;
                    }
                }

                // Swap the rule up or down.
                if (root != null)
                {
                    Config.RuleSet ruleSet = (Config.RuleSet) root.Tag;

                    ruleSet.Rules.Reverse(index - 1, 2);

                    SwapTreeNode(root, index - 1);

                    if (node.GetNodeType() == Base.NodeType.RULESET)
                    {
                        SwapListItem(index - 1);
                    }

                    if (ctlTree.ContainsFocus)
                    {
                        _lockTree            = true;
                        // Reselects the moved rule at its new position under _lockTree, so the
                        // list of fields is not rebuilt and _connection stays as it is.
                        ctlTree.SelectedNode = root.Nodes[index - 1];
                        _lockTree            = false;
                    }

                    UpdateControls();
                }
            }
            catch (Exception ex) { Logger.TraceException(ex); }
        }

        /// <summary>
        /// Swaps the nodes at index and index + 1 by removing the first and reinserting it after
        /// its successor. Example: index 1 removes node 1, the old node 2 shifts to 1, and the
        /// removed node goes in at 2. _lockTree covers the removal, since taking out a selected
        /// node can change the selection and fire AfterSelect.
        /// </summary>
        private void SwapTreeNode(TreeNode root, int index)
        {
            _lockTree = true;

            TreeNode temp = root.Nodes[index];
            root.Nodes.RemoveAt(index++);
            root.Nodes.Insert(index, temp);

            _lockTree = false;
        }

        /// <summary>
        /// Same swap for list rows: the row at index is removed and reinserted one place lower,
        /// swapping it with the row that followed.
        /// </summary>
        private void SwapListItem(int index)
        {
            ListViewItem tn = ctlList.Items[index];

            ctlList.Items.RemoveAt(index++);

            ctlList.Items.Insert(index, tn);
        }

        /// <summary>
        /// Mirror of btnMoveUp_Click: Rules.Reverse(index, 2) swaps rules index and index + 1, and
        /// the tree and list swaps use the same index. UpdateControls enables it only when index
        /// &lt; count - 1, e.g. index 0 of 2 rules.
        /// </summary>
        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            try
            {
                Node node = (Node) ctlTree.SelectedNode.Tag;

                TreeNode root = null;
                int      index = -1;

                if (ctlTree.ContainsFocus)
                {
                    if (node.GetNodeType() == Base.NodeType.RULE)
                    {
                        index  = ctlTree.SelectedNode.Index;
                        root   = ctlTree.SelectedNode.Parent;
                    }
                }
                else
                {
                    if (node.GetNodeType() == Base.NodeType.RULESET)
                    {
                        index  = ctlList.SelectedItems[0].Index;
                        root   = ctlTree.SelectedNode;
                    }
                }

                // Swap the rule up or down.
                if (root != null)
                {
                    Config.RuleSet ruleSet = (Config.RuleSet) root.Tag;

                    ruleSet.Rules.Reverse(index, 2);

                    SwapTreeNode(root, index);

                    if (node.GetNodeType() == Base.NodeType.RULESET)
                    {
                        SwapListItem(index);
                    }

                    if (ctlTree.ContainsFocus)
                    {
                        _lockTree            = true;
                        ctlTree.SelectedNode = root.Nodes[index + 1];
                        _lockTree            = false;
                    }

                    UpdateControls();
                }
            }
            catch (Exception ex) { Logger.TraceException(ex); }
        }

        /// <summary>
        /// Opens the type editor for the config. The dialog result is ignored; the types it edits
        /// feed the field entries of the right-click menu.
        /// </summary>
        private void btnIndexing_Click(object sender, EventArgs e)
        {
            Base.DlgTypes form = new Base.DlgTypes();
            form.Init(_config);
            form.ShowDialog();
        }

        /// <summary>
        /// Maps a node to a position in imageList1: 1 for a rule set, 2 or 3 (closed or open
        /// folder, open when selected) for a rule whose ObjectType is "Folder", 4 for any other
        /// rule, and 0 for everything else, which covers connections.
        /// </summary>
        private static int GetIcon(Node node, bool selected = false)
        {
            if (node.GetNodeType() == Base.NodeType.RULESET) return 1;

            if (node.GetNodeType() == Base.NodeType.RULE)
            {
                Config.Rule r = (Config.Rule) node;

                if (r.ObjectType.Equals("Folder")) return selected ? 3 : 2;

                return 4;
            }

            return 0;
        }

        /// <summary>
        /// Connections and rule sets use their own display names. For a rule, the ObjectType id is
        /// looked up in _connection's object types and that type's Name is shown, falling back to
        /// the raw id when no type matches. Unknown node types give an empty string.
        /// </summary>
        private string GetName(Node node)
        {
            if (node.GetNodeType() == Base.NodeType.CONNECTION) return ((Config.Connection) node).GetDisplayName();
            if (node.GetNodeType() == Base.NodeType.RULESET) return ((Config.RuleSet) node).GetDisplayName();

            if (node.GetNodeType() == Base.NodeType.RULE)
            {
                Config.Rule rule = (Config.Rule) node;

                foreach (ObjectType type in _connection.GetObjectTypes())
                {
                    if (type.Id == rule.ObjectType) return type.Name;
                }

                return rule.ObjectType;
            }

            return "";
        }

        /// <summary>
        /// Sets text and icons for a node and rebuilds its children from the model, recursing down
        /// to the rules, which are leaves. Clearing the children first lets it be called again on
        /// an existing node without duplicating them. A connection gets rule set children only
        /// while connected.
        /// </summary>
        private void FillTree(TreeNode treeRoot)
        {
            Node node = (Node) treeRoot.Tag;
            treeRoot.Tag = node;

            treeRoot.Text               = GetName(node);
            treeRoot.ImageIndex         = GetIcon(node);
            treeRoot.SelectedImageIndex = GetIcon(node, true);

            treeRoot.Nodes.Clear();

            if (node.GetNodeType() == Base.NodeType.CONNECTION)
            {
                Config.Connection connection = (Config.Connection) node;

                if (connection.IsConnected())
                {
                    foreach (Base.RuleSetBase r in connection.RuleSets)
                    {
                        Config.RuleSet ruleSet = (Config.RuleSet) r;

                        TreeNode t = new TreeNode {Tag = ruleSet};

                        FillTree(t);

                        treeRoot.Nodes.Add(t);
                    }
                }
            }

            if (node.GetNodeType() == Base.NodeType.RULESET)
            {
                Config.RuleSet ruleSet = (Config.RuleSet) node;

                foreach (Base.RuleBase r in ruleSet.Rules)
                {
                    Config.Rule rule = (Config.Rule) r;

                    TreeNode t = new TreeNode {Tag = rule};

                    FillTree(t);

                    treeRoot.Nodes.Add(t);
                }
            }
        }

        private void ctlTree_Enter(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Keeps _connection pointing at the connection that owns the selection: the node itself,
        /// its parent or its grandparent, depending on the level. It then fills the list for that
        /// level. The parent checks return early on a rule set or rule that has no ancestor at the
        /// expected level.
        /// </summary>
        private void ctlTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (_lockTree) return;

            Node node = (Node) e.Node.Tag;

            if (node.GetNodeType() == Base.NodeType.CONNECTION)
            {
                _connection = (Config.Connection) node;
                EnumRuleSets();
            }
            else if (node.GetNodeType() == Base.NodeType.RULESET)
            {
                if (e.Node.Parent == null) return;
                _connection = (Config.Connection) e.Node.Parent.Tag;

                EnumRules(node);
                CheckRules();
            }
            else
            {
                if (e.Node.Parent.Parent == null) return;
                _connection = (Config.Connection) e.Node.Parent.Parent.Tag;
                
                EnumFields(node);
            }

            UpdateControls();
        }

        private void ctlList_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void ctlList_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Right-click menu for the field view only, i.e. when a rule is selected in the tree. It
        /// offers Open, the literal "name" (Tag 0), one "Type.Field" entry per field of every
        /// configured type (Tag 1), and Clear. Each entry acts on the selected row.
        /// </summary>
        private void ctlList_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;

            Node node = (Node) ctlTree.SelectedNode?.Tag;
            if (node == null || node.GetNodeType() != Base.NodeType.RULE) return;

            try
            {
                Point p = new Point(e.X, e.Y);

                contextMenu.MenuItems.Clear();
                MenuItem menuItem = new MenuItem(OpenEllipsis, menuItem_Open);
                contextMenu.MenuItems.Add(menuItem);

                menuItem = new MenuItem("-");
                contextMenu.MenuItems.Add(menuItem);

                menuItem = new MenuItem("name") { Tag = 0, Enabled = true };
                contextMenu.MenuItems.Add(menuItem);
                menuItem.Click += menuItem_Click;

                foreach (Base.Type type in _config.Types)
                {
                    foreach (Base.Field field in type.Fields)
                    {
                        menuItem = new MenuItem(type.Name + "." + field.Label) { Tag = 1, Enabled = true };
                        contextMenu.MenuItems.Add(menuItem);
                        menuItem.Click += menuItem_Click;
                    }
                }

                menuItem = new MenuItem("-");
                contextMenu.MenuItems.Add(menuItem);

                menuItem = new MenuItem(ClearEllipsis, menuItem_Clear);
                contextMenu.MenuItems.Add(menuItem);

                contextMenu.Show(ctlList, p);
            }
            catch (Exception ex) { Logger.TraceException(ex); }
        }

        /// <summary>
        /// Opens the scripting dialog with the row's current expression from item.Name. On OK the
        /// new value goes into the row, and rule.Fields is rebuilt from every row (Tag as label,
        /// Name as value), skipping rows with an empty value, so the stored fields follow the index
        /// field order.
        /// </summary>
        private void menuItem_Open(object sender, EventArgs e)
        {
            Node node = (Node) ctlTree.SelectedNode.Tag;

            if (node.GetNodeType() != Base.NodeType.RULE) return;

            try
            {
                if (ctlList.SelectedItems.Count < 1) return;

                int    index = ctlList.SelectedItems[0].Index;
                string text  = ctlList.SelectedItems[0].Name;

                Base.DlgScripting form = new Base.DlgScripting();
                form.Init(_config, text);

                if (form.ShowDialog() == DialogResult.OK)
                {
                    ctlList.Items[index].Name = form.Value;
                    ctlList.Items[index].SubItems[1].Text = form.Value;

                    Config.Rule rule = (Config.Rule) node;

                    rule.Fields.Clear();
                    foreach (ListViewItem item in ctlList.Items)
                    {
                        string label = (string)item.Tag;
                        text = item.Name;

                        if (text.Length > 0) rule.Fields.Add(new Base.Field(label, text));
                    }
                }
            }
            catch (Exception ex) { Logger.TraceException(ex); }
        }

        /// <summary>
        /// Empties the selected row's expression; the rebuild then leaves it out of rule.Fields,
        /// since rows with an empty value are skipped.
        /// </summary>
        private void menuItem_Clear(object sender, EventArgs e)
        {
            Node node = (Node) ctlTree.SelectedNode.Tag;

            if (node.GetNodeType() != Base.NodeType.RULE) return;

            try
            {
                if (ctlList.SelectedItems.Count < 1) return;

                int    index = ctlList.SelectedItems[0].Index;
                
                ctlList.Items[index].Name = "";
                ctlList.Items[index].SubItems[1].Text = "";

                Config.Rule rule = (Config.Rule) node;

                rule.Fields.Clear();
                foreach (ListViewItem item in ctlList.Items)
                {
                    string label = (string) item.Tag;
                    string text  = item.Name;

                    if (text.Length > 0) rule.Fields.Add(new Base.Field(label, text));
                }
            }
            catch (Exception ex) { Logger.TraceException(ex); }
        }

        /// <summary>
        /// Puts the chosen menu entry into the selected row. The "name" entry (Tag 0) is stored as
        /// is; a type field entry (Tag 1) is wrapped as an indexer expression, e.g. "Invoice.Total"
        /// becomes fields["Invoice.Total"]. rule.Fields is then rebuilt from all rows as in
        /// menuItem_Open.
        /// </summary>
        private void menuItem_Click(object sender, EventArgs e)
        {
            Node node = (Node)ctlTree.SelectedNode.Tag;

            if (node.GetNodeType() != Base.NodeType.RULE) return;

            try
            {
                if (ctlList.SelectedItems.Count < 1) return;

                int    index   = ctlList.SelectedItems[0].Index;
                MenuItem menuItem = (MenuItem) sender;
                string text = menuItem.Text;

                if ((int) menuItem.Tag > 0)
                {
                    text = "fields[\"" + menuItem.Text + "\"]";
                }

                ctlList.Items[index].Name = text;
                ctlList.Items[index].SubItems[1].Text = text;

                Config.Rule rule = (Config.Rule) node;

                rule.Fields.Clear();
                foreach (ListViewItem item in ctlList.Items)
                {
                    string label = (string)item.Tag;
                    text  = item.Name;

                    if (text.Length > 0) rule.Fields.Add(new Base.Field(label, text));
                }

                contextMenu.Dispose();
            }
            catch (Exception ex) { Logger.TraceException(ex); }
        }

        /// <summary>
        /// Saves the whole configuration before closing with OK. Cancel closes through btnCancel's
        /// DialogResult without writing, although the Config objects edited in memory keep their
        /// changes.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            _config.WriteConfig();

            DialogResult = DialogResult.OK;
            Dispose();
        }

        /// <summary>
        /// Releases the designer components, which own imageList1, then the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a three-row table: the toolbar at its natural height, the tree and list split
        /// in the middle row filling the rest, and a 30-pixel bottom row with OK and Cancel. The
        /// order of images in imageList1 fixes the icon numbers used by GetIcon and EnumFields. The
        /// Add split button's main part calls btnAdd_Click, while its drop-down items call their
        /// own handlers.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DlgSetup));
            tableLayoutPanel1   = new TableLayoutPanel();
            toolStrip1          = new ToolStrip();
            btnRefresh          = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            btnAdd              = new ToolStripSplitButton();
            btnAddConnection    = new ToolStripMenuItem();
            btnAddRuleSet       = new ToolStripMenuItem();
            btnAddRule          = new ToolStripMenuItem();
            btnDelete           = new ToolStripButton();
            toolStripSeparator2 = new ToolStripSeparator();
            btnCopy             = new ToolStripButton();
            toolStripSeparator4 = new ToolStripSeparator();
            btnModify           = new ToolStripButton();
            toolStripSeparator3 = new ToolStripSeparator();
            btnMoveUp           = new ToolStripButton();
            btnMoveDown         = new ToolStripButton();
            sepIndexing         = new ToolStripSeparator();
            btnIndexing         = new ToolStripButton();
            splitContainer1     = new SplitContainer();
            ctlTree             = new TreeView();
            imageList1          = new ImageList(components);
            ctlList             = new ListView();
            pnlBottom           = new Panel();
            btnOK               = new Button();
            btnCancel           = new Button();
            btnAdd2             = new ToolStripButton();
            contextMenu         = new ContextMenu();
            tableLayoutPanel1.SuspendLayout();
            toolStrip1.SuspendLayout();
            ((ISupportInitialize) splitContainer1).BeginInit();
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
            tableLayoutPanel1.Dock     = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name     = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.Size     = new Size(592, 367);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // toolStrip1
            // 
            toolStrip1.Items.AddRange(new ToolStripItem[]
            {
                btnRefresh, toolStripSeparator1, btnAdd, btnDelete, toolStripSeparator2, btnCopy, toolStripSeparator4,
                btnModify, toolStripSeparator3, btnMoveUp, btnMoveDown, sepIndexing, btnIndexing
            });
            toolStrip1.Location = new Point(0, 0);
            toolStrip1.Name     = "toolStrip1";
            toolStrip1.Size     = new Size(592, 31);
            toolStrip1.TabIndex = 0;
            toolStrip1.Text     = "toolStrip1";
            // 
            // btnRefresh
            // 
            btnRefresh.DisplayStyle          = ToolStripItemDisplayStyle.Image;
            btnRefresh.Image                 = (Image) resources.GetObject("btnRefresh.Image");
            btnRefresh.ImageScaling          = ToolStripItemImageScaling.None;
            btnRefresh.ImageTransparentColor = Color.Lime;
            btnRefresh.Name                  = "btnRefresh";
            btnRefresh.Size                  = new Size(28, 28);
            btnRefresh.Text                  = "Connect";
            btnRefresh.Click                += btnRefresh_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 31);
            // 
            // btnAdd
            // 
            btnAdd.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnAdd.DropDownItems.AddRange(new ToolStripItem[] {btnAddConnection, btnAddRuleSet, btnAddRule});
            btnAdd.Image                 = (Image) resources.GetObject("btnAdd.Image");
            btnAdd.ImageScaling          = ToolStripItemImageScaling.None;
            btnAdd.ImageTransparentColor = Color.Lime;
            btnAdd.Name                  = "btnAdd";
            btnAdd.Size                  = new Size(40, 28);
            btnAdd.Text                  = "Add";
            btnAdd.ButtonClick          += btnAdd_Click;
            // 
            // btnAddConnection
            // 
            btnAddConnection.Image                 = (Image) resources.GetObject("btnAddConnection.Image");
            btnAddConnection.ImageTransparentColor = Color.Lime;
            btnAddConnection.Name                  = "btnAddConnection";
            btnAddConnection.Size                  = new Size(136, 22);
            btnAddConnection.Text                  = "Connection";
            btnAddConnection.Click                += btnAddConnection_Click;
            // 
            // btnAddRuleSet
            // 
            btnAddRuleSet.Image                 = (Image) resources.GetObject("btnAddRuleSet.Image");
            btnAddRuleSet.ImageTransparentColor = Color.Lime;
            btnAddRuleSet.Name                  = "btnAddRuleSet";
            btnAddRuleSet.Size                  = new Size(136, 22);
            btnAddRuleSet.Text                  = "Rule Set";
            btnAddRuleSet.Click                += btnAddRuleSet_Click;
            // 
            // btnAddRule
            // 
            btnAddRule.Name   = "btnAddRule";
            btnAddRule.Size   = new Size(136, 22);
            btnAddRule.Text   = "Rule";
            btnAddRule.Click += btnAddRule_Click;
            // 
            // btnDelete
            // 
            btnDelete.DisplayStyle          = ToolStripItemDisplayStyle.Image;
            btnDelete.Image                 = (Image) resources.GetObject("btnDelete.Image");
            btnDelete.ImageScaling          = ToolStripItemImageScaling.None;
            btnDelete.ImageTransparentColor = Color.Lime;
            btnDelete.Name                  = "btnDelete";
            btnDelete.Size                  = new Size(28, 28);
            btnDelete.Text                  = "Delete";
            btnDelete.Click                += btnDelete_Click;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(6, 31);
            // 
            // btnCopy
            // 
            btnCopy.DisplayStyle          = ToolStripItemDisplayStyle.Image;
            btnCopy.Image                 = (Image) resources.GetObject("btnCopy.Image");
            btnCopy.ImageScaling          = ToolStripItemImageScaling.None;
            btnCopy.ImageTransparentColor = Color.Lime;
            btnCopy.Name                  = "btnCopy";
            btnCopy.Size                  = new Size(28, 28);
            btnCopy.Text                  = "Copy";
            btnCopy.Click                += btnCopy_Click;
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new Size(6, 31);
            // 
            // btnModify
            // 
            btnModify.DisplayStyle          = ToolStripItemDisplayStyle.Image;
            btnModify.Image                 = (Image) resources.GetObject("btnModify.Image");
            btnModify.ImageScaling          = ToolStripItemImageScaling.None;
            btnModify.ImageTransparentColor = Color.Lime;
            btnModify.Name                  = "btnModify";
            btnModify.Size                  = new Size(28, 28);
            btnModify.Text                  = "Properties";
            btnModify.Click                += btnModify_Click;
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(6, 31);
            // 
            // btnMoveUp
            // 
            btnMoveUp.DisplayStyle          = ToolStripItemDisplayStyle.Image;
            btnMoveUp.Image                 = (Image) resources.GetObject("btnMoveUp.Image");
            btnMoveUp.ImageScaling          = ToolStripItemImageScaling.None;
            btnMoveUp.ImageTransparentColor = Color.Lime;
            btnMoveUp.Name                  = "btnMoveUp";
            btnMoveUp.Size                  = new Size(28, 28);
            btnMoveUp.Text                  = "Move Up";
            btnMoveUp.Click                += btnMoveUp_Click;
            // 
            // btnMoveDown
            // 
            btnMoveDown.DisplayStyle          = ToolStripItemDisplayStyle.Image;
            btnMoveDown.Image                 = (Image) resources.GetObject("btnMoveDown.Image");
            btnMoveDown.ImageScaling          = ToolStripItemImageScaling.None;
            btnMoveDown.ImageTransparentColor = Color.Lime;
            btnMoveDown.Name                  = "btnMoveDown";
            btnMoveDown.Size                  = new Size(28, 28);
            btnMoveDown.Text                  = "Move Down";
            btnMoveDown.Click                += btnMoveDown_Click;
            // 
            // sepIndexing
            // 
            sepIndexing.Name = "sepIndexing";
            sepIndexing.Size = new Size(6, 31);
            // 
            // btnIndexing
            // 
            btnIndexing.DisplayStyle          = ToolStripItemDisplayStyle.Image;
            btnIndexing.Image                 = (Image) resources.GetObject("btnIndexing.Image");
            btnIndexing.ImageScaling          = ToolStripItemImageScaling.None;
            btnIndexing.ImageTransparentColor = Color.Lime;
            btnIndexing.Name                  = "btnIndexing";
            btnIndexing.Size                  = new Size(28, 28);
            btnIndexing.Text                  = "Indexing";
            btnIndexing.Click                += btnIndexing_Click;
            // 
            // splitContainer1
            // 
            splitContainer1.Dock     = DockStyle.Fill;
            splitContainer1.Location = new Point(3, 34);
            splitContainer1.Name     = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(ctlTree);
            splitContainer1.Panel2.Controls.Add(ctlList);
            splitContainer1.Size             = new Size(586, 300);
            splitContainer1.SplitterDistance = 192;
            splitContainer1.TabIndex         = 1;
            // 
            // ctlTree
            // 
            ctlTree.Dock               = DockStyle.Fill;
            ctlTree.HideSelection      = false;
            ctlTree.ImageIndex         = 0;
            ctlTree.ImageList          = imageList1;
            ctlTree.Location           = new Point(0, 0);
            ctlTree.Name               = "ctlTree";
            ctlTree.SelectedImageIndex = 0;
            ctlTree.Size               = new Size(192, 300);
            ctlTree.TabIndex           = 0;
            ctlTree.AfterSelect       += ctlTree_AfterSelect;
            ctlTree.Enter             += ctlTree_Enter;
            ctlTree.MouseDoubleClick  += ctlTree_MouseDoubleClick;
            // 
            // imageList1
            // 
            imageList1.ImageStream      = (ImageListStreamer) resources.GetObject("imageList1.ImageStream");
            imageList1.TransparentColor = Color.Lime;
            imageList1.Images.SetKeyName(0, "connection_16x16.bmp");
            imageList1.Images.SetKeyName(1, "ruleset_16x16.bmp");
            imageList1.Images.SetKeyName(2, "folder_closed_16x16.bmp");
            imageList1.Images.SetKeyName(3, "folder_open_16x16.bmp");
            imageList1.Images.SetKeyName(4, "document_16x16.bmp");
            imageList1.Images.SetKeyName(5, "field_16x16.bmp");
            imageList1.Images.SetKeyName(6, "field_special_16x16.bmp");
            // 
            // ctlList
            // 
            ctlList.Dock                             = DockStyle.Fill;
            ctlList.FullRowSelect                    = true;
            ctlList.HeaderStyle                      = ColumnHeaderStyle.Nonclickable;
            ctlList.HideSelection                    = false;
            ctlList.Location                         = new Point(0, 0);
            ctlList.MultiSelect                      = false;
            ctlList.Name                             = "ctlList";
            ctlList.Size                             = new Size(390, 300);
            ctlList.SmallImageList                   = imageList1;
            ctlList.TabIndex                         = 0;
            ctlList.UseCompatibleStateImageBehavior  = false;
            ctlList.View                             = View.Details;
            ctlList.ItemSelectionChanged            += ctlList_ItemSelectionChanged;
            ctlList.SelectedIndexChanged            += ctlList_SelectedIndexChanged;
            ctlList.MouseDoubleClick                += ctlList_MouseDoubleClick;
            ctlList.MouseUp                         += ctlList_MouseUp;
            // 
            // pnlBottom
            // 
            pnlBottom.Controls.Add(btnOK);
            pnlBottom.Controls.Add(btnCancel);
            pnlBottom.Dock     = DockStyle.Fill;
            pnlBottom.Location = new Point(3, 340);
            pnlBottom.Name     = "pnlBottom";
            pnlBottom.Size     = new Size(586, 24);
            pnlBottom.TabIndex = 2;
            // 
            // btnOK
            // 
            btnOK.Location                = new Point(427, 1);
            btnOK.Name                    = "btnOK";
            btnOK.Size                    = new Size(75, 23);
            btnOK.TabIndex                = 1;
            btnOK.Text                    = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click                  += btnOK_Click;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult            = DialogResult.Cancel;
            btnCancel.Location                = new Point(508, 1);
            btnCancel.Name                    = "btnCancel";
            btnCancel.Size                    = new Size(75, 23);
            btnCancel.TabIndex                = 0;
            btnCancel.Text                    = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnAdd2
            // 
            btnAdd2.DisplayStyle          = ToolStripItemDisplayStyle.Image;
            btnAdd2.Image                 = (Image) resources.GetObject("btnAdd2.Image");
            btnAdd2.ImageScaling          = ToolStripItemImageScaling.None;
            btnAdd2.ImageTransparentColor = Color.Lime;
            btnAdd2.Name                  = "btnAdd2";
            btnAdd2.Size                  = new Size(28, 28);
            btnAdd2.Text                  = "toolStripButton1";
            btnAdd2.Click                += btnAdd_Click;
            // 
            // DlgSetup
            // 
            AcceptButton        = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode       = AutoScaleMode.Font;
            CancelButton        = btnCancel;
            ClientSize          = new Size(592, 367);
            ControlBox          = false;
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle     = FormBorderStyle.FixedDialog;
            MaximizeBox         = false;
            MinimumSize         = new Size(102, 101);
            Name                = "DlgSetup";
            Text                = "DrareNo for QuickBooks";
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize) splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            pnlBottom.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
