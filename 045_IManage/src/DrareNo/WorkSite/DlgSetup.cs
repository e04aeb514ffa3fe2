/*
 * Runs the setup dialog that edits the configuration as a tree of connections, rule sets and
 * rules, with a list beside it. The list shows the children of the tree selection, or the index
 * fields of a selected rule. _connection is set by ctlTree_AfterSelect and is then used by every
 * add, delete, copy, listing and naming step, so a tree selection must come before those actions.
 * Config lists and tree or list children are changed together by position, so their order must
 * stay in step. Nothing is saved until btnOK_Click writes the configuration.
 */
using DrareNo.Base;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DrareNo.WorkSite
{
    /// <summary>
    /// Setup
    /// </summary>
    internal partial class DlgSetup : Form
    {
        /// <summary>
        /// Configuration passed to Init; its Connections list backs the tree's root nodes, and its
        /// Err method reports every exception caught in this dialog.
        /// </summary>
        private Config        _config;
        /// <summary>
        /// While true, ctlTree_AfterSelect ignores selection changes, so moving or reselecting
        /// nodes does not rebuild the list or reset _connection.
        /// </summary>
        private bool          _lockTree;
        /// <summary>
        /// Connection that owns the current tree selection, taken from the selected node or one of
        /// its ancestors in ctlTree_AfterSelect; null until something is selected.
        /// </summary>
        private Config.Connection _connection;

        /// <summary>
        /// ctor
        /// </summary>
        public DlgSetup()
        {
            // Builds the controls from the designer part and wires their events; the dialog stays
            // empty until Init is called.
            InitializeComponent();
            _lockTree = false;
        }

        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="config">Config object</param>
        public void Init(Config config)
        {
            // Kept for use by later handlers and dialogs; Init must run before any button is used.
            _config = config;

            // Each connection becomes a root node, and FillTree adds its rule sets and rules below
            // it in the same order as the config lists.
            foreach (ConnectionBase connection in config.Connections)
            {
                var node = new TreeNode { Tag = connection };

                FillTree(node);
                ctlTree.Nodes.Add(node);
            }

            // Both columns are added once here; the Enum methods later only change their header
            // text and widths.
            ctlList.Columns.Add(GlobalResources.Name, 250, HorizontalAlignment.Center);
            // A width of -2 asks the ListView to size this column to its header text.
            ctlList.Columns.Add(GlobalResources.Filter, -2, HorizontalAlignment.Left);
            UpdateControls();
        }

        //
        // Handle OK
        //
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Saves the whole configuration, including every add, delete, copy, move and field
            // edit made since Init.
            _config.WriteConfig();

            DialogResult = DialogResult.OK;
            // The form is disposed right after the result is set, so the caller should not use
            // this dialog's controls afterwards.
            Dispose();
        }

        //
        // Helper functions
        //
        private void FillTree(TreeNode treeRoot)
        {
            // The Tag must already hold a Node. The node's own text and icons are refreshed, and
            // its children are rebuilt from scratch, so repeated calls do not duplicate branches.
            Node node = (Node)treeRoot.Tag;

            treeRoot.Tag = node;
            // GetName for a rule queries _connection, so a rule branch can only be named once
            // _connection has been set.
            treeRoot.Text = GetName(node);
            treeRoot.ImageIndex = GetIcon(node);
            // Separate selected icon so a folder rule shows the open-folder image while selected.
            treeRoot.SelectedImageIndex = GetIcon(node, true);
            treeRoot.Nodes.Clear();

            if (node.GetNodeType() == NodeType.Connection)
            {
                Config.Connection connection = (Config.Connection)node;

                // Rule sets are shown only for a live connection; a disconnected connection node
                // is left with no children until btnRefresh_Click connects and rebuilds it.
                if (connection.IsConnected())
                {
                    foreach (RuleSetBase ruleset in connection.RuleSets)
                    {
                        var branch = new TreeNode { Tag = ruleset };

                        FillTree(branch);
                        treeRoot.Nodes.Add(branch);
                    }
                }
            }

            if (node.GetNodeType() == NodeType.RuleSet)
            {
                Config.RuleSet ruleset = (Config.RuleSet)node;

                // Rules are added whether or not the connection is live, and FillTree recurses
                // into each, though a rule node itself gets no children.
                foreach (RuleBase rule in ruleset.Rules)
                {
                    var branch = new TreeNode { Tag = rule };

                    FillTree(branch);
                    treeRoot.Nodes.Add(branch);
                }
            }
        }

        /// <summary>
        /// Update UI controls
        /// </summary>
        public void UpdateControls()
        {
            // Starts from the tree selection; may be null when nothing is selected, which disables
            // most buttons.
            Node node = (Node)ctlTree.SelectedNode?.Tag;

            // index stays -1 and count 0 unless a selection position is known, which keeps both
            // move buttons off by default.
            int index = -1;
            int count = 0;
            bool field = false;

            // Which control has focus decides whether the buttons act on the tree node or on the
            // selected list item.
            if (ctlTree.ContainsFocus == true)
            {
                if (ctlTree.SelectedNode != null)
                {
                    index = ctlTree.SelectedNode.Index;

                    if (ctlTree.SelectedNode.Parent != null)
                    {
                        // count is the number of siblings, so a root connection node keeps count 0
                        // and can never move down.
                        count = ctlTree.SelectedNode.Parent.Nodes.Count;
                    }
                }
            }
            else if (ctlList.SelectedItems.Count > 0 && node != null && node.GetNodeType() != NodeType.Rule)
            {
                // The list item replaces the tree node, so the buttons reflect the child that is
                // picked in the list, such as a rule inside a selected rule set.
                node = (Node)ctlList.SelectedItems[0].Tag;
                index = ctlList.SelectedItems[0].Index;
                count = ctlList.Items.Count;
            }
            else if (ctlList.SelectedItems.Count > 0 && node != null && node.GetNodeType() == NodeType.Rule)
            {
                // The list holds index fields of a rule, which are edited through the context
                // menu; field is used to disable copy, delete, modify and move.
                field = true;
            }

            bool connected = _connection != null && _connection.IsConnected();

            btnRefresh.Enabled  = node != null;
            // Adding a rule or rule set needs a live connection; the & binds tighter than &&, so
            // the null check is combined with connected before GetNodeType is reached.
            btnAddRule.Enabled  = node != null & connected && (node.GetNodeType() == NodeType.RuleSet || node.GetNodeType() == NodeType.Rule);
            btnAddRuleSet.Enabled = node != null & connected && (node.GetNodeType() == NodeType.Connection || node.GetNodeType() == NodeType.RuleSet || node.GetNodeType() == NodeType.Rule);
            btnCopy.Enabled     = node != null & field == false;
            btnDelete.Enabled   = node != null & field == false;
            btnModify.Enabled   = node != null & field == false;
            // Only rules can be moved; with index 0 the rule is already first, so moving up is
            // disabled.
            btnMoveUp.Enabled   = node != null && node.GetNodeType() == NodeType.Rule && index > 0 & field == false;
            // Example: with three rules listed and index 2 selected, 2 < 3 - 1 is false, so the
            // last rule cannot move down.
            btnMoveDown.Enabled = node != null && node.GetNodeType() == NodeType.Rule && index > -1 && index < count - 1 & field == false;
        }

        /// <summary>
        /// Returns an index into imageList1, whose designer keys are 0 connection-k, 1 ruleset, 2
        /// folder-closed, 3 folder-open, 4 document and 7 tab.
        /// </summary>
        private int GetIcon(Node node, bool selected=false)
        {
            if (node.GetNodeType() == NodeType.RuleSet)
            {
                return 1;
            }
            else if (node.GetNodeType() == NodeType.Rule)
            {
                Config.Rule rule = (Config.Rule)node;

                // Rule icons depend on the rule's ObjectType text: "Tab" and "Folder" get their
                // own images and any other value gets the document image.
                if (rule.ObjectType.Equals("Tab"))
                {
                    return 7;
                }
                else if (rule.ObjectType.Equals("Folder"))
                {
                    // Only folder rules have a different selected image, the open folder.
                    if (selected == true)
                    {
                        return 3;
                    }

                    return 2;
                }

                return 4;
            }

            // Connections, and any other node type, use the first image.
            return 0;
        }

        /// <summary>
        /// Builds the text shown for a node in both the tree and the list.
        /// </summary>
        private string GetName(Node node)
        {
            if (node.GetNodeType() == NodeType.Connection)
            {
                return ((Config.Connection)node).GetDisplayName();
            }
            else if (node.GetNodeType() == NodeType.RuleSet)
            {
                return ((Config.RuleSet)node).GetDisplayName();
            }
            else if (node.GetNodeType() == NodeType.Rule)
            {
                Config.Rule rule = (Config.Rule)node;

                // The rule stores an object type id; the connection's type list for the rule's
                // path is searched for that id to get a readable name.
                foreach (ObjectType type in _connection.GetObjectTypes(rule.Path))
                {
                    if (type.Id == rule.ObjectType)
                    {
                        return type.Name;
                    }
                }

                // If no type matches, the raw id is shown instead.
                return rule.ObjectType;
            }

            return "";
        }

        // 
        // Add nodes
        // 
        private void AddConnection()
        {
            // A new connection is only added to the config and tree after DlgConnection returns
            // OK; on cancel it is simply dropped.
            try
            {
                var connection = new Config.Connection(_config);

                DlgConnection dlg = new DlgConnection();
                dlg.Init(_config, connection);

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    _config.Connections.Add(connection);

                    var node = new TreeNode { Tag = connection };

                    FillTree(node);
                    ctlTree.Nodes.Add(node);
                    // Selecting the new node fires ctlTree_AfterSelect, which makes it the current
                    // _connection and lists its rule sets.
                    ctlTree.SelectedNode = node;
                }
            }
            catch (Exception ex)
            {
                _config.Err(ErrorCode.UnexpectedException, "DrareNo.WorkSite.DlgSetup.AddConnection", ex);
            }
        }

        private void AddRule()
        {
            try
            {
                // Needs a tree selection; with none, the Tag access throws and the error is
                // reported through _config.Err.
                TreeNode treeNode = ctlTree.SelectedNode;
                Node node = (Node)treeNode.Tag;

                // Climbs toward the root while the node type's numeric value exceeds RuleSet's;
                // the result is then cast to Config.RuleSet, so the selection must be a rule set
                // or lie below one.
                while((int)node.GetNodeType() > (int)NodeType.RuleSet)
                {
                    treeNode = treeNode.Parent;
                    node = (Node)treeNode.Tag;
                }

                Config.RuleSet ruleset = (Config.RuleSet)node;
                Config.Rule    rule = new Config.Rule(_config);

                DlgRule dlg = new DlgRule();
                dlg.Init(_config, _connection, ruleset, rule);

                // The rule is added to the rule set and the tree only when DlgRule returns OK.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    ruleset.Rules.Add(rule);

                    var branch = new TreeNode { Tag = rule };

                    FillTree(branch);
                    // The new branch is appended under the rule set's tree node, matching its
                    // position at the end of ruleset.Rules.
                    treeNode.Nodes.Add(branch);
                    ctlTree.SelectedNode = branch;
                }
            }
            catch (Exception ex)
            {
                _config.Err(ErrorCode.UnexpectedException, "DrareNo.WorkSite.DlgSetup.AddRule", ex);
            }
        }

        private void AddRuleSet()
        {
            try
            {
                TreeNode treeNode = ctlTree.SelectedNode;
                Node  node = (Node)treeNode.Tag;

                // Walks up from a rule to its rule set and then to the connection, so the new rule
                // set is always added at connection level whatever was selected.
                if (node.GetNodeType() == NodeType.Rule)
                {
                    treeNode = treeNode.Parent;
                    node = (Node)treeNode.Tag;
                }

                if (node.GetNodeType() == NodeType.RuleSet)
                {
                    treeNode = treeNode.Parent;
                    node = (Node)treeNode.Tag;
                }

                if (node.GetNodeType() == NodeType.Connection)
                {
                    Config.RuleSet ruleset = new Config.RuleSet(_config);

                    DlgRuleSet dlg = new DlgRuleSet();
                    dlg.Init(_config, ruleset);

                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // The rule set goes into _connection's list, the connection set by the
                        // last tree selection, while its tree node goes under the connection node
                        // reached by the walk above.
                        _connection.RuleSets.Add(ruleset);

                        var branch = new TreeNode { Tag = ruleset };

                        FillTree(branch);
                        treeNode.Nodes.Add(branch);
                        ctlTree.SelectedNode = branch;
                    }
                }
            }
            catch (Exception ex)
            {
                _config.Err(ErrorCode.UnexpectedException, "DrareNo.WorkSite.DlgSetup.AddRuleSet", ex);
            }
        }

        //
        // Button events
        //
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                // Connecting can take time, so the wait cursor is shown until the finally block
                // restores it.
                this.Cursor = Cursors.WaitCursor;

                // An open connection is closed first so the connection is rebuilt from the stored
                // settings.
                if (_connection.IsConnected())
                {
                    _connection.Disconnect();
                }

                // Copies the stored server, user name, password and database into the connection's
                // parameters right before Connect.
                _connection.SetParameter("server", _connection.Server);
                _connection.SetParameter("username", _connection.Username);
                _connection.SetParameter("password", _connection.Password);
                _connection.SetParameter("database", _connection.Database);
                _connection.Connect();

                // Only the selected branch is rebuilt. The list is refilled for the selected level.
                FillTree(ctlTree.SelectedNode);
                // AfterSelect is called by hand because the selection itself did not change, and
                // the list must be refilled for the now connected branch.
                ctlTree_AfterSelect(ctlTree, new TreeViewEventArgs(ctlTree.SelectedNode));
            }
            catch (Exception ex)
            {
                // Any failure, including a null _connection when nothing was selected, is reported
                // and the cursor is still reset.
                _config.Err(ErrorCode.UnexpectedException, "DrareNo.WorkSite.DlgSetup.btnConnect_Click", ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        //
        // Show rule sets in listview control
        //
        private void EnumRuleSets()
        {
            // The list is reused for several views, so headers are reset to Name and Filter before
            // rule sets are listed.
            ctlList.Columns[0].Text = GlobalResources.Name;
            ctlList.Columns[1].Text = GlobalResources.Filter;
            ctlList.Items.Clear();

            // When _connection is not connected the list is left empty.
            if (_connection.IsConnected())
            {
                foreach (RuleSetBase ruleset in _connection.RuleSets)
                {
                    var item = new ListViewItem(GetName(ruleset))
                    {
                        Tag = ruleset,
                        ImageIndex = GetIcon(ruleset)
                    };

                    // The second column shows the rule set's Type value.
                    item.SubItems.Add(ruleset.Type);
                    ctlList.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Does nothing unless the node is a rule set; callers passing a connection or rule leave
        /// the list as it was.
        /// </summary>
        private void EnumRules(Node node)
        {
            if (node.GetNodeType() == NodeType.RuleSet)
            {
                Config.RuleSet ruleset = (Config.RuleSet)node;

                // Headers and widths switch to Type and Path for the rule view.
                ctlList.Columns[0].Text = GlobalResources.Type;
                ctlList.Columns[0].Width = 150;
                ctlList.Columns[1].Text = GlobalResources.Path;
                ctlList.Columns[1].Width = 500;
                ctlList.Items.Clear();

                if (_connection.IsConnected())
                {
                    foreach (Config.Rule rule in ruleset.Rules)
                    {
                        var item = new ListViewItem(GetName(rule))
                        {
                            Tag = rule,
                            ImageIndex = GetIcon(rule)
                        };

                        // The raw path is shown at first; CheckRules replaces it with a readable
                        // location string.
                        item.SubItems.Add(rule.Path);
                        ctlList.Items.Add(item);
                    }
                }
            }
        }

        // 
        // Show the path of each rule in listview control
        // 
        private void CheckRules()
        {
            // Expects every list item's Tag to be a Config.Rule, so it is only called while the
            // list shows rules.
            try
            {
                int index = 0;
                string pathName = "";

                foreach (ListViewItem item in ctlList.Items)
                {
                    Config.Rule rule = (Config.Rule)item.Tag;

                    if (rule.Location == "path" && !string.IsNullOrEmpty(rule.Path))
                    {
                        // DisplayPath is cached on the rule, so the connection is asked for the
                        // readable path only once per rule.
                        if (string.IsNullOrEmpty(rule.DisplayPath))
                        {
                            rule.DisplayPath = _connection.GetPath(rule.Path);
                        }

                        pathName = rule.DisplayPath;
                    }
                    else if (rule.Location == "search")
                    {
                        pathName = "<Search for Workspace>";
                    }

                    // A rule with an empty Name shows the placeholder "name".
                    string name = rule.Name.Length > 0 ? rule.Name : "name";

                    // Example: DisplayPath "Docs/Matters" and an empty Name give
                    // "Docs/Matters:<name>".
                    pathName = pathName + ":<" + name  + ">";

                    if (index < ctlList.Items.Count)
                    {
                        ctlList.Items[index].SubItems[1].Text = pathName;
                        index++;
                    }
                }
            }
            catch (Exception ex)
            {
                _config.Err(ErrorCode.UnexpectedException, "DrareNo.WorkSite.DlgSetup.CheckRules", ex);
            }
        }

        private void Modify()
        {
            try
            {
                // Nothing is edited without a tree selection.
                if (ctlTree.SelectedNode != null)
                {
                    TreeNode treeNode;
                    DlgRuleSet ruleSetDialog;
                    DlgRule ruleDialog;
                    Node node = (Node)ctlTree.SelectedNode.Tag;

                    // With the tree focused the selected tree node is edited; otherwise the
                    // selected list item is edited.
                    if (ctlTree.ContainsFocus == true)
                    {
                        treeNode = ctlTree.SelectedNode;

                        if (node.GetNodeType() == NodeType.Connection)
                        {
                            DlgConnection dlg = new DlgConnection();
                            dlg.Init(_config, (Config.Connection)node);

                            if (dlg.ShowDialog() != DialogResult.OK)
                            {
                                // On cancel the method returns at once, skipping the refresh and
                                // UpdateControls.
                                return;
                            }

                            // The connection's branch is rebuilt because its settings may have
                            // changed what is listed under it.
                            FillTree(treeNode);
                            EnumRules(node);
                        }

                        if (node.GetNodeType() == NodeType.RuleSet)
                        {
                            ruleSetDialog = new DlgRuleSet();
                            ruleSetDialog.Init(_config, (Config.RuleSet)node);

                            if (ruleSetDialog.ShowDialog() != DialogResult.OK)
                            {
                                return;
                            }

                            treeNode.Text = GetName(node);
                            treeNode.ImageIndex = GetIcon(node);
                            treeNode.SelectedImageIndex = GetIcon(node, true);
                            EnumRules(node);
                            // EnumRules shows raw paths, so CheckRules runs after it to fill in
                            // the readable location column.
                            CheckRules();
                        }

                        if (node.GetNodeType() == NodeType.Rule)
                        {
                            // A rule's parent tree node holds its rule set, which DlgRule needs as
                            // context.
                            Config.RuleSet ruleset = (Config.RuleSet)treeNode.Parent.Tag;

                            ruleDialog = new DlgRule();
                            ruleDialog.Init(_config, _connection, ruleset, (Config.Rule)node);

                            if (ruleDialog.ShowDialog() != DialogResult.OK)
                            {
                                return;
                            }

                            treeNode.Text = GetName(node);
                            treeNode.ImageIndex = GetIcon(node);
                            treeNode.SelectedImageIndex = GetIcon(node, true);
                            // The rule's fields list is rebuilt because its object type or
                            // location may have changed.
                            EnumFields(ruleset, node);
                        }
                    }
                    else if (node.GetNodeType() != NodeType.Rule && ctlList.SelectedItems.Count > 0)
                    {
                        int index = ctlList.SelectedItems[0].Index;
                        ListViewItem item;

                        node = (Node)ctlList.SelectedItems[0].Tag;
                        // The tree node is found by the list index, which relies on the list items
                        // and the tree children being in the same order.
                        treeNode = ctlTree.SelectedNode.Nodes[index];

                        if (node.GetNodeType() == NodeType.RuleSet)
                        {
                            Config.RuleSet ruleset = (Config.RuleSet)node;

                            ruleSetDialog = new DlgRuleSet();
                            ruleSetDialog.Init(_config, ruleset);

                            if (ruleSetDialog.ShowDialog() != DialogResult.OK)
                            {
                                return;
                            }

                            item = ctlList.Items[index];
                            item.Tag = node;
                            item.Text = GetName(node);
                            item.ImageIndex = GetIcon(node);
                            item.SubItems[1].Text = ruleset.Type;

                            treeNode.Text = GetName(node);
                            treeNode.ImageIndex = GetIcon(node);
                            treeNode.SelectedImageIndex = GetIcon(node, true);
                        }

                        // When the tree selection is a rule set, the list holds its rules, and the
                        // parent of the matching child node is that rule set.
                        if (node.GetNodeType() == NodeType.Rule)
                        {
                            Config.RuleSet ruleset = (Config.RuleSet)treeNode.Parent.Tag;
                            Config.Rule rule = (Config.Rule)node;

                            ruleDialog = new DlgRule();
                            ruleDialog.Init(_config, _connection, ruleset, rule);

                            if (ruleDialog.ShowDialog() != DialogResult.OK)
                            {
                                return;
                            }

                            item = ctlList.Items[index];
                            item.Tag = node;
                            item.Text = GetName(node);
                            item.ImageIndex = GetIcon(node);

                            treeNode.Text = GetName(node);
                            treeNode.ImageIndex = GetIcon(node);
                            treeNode.SelectedImageIndex = GetIcon(node, true);
                            // The list and tree show the new name and icon, and CheckRules
                            // refreshes the location column.
                            CheckRules();
                        }
                    }

                    UpdateControls();
                }
            }
            catch (Exception ex)
            {
                // Errors here are reported as an invalid configuration rather than an unexpected
                // exception.
                _config.Err(ErrorCode.InvalidConfiguration, "DrareNo.WorkSite.DlgSetup.Modify", ex);
            }
        }

// 
// Show rule fields in listview control
// 
private void EnumFields(Config.RuleSet ruleset, Node node)
{
    // Fills the list with the index fields that apply to a rule, merged with the values the rule
    // already stores.
    try
    {
        // Only rules have fields; for any other node the list is left as it was.
        if (node.GetNodeType() == NodeType.Rule)
        {
            this.Cursor = Cursors.WaitCursor;

            ctlList.Columns[0].Text = GlobalResources.Label;
            ctlList.Columns[1].Text = GlobalResources.Value;
            ctlList.Items.Clear();

            Config.Rule  rule = (Config.Rule)node;
            // The rule set works out the path of the rule's reference item; an empty path means no
            // fields are listed.
            string path = ruleset.GetReferenceItemPath(rule);
            string type = rule.ObjectType;

            if (type is not null)
            {
                var objectClass = rule.ObjectClass;
                if (objectClass is not null)
                {
                    // When the rule has an object class, the type passed to GetIndexFields becomes
                    // "type|class", for example "T" and "C" give "T|C".
                    type = string.Format("{0}|{1}", type, objectClass);
                }

                if (rule.Location == "path")
                {
                    // For rules located by path, the connection's "node" parameter is set to the
                    // reference item before its fields are requested.
                    _connection.SetParameter("node", path);
                }
            }

            if (path.Length > 0)
            {
                List<IndexField> list = _connection.GetIndexFields(type);

                foreach (IndexField indexField in list)
                {
                    // Name and description fields are never listed, compared without regard to
                    // case.
                    if (indexField.Name.Equals("name", StringComparison.InvariantCultureIgnoreCase) ||
                        indexField.Name.Equals("description", StringComparison.InvariantCultureIgnoreCase))
                    {
                        continue;
                    }

                    string name = indexField.Name;

                    // Required fields get a trailing asterisk and the required-field icon 6
                    // instead of the plain field icon 5.
                    if (indexField.Required == true)
                    {
                        name += "*";
                    }

                    var item = new ListViewItem(name)
                    {
                        Tag = indexField.Id, 
                        ImageIndex = indexField.Required ? 6 : 5
                    };

                    string value = "";
                    // Looks for a stored rule field whose Label equals this index field's Id.
                    var field = rule.Fields.Find(f => f.Label == indexField.Id);
                    
                    // With no stored value, the field's default value is shown in quotes, for
                    // example a default abc shows as "abc".
                    if (string.IsNullOrEmpty(field?.Value))
                    {
                        if (string.IsNullOrEmpty(indexField.Value) == false)
                        {
                            value = "\"" + indexField.Value + "\"";
                            // item.Name holds the raw value without quotes; the context menu
                            // handlers copy every non-empty Name into rule.Fields, so a shown
                            // default is stored too after any edit.
                            item.Name = indexField.Value;
                        }
                    }
                    else
                    {
                        // A stored value is shown as is, with no quotes.
                        value = field.Value;
                        item.Name = field.Value;
                    }

                    item.SubItems.Add(value);
                    ctlList.Items.Add(item);
                }
            }
        }
    }
    catch (Exception ex)
    {
        _config.Err(ErrorCode.InvalidConfiguration, "DrareNo.WorkSite.DlgSetup.EnumFields", ex);
    }
    finally
    {
        // The wait cursor is reset even when the rule has no fields or an error is reported.
        this.Cursor = Cursors.Default;
    }
}
        //
        // Modify Connection
        //
        private void btnModify_Click(object sender, EventArgs e)
        {
            // Opens the edit dialog that fits the current tree or list selection.
            Modify();
        }

        //
        // Delete node item
        //
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                int index;
                Config.RuleSet ruleset;
                // Needs a tree selection; with none, the Tag access throws and the error is
                // reported.
                Node node = (Node)ctlTree.SelectedNode.Tag;

                // With the tree focused the selected tree node is deleted; otherwise the selected
                // list item is deleted.
                if (ctlTree.ContainsFocus == true)
                {
                    // The tree index is used for both the config list and the tree children, which
                    // relies on both being in the same order.
                    index = ctlTree.SelectedNode.Index;

                    if (node.GetNodeType() == NodeType.Connection)
                    {
                        _config.Connections.RemoveAt(index);
                        ctlTree.Nodes.RemoveAt(index);
                    }
                    else if (node.GetNodeType() == NodeType.RuleSet)
                    {
                        // A rule set is removed from _connection, the connection of the current
                        // selection, which is its parent.
                        _connection.RuleSets.RemoveAt(index);
                        ctlTree.SelectedNode.Parent.Nodes.RemoveAt(index);
                    }
                    else
                    {
                        // Anything else at this level is treated as a rule and removed from the
                        // rule set held by its parent node.
                        ruleset = (Config.RuleSet)ctlTree.SelectedNode.Parent.Tag;
                        ruleset.Rules.RemoveAt(index);
                        ctlTree.SelectedNode.Parent.Nodes.RemoveAt(index);
                    }
                }
                else
                {
                    // Without a selected list item there is nothing to delete.
                    if (ctlList.SelectedItems.Count < 1)
                    {
                        return;
                    }

                    index = ctlList.SelectedItems[0].Index;

                    // In the list, a selected connection means the list shows rule sets, and a
                    // selected rule set means it shows rules; the list, tree and config are each
                    // trimmed at the same index.
                    if (node.GetNodeType() == NodeType.Connection)
                    {
                        _connection.RuleSets.RemoveAt(index);
                        ctlTree.SelectedNode.Nodes.RemoveAt(index);
                        ctlList.Items.RemoveAt(index);
                    }
                    else if (node.GetNodeType() == NodeType.RuleSet)
                    {
                        ruleset = (Config.RuleSet)node;
                        ruleset.Rules.RemoveAt(index);
                        ctlTree.SelectedNode.Nodes.RemoveAt(index);
                        ctlList.Items.RemoveAt(index);
                    }
                }

                // After the last connection is gone, the list is emptied and the buttons are
                // disabled.
                if (ctlTree.Nodes.Count < 1)
                {
                    ctlList.Items.Clear();
                    UpdateControls();
                }
            }
            catch(Exception ex)
            {
                _config.Err(ErrorCode.UnexpectedException, "DrareNo.WorkSite.DlgSetup.btnDelete_ButtonClick", ex);
            }
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode treeNode;
                Config.RuleSet ruleset;
                Config.Rule rule;
                // Needs a tree selection; copies are always appended at the end of their parent's
                // list.
                Node node = (Node)ctlTree.SelectedNode.Tag;

                if (ctlTree.ContainsFocus == true)
                {
                    if (node.GetNodeType() == NodeType.Connection)
                    {
                        // Copies the selected connection; its tree node is given only a name and
                        // icon, with no children filled in.
                        Config.Connection connection = new Config.Connection(_config, (Config.Connection)node);

                        _config.Connections.Add(connection);

                        treeNode = new TreeNode(GetName(connection)) { ImageIndex = GetIcon(connection), Tag = connection };
                        ctlTree.Nodes.Add(treeNode);
                    }
                    else if (node.GetNodeType() == NodeType.RuleSet)
                    {
                        // Copies the rule set and adds it to _connection, the connection owning
                        // the selection.
                        ruleset = new Config.RuleSet((Config.RuleSet)node);

                        _connection.RuleSets.Add(ruleset);

                        treeNode = new TreeNode { Tag = ruleset };
                        FillTree(treeNode);
                        ctlTree.SelectedNode.Parent.Nodes.Add(treeNode);
                    }
                    else if (node.GetNodeType() == NodeType.Rule)
                    {
                        ruleset = (Config.RuleSet)ctlTree.SelectedNode.Parent.Tag;
                        // Copies the rule into the same rule set, and FillTree names it as a
                        // sibling.
                        rule = new Config.Rule((Config.Rule)node);
                        ruleset.Rules.Add(rule);

                        treeNode = new TreeNode { Tag = rule };
                        FillTree(treeNode);
                        ctlTree.SelectedNode.Parent.Nodes.Add(treeNode);
                    }
                }
                else
                {
                    if (ctlList.SelectedItems.Count < 1)
                    {
                        return;
                    }

                    int index = ctlList.SelectedItems[0].Index;

                    // A selected connection means the list shows rule sets, so the rule set at the
                    // list index is copied.
                    if (node.GetNodeType() == NodeType.Connection)
                    {
                        node = (Node)ctlList.Items[index].Tag;
                        ruleset = new Config.RuleSet((Config.RuleSet)node);

                        _connection.RuleSets.Add(ruleset);

                        treeNode = new TreeNode { Tag = ruleset };
                        FillTree(treeNode);
                        ctlTree.SelectedNode.Nodes.Add(treeNode);

                        // The copy is also added to the list so the list and tree children stay in
                        // the same order.
                        ListViewItem item = new ListViewItem(GetName(ruleset)) { Tag = ruleset, ImageIndex = GetIcon(ruleset) };
                        item.SubItems.Add(ruleset.Type);
                        ctlList.Items.Add(item);
                    }
                    else if (node.GetNodeType() == NodeType.RuleSet)
                    {
                        // A selected rule set means the list shows rules, so the rule at the list
                        // index is copied into that rule set.
                        ruleset = (Config.RuleSet)node;

                        node = (Node)ctlList.Items[index].Tag;
                        rule = new Config.Rule((Config.Rule)node);
                        ruleset.Rules.Add(rule);

                        treeNode = new TreeNode { Tag = rule };
                        FillTree(treeNode);
                        ctlTree.SelectedNode.Nodes.Add(treeNode);

                        ListViewItem item = new ListViewItem(GetName(rule)) { Tag = rule, ImageIndex = GetIcon(rule) };
                        item.SubItems.Add(rule.Path);
                        ctlList.Items.Add(item);

                        // CheckRules fills in the location column for the new row as well as the
                        // others.
                        CheckRules();
                    }

               }
            }
            catch (Exception ex)
            {
                _config.Err(ErrorCode.UnexpectedException, "DrareNo.WorkSite.DlgSetup.btnCopy_ButtonClick", ex);
            }
        }

        private void btnIndexing_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the types dialog over this one; its result is not checked.
                DlgTypes dlg = new DlgTypes();

                dlg.Init(_config);
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.ShowDialog();

            }
            catch (Exception ex)
            {
                _config.Err(ErrorCode.UnexpectedException, "DrareNo.WorkSite.DlgSetup.btnIndexing_Click", ex);
            }

        }

        // 
        // Add
        // 
        private void btnAdd_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                // With nothing selected the Add button creates a connection.
                if (ctlTree.SelectedNode == null)
                {
                    AddConnection();
                }
                else if (_connection != null && _connection.IsConnected())
                {
                    Node node = (Node)ctlTree.SelectedNode.Tag;

                    // A selected connection gets a new rule set; a rule set or rule selection gets
                    // a new rule.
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
            catch (Exception ex)
            {
                _config.Err(ErrorCode.UnexpectedException, "DrareNo.WorkSite.DlgSetup.btnAdd_ButtonClick", ex);
            }
        }

        private void btnAddConnection_Click(object sender, EventArgs e)
        {
            // Drop-down entries call the add helpers directly; those helpers do not check whether
            // the connection is live.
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

        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            try
            {
                // Needs a tree selection; the moved item is a rule, chosen either in the tree or
                // in the list of a rule set.
                Node node = (Node)ctlTree.SelectedNode.Tag;
                TreeNode treeRoot = null;
                int index = -1;

                if (ctlTree.ContainsFocus == true)
                {
                    // With the tree focused only a selected rule can move; its parent node holds
                    // the rule set.
                    if (node.GetNodeType() == NodeType.Rule)
                    {
                        index = ctlTree.SelectedNode.Index;
                        treeRoot = ctlTree.SelectedNode.Parent;
                    }
                }
                else if (node.GetNodeType() == NodeType.RuleSet)
                {
                    index = ctlList.SelectedItems[0].Index;
                    treeRoot = ctlTree.SelectedNode;
                }

                if (treeRoot != null)
                {
                    Config.RuleSet ruleset = (Config.RuleSet)treeRoot.Tag;

                    // Reverse over two items swaps the entries at index - 1 and index; for example
                    // index 2 swaps rules 1 and 2.
                    ruleset.Rules.Reverse(index - 1, 2);

                    // The tree and list are swapped at the same position so they stay in the
                    // config's order.
                    SwapTreeNode(treeRoot, index - 1);

                    // The list only holds the rules, and so only needs swapping, when the move was
                    // started from the list.
                    if (node.GetNodeType() == NodeType.RuleSet)
                    {
                        SwapListItem(index - 1);
                    }

                    // The moved node is reselected in the tree with AfterSelect blocked, so the
                    // list is not refilled.
                    if (ctlTree.ContainsFocus == true)
                    {
                        _lockTree = true;
                        ctlTree.SelectedNode = treeRoot.Nodes[index - 1];
                        _lockTree = false;
                    }


                    UpdateControls();
                }
            }
            catch (Exception ex)
            {
                _config.Err(ErrorCode.UnexpectedException, "DrareNo.WorkSite.DlgSetup.btnMoveUp_Click", ex);
            }
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            try
            {
                Node node = (Node)ctlTree.SelectedNode.Tag;
                TreeNode treeRoot = null;
                int index = -1;

                if (ctlTree.ContainsFocus == true)
                {
                    if (node.GetNodeType() == NodeType.Rule)
                    {
                        index = ctlTree.SelectedNode.Index;
                        treeRoot = ctlTree.SelectedNode.Parent;
                    }
                }
                else if (node.GetNodeType() == NodeType.RuleSet)
                {
                    index = ctlList.SelectedItems[0].Index;
                    treeRoot = ctlTree.SelectedNode;
                }

                if (treeRoot != null)
                {
                    Config.RuleSet ruleset = (Config.RuleSet)treeRoot.Tag;

                    // Swaps the rule at index with the one after it; for example index 0 swaps
                    // rules 0 and 1.
                    ruleset.Rules.Reverse(index, 2);

                    SwapTreeNode(treeRoot, index);

                    if (node.GetNodeType() == NodeType.RuleSet)
                    {
                        SwapListItem(index);
                    }

                    if (ctlTree.ContainsFocus == true)
                    {
                        _lockTree = true;
                        // The moved rule is now one position lower, so index + 1 is reselected.
                        ctlTree.SelectedNode = treeRoot.Nodes[index + 1];
                        _lockTree = false;
                    }

                    UpdateControls();
                }
            }
            catch (Exception ex)
            {
                _config.Err(ErrorCode.UnexpectedException, "DrareNo.WorkSite.DlgSetup.btnMoveDown_Click", ex);
            }
        }

        // 
        // Enhance user experience
        // 
        private void ctlTree_MouseDoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the tree opens the same editor as the Modify button.
            Modify();
        }

        private void ctlTree_Enter(object sender, EventArgs e)
        {
            // Refreshes the buttons when the tree takes focus, since they act on different items
            // for tree and list focus.
            UpdateControls();
        }

        private void ctlTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Skipped while _lockTree is set, so internal reordering does not change _connection
            // or the list.
            if (_lockTree == false)
            {
                Node node = (Node)e.Node.Tag;

                if (node.GetNodeType() == NodeType.Connection)
                {
                    // A connection node becomes the current connection, and the list shows its
                    // rule sets.
                    _connection = (Config.Connection)node;
                    EnumRuleSets();
                }
                else if (node.GetNodeType() == NodeType.RuleSet)
                {
                    // A rule set must have a parent connection node; otherwise the list and
                    // _connection are left unchanged.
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
                    // A rule's grandparent must be its connection node; otherwise nothing is
                    // refreshed.
                    if (e.Node.Parent.Parent == null)
                    {
                        return;
                    }

                    _connection = (Config.Connection)e.Node.Parent.Parent.Tag;
                    // The rule's parent node holds the rule set used to find its reference item
                    // path.
                    EnumFields((Config.RuleSet)e.Node.Parent.Tag, node);
                }

                UpdateControls();
            }
        }

        private void ctlList_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // The buttons follow the list selection as it changes.
            UpdateControls();
        }

        private void ctlList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicking a list item opens the editor for that item.
            Modify();
        }

        private void ctlList_MouseUp(object sender, MouseEventArgs e)
        {
            // The context menu only opens on a right-button release with a tree selection.
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            if (ctlTree.SelectedNode == null)
            {
                return;
            }

            ListView control = sender as ListView;
            ListViewItem item = control?.FocusedItem;
            // No menu is shown when the focused item's image index is 9.
            if (item?.ImageIndex == 9) return;

            Node node = (Node)ctlTree.SelectedNode.Tag;
                
            // The menu is only for field rows, which the list shows when the tree selection is a
            // rule.
            if (node.GetNodeType() != NodeType.Rule) return;
            try
            {
                Point  point = new Point(e.X, e.Y);
                MenuItem menuItem;

                // The menu is rebuilt on every open because the set of types and fields in the
                // config can change.
                contextMenu.MenuItems.Clear();

                menuItem = new MenuItem(GlobalResources.OpenEllipsis, menuItem_Open);
                contextMenu.MenuItems.Add(menuItem);

                menuItem = new MenuItem("-");
                contextMenu.MenuItems.Add(menuItem);

                // Tag 0 marks the "name" entry, whose text is stored as the value as is.
                menuItem = new MenuItem("name") { Tag = 0, Enabled = true };
                contextMenu.MenuItems.Add(menuItem);
                menuItem.Click += menuItem_Click;

                foreach (DrareNo.Base.Type type in _config.Types)
                {
                    foreach (Field field in type.Fields)
                    {
                        // Tag 1 marks a type field entry, labelled as the type name, a dot and the
                        // field label.
                        menuItem = new MenuItem(type.Name + "." + field.Label) { Tag = 1, Enabled = true };
                        contextMenu.MenuItems.Add(menuItem);
                        menuItem.Click += menuItem_Click;
                    }
                }

                menuItem = new MenuItem("-");
                contextMenu.MenuItems.Add(menuItem);

                menuItem = new MenuItem(GlobalResources.ClearEllipsis, menuItem_Clear);
                contextMenu.MenuItems.Add(menuItem);

                contextMenu.Show(ctlList, point);
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        private void menuItem_Open(object sender, EventArgs e)
        {
            // Only acts while the tree selection is a rule, so the list holds its fields.
            if (ctlTree.SelectedNode.Tag is not Node node || node.GetNodeType() != NodeType.Rule) return;
            try
            {
                if (ctlList.SelectedItems.Count < 1) return;
                int    index = ctlList.SelectedItems[0].Index;
                // The item's Name holds the raw value, without the quotes used when showing a
                // default.
                string value = ctlList.SelectedItems[0].Name;

                DlgScripting dlg = new DlgScripting();
                dlg.Init(_config, value);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // The scripted value becomes both the stored raw value and the shown text.
                    ctlList.Items[index].Name = dlg.Value;
                    ctlList.Items[index].SubItems[1].Text = dlg.Value;

                    // Update Rule Fields
                    if (node is Config.Rule rule)
                    {
                        // rule.Fields is rebuilt from every list row, using each row's field Id as
                        // the label and its raw value; rows with an empty value are left out.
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

        private void menuItem_Clear(object sender, EventArgs e)
        {
            if (ctlTree.SelectedNode.Tag is not Node node || node.GetNodeType() != NodeType.Rule) return;
            try
            {
                if (ctlList.SelectedItems.Count < 1) return;
                int index = ctlList.SelectedItems[0].Index;

                // Clearing empties the raw value, so the rebuild below leaves this field out of
                // rule.Fields.
                ctlList.Items[index].Name = "";
                ctlList.Items[index].SubItems[1].Text = "";

                // Update Rule Fields
                if (node is Config.Rule rule)
                {
                    rule.Fields.Clear();

                    foreach (ListViewItem item in ctlList.Items)
                    {
                        string label = item.Tag as string;
                        var value = item.Name;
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

        private void menuItem_Click(object sender, EventArgs e)
        {
            if (ctlTree.SelectedNode.Tag is not Node node || node.GetNodeType() != NodeType.Rule) return;
            try
            {
                if (ctlList.SelectedItems.Count < 1) return;

                int index = ctlList.SelectedItems[0].Index;

                if (sender is MenuItem menu)
                {
                    var value = menu.Text;

                    // Add fields to value
                    if ((int)menu.Tag > 0)
                    {
                        value = "fields[\"" + menu.Text + "\"]";
                    }

                    ctlList.Items[index].Name = value;
                    ctlList.Items[index].SubItems[1].Text = value;
                }

                // Update Rule Fields
                if (node is Config.Rule rule)
                {
                    // The same rebuild as in menuItem_Open: every non-empty row value is written
                    // back into rule.Fields with its field Id as the label.
                    rule.Fields.Clear();

                    foreach (ListViewItem item in ctlList.Items)
                    {
                        string label = item.Tag as string;
                        var value = item.Name;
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
            // The buttons follow the list selection.
            UpdateControls();
        }

        /// <summary>
        /// Moves the list item at index down one place, swapping it with the next item; index must
        /// be below the last position.
        /// </summary>
        private void SwapListItem(int index)
        {
            try
            {
                var item = ctlList.Items[index];

                ctlList.Items.RemoveAt(index);
                index++;
                // After removal the next item has shifted to index, so inserting at index + 1 puts
                // the moved item after it.
                ctlList.Items.Insert(index, item);
            }
            catch (Exception ex)
            {
                _config.Err(ErrorCode.UnexpectedException, "DrareNo.WorkSite.DlgSetup.SwapListItem", ex);
            }
        }

        /// <summary>
        /// Swaps the child at index with the next one; for example children A, B, C with index 0
        /// become B, A, C.
        /// </summary>
        private void SwapTreeNode(TreeNode root, int index)
        {
            try
            {
                // Removing a node can change the tree selection, so AfterSelect is blocked during
                // the swap.
                _lockTree = true;

                TreeNode node = root.Nodes[index];

                root.Nodes.RemoveAt(index);
                index++;
                root.Nodes.Insert(index, node);

                _lockTree = false;
            }
            catch (Exception ex)
            {
                _config.Err(ErrorCode.UnexpectedException, "DrareNo.WorkSite.DlgSetup.SwapTreeNode", ex);
            }
        }
    }
}
