/*
 * Shows and edits a configuration as a tree of connections, the rule sets of each connection and
 * the rules in each set. Beside the tree, a list shows the children of the selected tree node or,
 * for a rule, its fields. Tree nodes and list items carry their model objects in Tag, and adds,
 * copies, deletes and moves change the model list and the matching tree and list collections
 * together, so all of them stay in the same order and a position in one finds the entry in the
 * others. Selecting a tree node sets _connection to the connection above it, and later lookups,
 * listings and edits read that field. Toolbar actions work on the tree selection while the tree
 * has focus and on the selected list item otherwise. Init must run before the form is used, and OK
 * writes the configuration back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DrareNo;
using DrareNo.Base;

namespace DrareNo.ODBC
{
    /// <summary>
    /// Modal setup form. Its OK and Cancel buttons carry DialogResult values, and only the OK
    /// handler writes the configuration.
    /// </summary>
    class DlgSetup : System.Windows.Forms.Form
    {
        private TableLayoutPanel tableLayoutPanel1;
        private ToolStrip toolStrip1;
        private SplitContainer splitContainer1;
        /// <summary>
        /// Holds one top-level node per connection. Each node's Tag is the Config object it shows,
        /// and its children follow the order of the model list they were built from.
        /// </summary>
        private TreeView ctlTree;
        /// <summary>
        /// Has two columns, both created in Init. Their headers change with what is listed: name
        /// and filter for rule sets, type and path for rules, label and value for fields.
        /// </summary>
        private ListView ctlList;
        private ToolStripButton btnRefresh;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnDelete;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton btnModify;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton btnMoveUp;
        private ToolStripButton btnMoveDown;
        private ImageList imageList1;
        /// <summary>
        /// Rebuilt from scratch on each right-click in the field list.
        /// </summary>
        private ContextMenu contextMenu;
        private ToolStripButton btnCopy;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSplitButton btnAdd;
        private ToolStripMenuItem btnAddConnection;
        private ToolStripMenuItem btnAddRuleSet;
        private ToolStripSeparator sepIndexing;
        private ToolStripButton btnIndexing;
        private ToolStripMenuItem btnAddFolder;
        private ToolStripMenuItem btnAddFile;
        private ToolStripMenuItem btnAddOdbcInsert;
        private ToolStripMenuItem btnAddOdbcSelect;
        private ToolStripMenuItem btnAddOdbcScript;
        private ToolStripMenuItem btnAddBob50;
        private Panel pnlBottom;
        internal Button btnOK;
        private Button btnCancel;
        private IContainer components;

        /// <summary>
        /// The configuration being edited, set by Init. Add, copy and delete change its lists in
        /// place, and btnOK_Click writes it out.
        /// </summary>
        private Config _config;
        /// <summary>
        /// While true, ctlTree_AfterSelect returns at once. Node swaps and programmatic reselection
        /// set it so that they do not re-list the right pane or reset _connection.
        /// </summary>
        private bool _lockTree;
        /// <summary>
        /// Connection above the current tree selection, set by ctlTree_AfterSelect from the node
        /// itself, its parent or its grandparent. It stays null until a node is selected, and
        /// listing, naming, adding, deleting and copying read it.
        /// </summary>
        private Config.Connection _connection;
        /// <summary>
        /// True only while the list shows the editable index fields of a rule (see EnumFields). It
        /// gates the field context menu and, in UpdateControls, moving a rule node.
        /// </summary>
        private bool _fieldsEdit = false;

        public DlgSetup()
        {
            // Builds the designer controls before anything else touches ctlTree or ctlList.
            InitializeComponent();
            _lockTree = false;
        }

        /// <summary>
        /// Fills the tree with one node per connection, and FillTree recurses into rule sets and
        /// rules. It then creates the two list columns and sets the toolbar state.
        /// </summary>
        public void Init(Config config)
        {
            this._config = config;

            foreach (Config.Connection connection in _config.Connections)
            {
                TreeNode node = new TreeNode();
                node.Tag = connection;
                FillTree(node);
                ctlTree.Nodes.Add(node);
            }

            // The Enum methods only rename Columns[0] and Columns[1], so these two columns must
            // exist before any node is selected. A width of -2 sizes the column to its header.
            ctlList.Columns.Add(GlobalResources.Name, 150, HorizontalAlignment.Center);
            ctlList.Columns.Add(GlobalResources.Filter, -2, HorizontalAlignment.Left);

            _fieldsEdit = false;
            UpdateControls();
        }

        /// <summary>
        /// Lists the fields of a rule node, and ignores any other node type. For the fixed object
        /// classes it shows the stored fields as label and value. For any other class it shows
        /// every index field of the rule's object type from _connection and fills in the stored
        /// value whose label equals the field id. Example: index field id "amount", required, with
        /// stored Field("amount","x") becomes item text "amount*", image 8, Tag "amount", Name "x"
        /// and value cell "x".
        /// </summary>
        private void EnumFields(Node node)
        {
            if (node.GetNodeType() != NodeType.Rule) return;
            ctlList.Columns[0].Text = GlobalResources.Label;
            ctlList.Columns[1].Text = GlobalResources.Value;
            ctlList.Items.Clear();
            Config.Rule rule = (Config.Rule)node;
            // The three fixed class groups below list the stored fields as they are and leave
            // _fieldsEdit false. That turns off the field context menu and the moving of this rule
            // in UpdateControls.
            if (rule.ObjectClass.Equals("sage:bob50"))
            {
                _fieldsEdit = false;
                foreach (DrareNo.Base.Field field in rule.Fields)
                {
                    ListViewItem item = new ListViewItem(field.Label);
                    item.ImageIndex = 7;
                    item.Tag = field;
                    item.SubItems.Add(field.Value);
                    ctlList.Items.Add(item);
                }                
            }
            else
            if (rule.ObjectClass.Equals("raw") || rule.ObjectClass.Equals("odbc:insert:sql"))
            {
                _fieldsEdit = false;
                foreach (DrareNo.Base.Field field in rule.Fields)
                {
                    ListViewItem item = new ListViewItem(field.Label);
                    item.ImageIndex = 7;
                    item.Tag = field;
                    item.SubItems.Add(field.Value);
                    ctlList.Items.Add(item);
                }                
            }
            else
            if (rule.ObjectClass.Equals("select") || rule.ObjectClass.Equals("odbc:select"))
            {
                _fieldsEdit = false;
                foreach (DrareNo.Base.Field field in rule.Fields)
                {
                    ListViewItem item = new ListViewItem(field.Label);
                    item.ImageIndex = 7;
                    item.Tag = field;
                    item.SubItems.Add(field.Value);
                    ctlList.Items.Add(item);
                }
            }
            else
            {
                // Any other class is edited field by field: the right-click menu can set a value
                // for each index field.
                _fieldsEdit = true;

                // Reads index fields through _connection, which ctlTree_AfterSelect set to the
                // grandparent connection of this rule node.
                List<IndexField> indexFields = _connection.GetIndexFields(rule.ObjectType);
                foreach (IndexField indexField in indexFields)
                {
                    string name = indexField.Name;
                    // The '*' suffix and image 8 mark required index fields; optional ones use
                    // image 7.
                    if (indexField.Required) name += "*";
                    ListViewItem item = new ListViewItem(name);
                    item.ImageIndex = (indexField.Required) ? 8 : 7;
                    // Tag holds the index field id string, not a Field. The menu handlers cast it
                    // back to string as the key of the rebuilt field.
                    item.Tag = indexField.Id;
                    string value = "";
                    foreach (DrareNo.Base.Field field in rule.Fields)
                    {
                        if (indexField.Id.Equals(field.Label))
                        {
                            value = field.Value;
                            // item.Name carries the current value. It stays empty when no stored
                            // field matches, and the menu handlers drop empty values when they
                            // rebuild rule.Fields.
                            item.Name = field.Value;
                            break;
                        }
                    }
                    item.SubItems.Add(value);
                    ctlList.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Writes a running path into the second column of each rule item, in list order. A rule
        /// with a non-empty Path restarts the chain. Every rule appends "/" plus its Name, or
        /// "name" when Name is empty. Example: rule A with Path "C:/x" and Name "a", then rule B
        /// with no Path and Name "", gives "C:/x/a" and then "C:/x/a/name". An exception ends the
        /// pass and goes to Logger.TraceException.
        /// </summary>
        private void CheckRules()
        {
            try
            {
                int index = 0;
                String path = "";

                foreach (ListViewItem item in ctlList.Items)
                {
                    Config.Rule rule = (Config.Rule)item.Tag;
                    if (rule.Path != null && rule.Path.Length > 0) path = rule.Path;
                    string name = (rule.Name.Length > 0) ? rule.Name : "name";
                    path += "/" + name;
                    if (index < ctlList.Items.Count)
                    {
                        ctlList.Items[index++].SubItems[1].Text = path;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        /// <summary>
        /// Lists the rules of a rule set node and returns for any other node type. Each item shows
        /// GetName and the icon from GetIcon, and Tag holds the rule.
        /// </summary>
        private void EnumRules(Node node)
        {
            if (node.GetNodeType() != NodeType.RuleSet) return;
            Config.RuleSet ruleSet = (Config.RuleSet)node;
            ctlList.Columns[0].Text = GlobalResources.Type;
            ctlList.Columns[1].Text = GlobalResources.Path;
            ctlList.Items.Clear();
            // When _connection is not connected, the list is left empty after clearing.
            if (_connection.IsConnected())
            {
                foreach (DrareNo.Base.RuleBase rule in ruleSet.Rules)
                {
                    Config.Rule r = (Config.Rule)rule;
                    ListViewItem item = new ListViewItem(GetName(r));
                    item.Tag = r;
                    item.ImageIndex = GetIcon(r, false);
                    // Only object types starting with "fs:" get a path cell at this point.
                    if (r.ObjectType.StartsWith("fs:"))
                    {
                        item.SubItems.Add(r.Path);
                    }
                    ctlList.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Lists the rule sets of _connection with their Type in the second column. The list is
        /// left empty while _connection is not connected.
        /// </summary>
        private void EnumRuleSets()
        {
            ctlList.Columns[0].Text = GlobalResources.Name;
            ctlList.Columns[1].Text = GlobalResources.Filter;
            ctlList.Items.Clear();
            if (_connection.IsConnected())
            {
                foreach (Config.RuleSet ruleSet in _connection.RuleSets)
                {
                    ListViewItem item = new ListViewItem(GetName(ruleSet));
                    item.Tag = ruleSet;
                    item.ImageIndex = GetIcon(ruleSet, false);
                    item.SubItems.Add(ruleSet.Type);
                    ctlList.Items.Add(item);
                }
            }
        }

        #region Menu

        /// <summary>
        /// Sets which toolbar buttons are enabled. It first finds the acted-on node and its
        /// position: with the tree focused, that is the tree selection, its index among its
        /// siblings and the sibling count; otherwise, for a non-rule tree node with a list
        /// selection, it is the selected list item, its index and the item count. Example: with the
        /// tree focused, the third of four rule sets gives index 2 and count 4, so up and down are
        /// both enabled; the fourth gives index 3, which disables down.
        /// </summary>
        public void UpdateControls()
        {
            Node node = (Node)(ctlTree.SelectedNode == null ? null : ctlTree.SelectedNode.Tag);
            int index = -1;
            int count = 0;

            if (ctlTree.ContainsFocus)
            {
                if(ctlTree.SelectedNode != null)
                {
                  index = ctlTree.SelectedNode.Index;
                  if(ctlTree.SelectedNode.Parent != null)
                  {
                    // Top-level connection nodes have no parent, so count stays 0 and move down
                    // stays off for them.
                    count = ctlTree.SelectedNode.Parent.Nodes.Count;
                  }
               }
            }

            else if (ctlList.SelectedItems.Count > 0 && node != null && node.GetNodeType() != NodeType.Rule)
            {
                // In list mode the acted-on node becomes the list entry, a rule set or a rule,
                // rather than the tree node.
                node = (Node)ctlList.SelectedItems[0].Tag;              
                index = ctlList.SelectedItems[0].Index;
                count = ctlList.Items.Count;
            }
            btnRefresh.Enabled = (node != null);
            bool connected = (_connection != null && _connection.IsConnected());
            // Folder, file and ODBC rule adds need a rule set or a rule under a live connection,
            // because AddRule climbs from the selection to the rule set.
            bool f = node != null && connected && (node.GetNodeType() == NodeType.RuleSet || node.GetNodeType() == NodeType.Rule);
            btnAddFolder.Enabled = f;
            btnAddFile.Enabled = f;
            // A rule set can be added from any level, because AddRuleSet climbs up to the
            // connection node.
            btnAddRuleSet.Enabled = (node != null && connected && (node.GetNodeType() == NodeType.Connection || node.GetNodeType() == NodeType.RuleSet || node.GetNodeType() == NodeType.Rule));
            btnAddOdbcInsert.Enabled = btnAddOdbcSelect.Enabled = btnAddOdbcScript.Enabled = f;
            btnCopy.Enabled = (node != null);
            btnDelete.Enabled = (node != null);
            btnModify.Enabled = (node != null);
            // Only rule sets can be moved, and rules only when their fields are editable. Up needs
            // a predecessor, and down needs a successor within count.
            bool b = node != null && (node.GetNodeType() == NodeType.RuleSet || (node.GetNodeType() == NodeType.Rule && _fieldsEdit));
            btnMoveUp.Enabled = (b && index > 0);
            btnMoveDown.Enabled = (b && index > -1 && index < count - 1);
        }

        /// <summary>
        /// Maps a node to an index in imageList1. A rule set gives 1. For a rule, a folder
        /// ObjectType gives 3, or 4 when selected. Otherwise ObjectClass prefixes give insert 9,
        /// script 11, select 12 and bob50 13, and anything else gives 5. A connection or any other
        /// node type gives 0. Because ObjectType is checked first, a folder keeps its folder icon
        /// whatever its class.
        /// </summary>
        private int GetIcon(Node node, bool selected = false)
        {
            if (node.GetNodeType() == NodeType.RuleSet) return 1;

            if (node.GetNodeType() == NodeType.Rule)
            {
                Config.Rule rule = (Config.Rule)node;
                if (rule.ObjectType.Equals("folder") || rule.ObjectType.Equals("fs:folder"))
                {
                    return (selected == false) ? 3 : 4;
                }
                else if (rule.ObjectClass.StartsWith("odbc:insert"))
                {
                    return 9;
                }
                else if (rule.ObjectClass.StartsWith("odbc:script"))
                {
                    return 11;
                }
                else if (rule.ObjectClass.StartsWith("odbc:select"))
                {
                    return 12;
                }
                else if (rule.ObjectClass.StartsWith("sage:bob50"))
                {
                    return 13;
                }
                else
                {
                    return 5;
                }
            }
            return 0;
        }

        /// <summary>
        /// Display text for a node. A connection or rule set supplies its own display name. A rule
        /// looks up the object classes of its ObjectType through _connection and returns the name
        /// of the class whose Id equals its ObjectClass, falling back to the ObjectType string.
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

                // Depends on _connection being the connection that owns this rule.
                List<ObjectClass> objectClasses = _connection.GetObjectClasses(rule.ObjectType);
                foreach (ObjectClass objectClass in objectClasses)
                {
                    if (objectClass.Id == rule.ObjectClass)
                    {
                        return objectClass.Name;
                    }
                }
                return rule.ObjectType;
            }
            return "";
        }

        /// <summary>
        /// Rebuilds a tree node and its subtree from the model object in its Tag: text, normal
        /// icon, selected icon, then the children.
        /// </summary>
        private void FillTree(TreeNode treeRoot)
        {
            Node node = (Node)treeRoot.Tag;
            treeRoot.Tag = node;
            treeRoot.Text = GetName(node);
            treeRoot.ImageIndex = GetIcon(node);
            treeRoot.SelectedImageIndex = GetIcon(node, true);
            // Clearing first lets refresh and modify call this on an existing node without
            // duplicating its children.
            treeRoot.Nodes.Clear();

            if (node.GetNodeType() == NodeType.Connection)
            {
                Config.Connection connection = (Config.Connection)node;
                // A connection that is not connected gets no rule set children, so they appear
                // after a successful connect followed by a refresh.
                if (connection.IsConnected())
                {
                    foreach (Config.RuleSet e in connection.RuleSets)
                    {
                        TreeNode item = new TreeNode();
                        item.Tag = e;
                        FillTree(item);
                        treeRoot.Nodes.Add(item);
                    }
                }
            }

            if (node.GetNodeType() == NodeType.RuleSet)
            {
                Config.RuleSet ruleSet = (Config.RuleSet)node;
                foreach (Config.Rule r in ruleSet.Rules)
                {
                    TreeNode item = new TreeNode();
                    item.Tag = r;
                    FillTree(item);
                    treeRoot.Nodes.Add(item);
                }
            }
        }

        /// <summary>
        /// Swaps the child at index with the next one. Example: children [a,b,c] with index 0
        /// become [b,c] after the removal and [b,a,c] after the insert.
        /// </summary>
        private void SwapTreeNode(TreeNode root, int index)
        {
            // Removing a selected node can move the tree selection and raise AfterSelect, which
            // the lock suppresses.
            _lockTree = true;
            TreeNode n = root.Nodes[index];
            root.Nodes.RemoveAt(index++);
            root.Nodes.Insert(index, n);
            _lockTree = false;
        }

        /// <summary>
        /// Same swap for list items. List events only call UpdateControls, so no lock is taken.
        /// </summary>
        private void SwapListItem(int index)
        {
            ListViewItem n = ctlList.Items[index];
            ctlList.Items.RemoveAt(index++);
            ctlList.Items.Insert(index, n);
        }

        /// <summary>
        /// Opens the editing dialog for the selected object. With the tree focused, the tree
        /// selection is edited and its node refreshed on OK. Otherwise, for a non-rule tree node,
        /// the selected list item is edited, and both that item and the child tree node at the same
        /// index are refreshed. Cancelling any dialog returns before the refresh and before the
        /// final UpdateControls.
        /// </summary>
        private void Modify()
        {
            if (ctlTree.SelectedNode == null) return;
            Node node = (Node)ctlTree.SelectedNode.Tag;
            if (ctlTree.ContainsFocus)
            {
                TreeNode i = ctlTree.SelectedNode;
                if (node.GetNodeType() == NodeType.Connection)
                {
                    DlgConnection dlg = new DlgConnection();
                    dlg.Init(_config, (Config.Connection)node);
                    if (dlg.ShowDialog() != DialogResult.OK) return;
                    // Rebuilds the connection node and its children from the edited model.
                    FillTree(i);
                    EnumRules(node);
                }
                if (node.GetNodeType() == NodeType.RuleSet)
                {
                    DlgRuleSet dlg = new DlgRuleSet();
                    dlg.Init(_config, (Config.RuleSet)node);
                    if (dlg.ShowDialog() != DialogResult.OK) return;
                    // Only the rule set node's own text and icons change; its rule children are
                    // left as they are.
                    i.Text = GetName(node);
                    i.ImageIndex = GetIcon(node);
                    i.SelectedImageIndex = GetIcon(node, true);
                    EnumRules(node);
                    CheckRules();
                }

                if (node.GetNodeType() == NodeType.Rule)
                {
                    // A rule node's parent tree node holds its rule set.
                    Config.RuleSet ruleSet = (Config.RuleSet)i.Parent.Tag;

                    Config.Rule rule = (node as Config.Rule);
                    if (rule != null)
                    {
                        // Chooses the dialog for a rule: an ObjectType of fs:file or fs:folder
                        // comes first, then the ObjectClass values in order, and any unmatched
                        // class falls to DlgRuleOdbcInsert.
                        if (rule.ObjectType.Equals("fs:file") || rule.ObjectType.Equals("fs:folder"))
                        {
                            DlgRule dlg = new DlgRule();
                            dlg.Init(_config, _connection, ruleSet, (Config.Rule)node);
                            if (dlg.ShowDialog() != DialogResult.OK) return;
                        }
                        else
                        if (!String.IsNullOrEmpty(rule.ObjectClass) && (rule.ObjectClass.Equals("select") || rule.ObjectClass.Equals("odbc:select")))
                        {
                            DlgRuleOdbcSelect dlg = new DlgRuleOdbcSelect();
                            dlg.Init(_config, _connection, ruleSet, (Config.Rule)node);
                            if (dlg.ShowDialog() != DialogResult.OK) return;
                        }
                        else
                        if (!String.IsNullOrEmpty(rule.ObjectClass) && (rule.ObjectClass.Equals("raw") || rule.ObjectClass.Equals("odbc:insert:sql")))
                        {
                            // An insert command is generated only when the rule has none, so an
                            // existing command is kept. Example: ObjectType T with fields a and b
                            // gives "INSERT INTO T('a','b') VALUES (?,?);". The separators go
                            // before every entry but the first, because names and values start
                            // empty.
                            if (String.IsNullOrEmpty(rule.Command))
                            {
                                string names = "";
                                string values = "";
                                foreach (DrareNo.Base.Field field in rule.Fields)
                                {
                                    if (!String.IsNullOrEmpty(names)) names += ",";
                                    if (!String.IsNullOrEmpty(values)) values += ",";
                                    names += "'" + field.Label + "'";
                                    values += "?";
                                }
                                rule.Command = "INSERT INTO " + rule.ObjectType + "(" + names + ") VALUES (" + values + ");";
                            }
                            DlgRuleOdbcScript dlg = new DlgRuleOdbcScript();
                            dlg.Init(_config, _connection, ruleSet, (Config.Rule)node);
                            if (dlg.ShowDialog() != DialogResult.OK) return;
                        }
                        else
                        if (!String.IsNullOrEmpty(rule.ObjectClass) && (rule.ObjectClass.Equals("script") || rule.ObjectClass.Equals("odbc:script")))
                        {
                            DlgRuleOdbcScript dlg = new DlgRuleOdbcScript();
                            dlg.Init(_config, _connection, ruleSet, (Config.Rule)node);
                            if (dlg.ShowDialog() != DialogResult.OK) return;
                        }
                        else
                        if (!String.IsNullOrEmpty(rule.ObjectClass) && (rule.ObjectClass.Equals("sage:bob50")))
                        {
                            DlgRuleOdbcBob50 dlg = new DlgRuleOdbcBob50();
                            dlg.Init(_config, _connection, ruleSet, (Config.Rule)node);
                            if (dlg.ShowDialog() != DialogResult.OK) return;
                        }
                        else
                        {
                            DlgRuleOdbcInsert dlg = new DlgRuleOdbcInsert();
                            dlg.Init(_config, _connection, ruleSet, (Config.Rule)node);
                            if (dlg.ShowDialog() != DialogResult.OK) return;
                        }
                        i.Text = GetName(node);
                        i.ImageIndex = GetIcon(node);
                        i.SelectedImageIndex = GetIcon(node, true);
                        // The list shows this rule's fields, so it is re-listed with the edited
                        // values.
                        EnumFields(node);
                    }
                }
            }
            else if (node.GetNodeType() != NodeType.Rule && ctlList.SelectedItems.Count > 0)
            {
                node = (Node)ctlList.SelectedItems[0].Tag;
                int index = ctlList.SelectedItems[0].Index;
                // The child tree node at the list index is the same model object, because FillTree
                // and the Enum methods walk the same model list in the same order.
                TreeNode i = ctlTree.SelectedNode.Nodes[index];
                if (node.GetNodeType() == NodeType.RuleSet)
                {
                    Config.RuleSet ruleSet = (Config.RuleSet)node;
                    DlgRuleSet dlg = new DlgRuleSet();
                    dlg.Init(_config, ruleSet);
                    if (dlg.ShowDialog() != DialogResult.OK) return;
                    var item = ctlList.Items[index];
                    item.Tag = node;
                    item.Text = GetName(node);
                    item.ImageIndex = GetIcon(node);
                    item.SubItems[1].Text = ruleSet.Type;

                    i.Text = GetName(node);
                    i.ImageIndex = GetIcon(node);
                    i.SelectedImageIndex = GetIcon(node, true);
                }
                if (node.GetNodeType() == NodeType.Rule)
                {
                    Config.RuleSet ruleSet = (Config.RuleSet)ctlTree.SelectedNode.Tag;

                    Config.Rule rule = (node as Config.Rule);
                    if (rule != null)
                    {
                        // The same dispatch idea as the tree branch: the file-system types first,
                        // then class checks in order, and DlgRuleOdbcInsert for anything else.
                        if (rule.ObjectType.Equals("fs:file") || rule.ObjectType.Equals("fs:folder"))
                        {
                            DlgRule dlg = new DlgRule();                            
                            dlg.Init(_config, _connection, ruleSet, (Config.Rule)node);
                            if (dlg.ShowDialog() != DialogResult.OK) return;
                        }
                        else
                        if (!String.IsNullOrEmpty(rule.ObjectClass) && (rule.ObjectClass.Equals("raw") || rule.ObjectClass.Equals("odbc:insert:sql")))
                        {
                            DlgRuleOdbcInsertSql dlg = new DlgRuleOdbcInsertSql();
                            dlg.Init(_config, _connection, ruleSet, (Config.Rule)node);
                            if (dlg.ShowDialog() != DialogResult.OK) return;
                        }
                        else
                        if (!String.IsNullOrEmpty(rule.ObjectClass) && (rule.ObjectClass.Equals("select") || rule.ObjectClass.Equals("odbc:select")))
                        {
                            DlgRuleOdbcSelect dlg = new DlgRuleOdbcSelect();
                            dlg.Init(_config, _connection, ruleSet, (Config.Rule)node);
                            if (dlg.ShowDialog() != DialogResult.OK) return;
                        }
                        else
                        if (!String.IsNullOrEmpty(rule.ObjectClass) && (rule.ObjectClass.Equals("sage:bob50")))
                        {
                            DlgRuleOdbcBob50 dlg = new DlgRuleOdbcBob50();
                            dlg.Init(_config, _connection, ruleSet, (Config.Rule)node);
                            if (dlg.ShowDialog() != DialogResult.OK) return;
                        }
                        else
                        {
                            DlgRuleOdbcInsert dlg = new DlgRuleOdbcInsert();                            
                            dlg.Init(_config, _connection, ruleSet, (Config.Rule)node);
                            if (dlg.ShowDialog() != DialogResult.OK) return;
                        }
                        var item = ctlList.Items[index];
                        item.Tag = node;
                        item.Text = GetName(node);
                        item.ImageIndex = GetIcon(node);
                        i.Text = GetName(node);
                        i.ImageIndex = GetIcon(node);
                        i.SelectedImageIndex = GetIcon(node, true);
                        // A rule's name can change, so the path column is recomputed.
                        CheckRules();
                    }
                }
            }
            // Names and types may have changed, so the toolbar state is computed again.
            UpdateControls();
        }

        #endregion

        #region Callbacks

        private void ctlTree_Enter(object sender, EventArgs e)
        {
            // Focus decides whether toolbar actions target the tree or the list, so the buttons
            // are updated when the tree gains focus.
            UpdateControls();
        }

        /// <summary>
        /// Sets _connection from the depth of the selected node: the node itself for a connection,
        /// the parent for a rule set, the grandparent for a rule. It then lists that node's
        /// children or fields.
        /// </summary>
        private void ctlTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (_lockTree) return;
            Node node = (Node)e.Node.Tag;
            if (node.GetNodeType() == NodeType.Connection)
            {
                _connection = (Config.Connection)node;
                EnumRuleSets();
            }
            else if (node.GetNodeType() == NodeType.RuleSet)
            {
                // Returning here also skips UpdateControls.
                if (e.Node.Parent == null) return;
                _connection = (Config.Connection)e.Node.Parent.Tag;
                EnumRules(node);
                CheckRules();
            }
            else
            {
                if (e.Node.Parent.Parent == null) return;
                _connection = (Config.Connection)e.Node.Parent.Parent.Tag;
                EnumFields(node);
            }
            UpdateControls();
        }

       private void ctlTree_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-click edits, the same as the Properties button.
            Modify();
        }

        private void ctlList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Modify();
        }

        private void ctlList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both list selection events refresh the toolbar, since the acted-on node follows the
            // list selection.
            UpdateControls();
        }

        private void ctlList_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            UpdateControls();
        }

        #endregion

        #region Context

        /// <summary>
        /// On right-click over the editable fields of a rule, builds a menu with Open..., the
        /// entries "name" and "file" (Tag 0), one "Type.Label" entry per field of each configured
        /// type (Tag 1), and Clear.... It shows the menu at the mouse position.
        /// </summary>
        private void ctlList_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            Node node = (Node)(ctlTree.SelectedNode == null ? null : ctlTree.SelectedNode.Tag);
            if (node == null || node.GetNodeType() != NodeType.Rule) return;
            // Fixed-class rules list stored fields rather than index fields, so they get no menu.
            if(_fieldsEdit == false) return;
            try
            {
                Point point = new Point(e.X, e.Y);
                contextMenu.MenuItems.Clear();

                MenuItem item = new MenuItem(GlobalResources.OpenEllipsis, this.menuItem_Open);
                contextMenu.MenuItems.Add(item);
                item = new MenuItem("-");
                contextMenu.MenuItems.Add(item);

                item = new MenuItem("name");
                item.Tag = 0;
                item.Enabled = true;
                item.Click += new EventHandler(menuItem_Click);
                contextMenu.MenuItems.Add(item);

                item = new MenuItem("file");
                item.Tag = 0;
                item.Enabled = true;
                item.Click += new EventHandler(menuItem_Click);
                contextMenu.MenuItems.Add(item);

                // Types are read from _config on each click, so changes made in the Indexing
                // dialog show here.
                foreach(DrareNo.Base.Type type in _config.Types)
                foreach (DrareNo.Base.Field field in type.Fields)
                {
                    item = new MenuItem(type.Name + "." + field.Label);
                    item.Tag = 1;
                    item.Enabled = true;
                    item.Click += new EventHandler(menuItem_Click);
                    contextMenu.MenuItems.Add(item);
                }

                item = new MenuItem("-");
                contextMenu.MenuItems.Add(item);
                item = new MenuItem(GlobalResources.ClearEllipsis, this.menuItem_Clear);
                contextMenu.MenuItems.Add(item);

                contextMenu.Show(ctlList, point);
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        /// <summary>
        /// Opens the scripting dialog with the selected field's current value (item.Name). On OK it
        /// stores the result in both Name and the value cell. It then rebuilds rule.Fields from
        /// every list item: the key from Tag, the value from Name, and empty values skipped. The
        /// stored fields therefore follow list order and hold only set values.
        /// </summary>
        private void menuItem_Open(object sender, System.EventArgs e)
        {
            Node node = (Node)(ctlTree.SelectedNode.Tag);
            if (node.GetNodeType() != NodeType.Rule) return;
            try
            {
                if (ctlList.SelectedItems.Count < 1) return;
                int index = ctlList.SelectedItems[0].Index;
                string value = ctlList.SelectedItems[0].Name;
                DrareNo.Base.DlgScripting dlg = new DrareNo.Base.DlgScripting();
                dlg.Init(_config, value);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    ctlList.Items[index].Name = dlg.Value;
                    ctlList.Items[index].SubItems[1].Text = dlg.Value;
                    Config.Rule rule = (Config.Rule)node;
                    rule.Fields.Clear();
                    foreach (ListViewItem item in ctlList.Items)
                    {
                        string key = (string)item.Tag;
                        value = item.Name;
                        if (value.Length > 0) rule.Fields.Add(new DrareNo.Base.Field(key, value));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        /// <summary>
        /// Empties the selected field's value. The rebuild then leaves that field out of
        /// rule.Fields.
        /// </summary>
        private void menuItem_Clear(object sender, System.EventArgs e)
        {
            Node node = (Node)(ctlTree.SelectedNode.Tag);
            if (node.GetNodeType() != NodeType.Rule) return;
            try
            {
                if (ctlList.SelectedItems.Count < 1) return;
                int index = ctlList.SelectedItems[0].Index;
                ctlList.Items[index].Name = "";
                ctlList.Items[index].SubItems[1].Text = "";
                Config.Rule rule = (Config.Rule)node;
                rule.Fields.Clear();
                foreach (ListViewItem item in ctlList.Items)
                {
                    string key = (string)item.Tag;
                    string value = item.Name;
                    if (value.Length > 0) rule.Fields.Add(new DrareNo.Base.Field(key, value));
                }
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        /// <summary>
        /// Sets the selected field from a menu entry. A Tag of 0 stores the entry text as it is. A
        /// Tag of 1 wraps the text as fields["..."]; example: entry "T.a" becomes fields["T.a"]. It
        /// then rebuilds rule.Fields the same way as menuItem_Open.
        /// </summary>
        private void menuItem_Click(object sender, System.EventArgs e)
        {
            Node node = (Node)(ctlTree.SelectedNode.Tag);
            if (node.GetNodeType() != NodeType.Rule) return;
            try
            {
                if (ctlList.SelectedItems.Count < 1) return;
                int index = ctlList.SelectedItems[0].Index;
                MenuItem item = (MenuItem)sender;
                string name = item.Text;                
                if ((int)item.Tag > 0) name = "fields[\"" + item.Text + "\"]";
                ctlList.Items[index].Name = name;
                ctlList.Items[index].SubItems[1].Text = name;

                Config.Rule rule = (Config.Rule)node;
                rule.Fields.Clear();
                foreach (ListViewItem i in ctlList.Items)
                {
                    string key = (string)i.Tag;
                    string value = i.Name;
                    if (value.Length > 0) rule.Fields.Add(new DrareNo.Base.Field(key, value));
                }
                contextMenu.Dispose();
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        #endregion

        /// <summary>
        /// Reconnects _connection. It drops any open connection, copies server, username, password
        /// and database into connection parameters, and connects, showing the log on failure. It
        /// then rebuilds the selected subtree and reruns the selection handler so that the list and
        /// toolbar match.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            if (_connection.IsConnected()) _connection.Disconnect();
            _connection.SetParameter("server", _connection.Server);
            _connection.SetParameter("username", _connection.Username);
            _connection.SetParameter("password", _connection.Password);
            _connection.SetParameter("database", _connection.Database);
            if (!_connection.Connect()) _config.DisplayLog();
            FillTree(ctlTree.SelectedNode);
            ctlTree_AfterSelect(ctlTree, new TreeViewEventArgs(ctlTree.SelectedNode));
        }

        /// <summary>
        /// The new connection is added to the config and tree only when its dialog returns OK.
        /// Selecting the new node runs ctlTree_AfterSelect, which makes it _connection.
        /// </summary>
        private void AddConnection()
        {
            try
            {
                Config.Connection connection = new Config.Connection(_config);
                DlgConnection dlg = new DlgConnection();
                dlg.Init(_config, connection);
                if (dlg.ShowDialog() != DialogResult.OK) return;
                _config.Connections.Add(connection);
                TreeNode node = new TreeNode();
                node.Tag = connection;
                FillTree(node);
                ctlTree.Nodes.Add(node);
                ctlTree.SelectedNode = node;
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        private void btnAddConnection_Click(object sender, EventArgs e)
        {
            AddConnection();
        }

        /// <summary>
        /// Climbs from a rule or rule set to its connection node. The new rule set joins
        /// _connection, the connection above the selection, only after OK. It is added to the end
        /// of both the model and the tree, then selected.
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
                    if (dlg.ShowDialog() != DialogResult.OK) return;
                    _connection.RuleSets.Add(ruleSet);
                    TreeNode child = new TreeNode();
                    child.Tag = ruleSet;
                    FillTree(child);
                    root.Nodes.Add(child);
                    ctlTree.SelectedNode = child;
                }
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        private void btnAddRuleSet_Click(object sender, EventArgs e)
        {
            AddRuleSet();
        }

        /// <summary>
        /// Climbs from a rule to its rule set node. Known ODBC class strings set ObjectClass and
        /// open their own dialog; any other string, such as fs:folder or fs:file, becomes the
        /// ObjectType and opens DlgRule. The rule joins the set and the tree only after OK.
        /// </summary>
        private void AddRule(String objectType)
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

                // Turns null into "" so the Equals calls below can run.
                if(String.IsNullOrEmpty(objectType)) objectType = "";
                if(objectType.Equals("odbc:insert"))
                {
                    rule.ObjectClass = "odbc:insert";
                    DlgRuleOdbcInsert dlg = new DlgRuleOdbcInsert();
                    dlg.Init(_config, _connection, ruleSet, rule);
                    if (dlg.ShowDialog() != DialogResult.OK) return;
                }
                else
                if(objectType.Equals("odbc:insert:sql"))
                {
                    rule.ObjectClass = "odbc:insert:sql";
                    DlgRuleOdbcInsertSql dlg = new DlgRuleOdbcInsertSql();
                    dlg.Init(_config, _connection, ruleSet, rule);
                    if (dlg.ShowDialog() != DialogResult.OK) return;
                }
                else
                if (objectType.Equals("odbc:script"))
                {
                    rule.ObjectClass = "odbc:script";
                    DlgRuleOdbcScript dlg = new DlgRuleOdbcScript();
                    dlg.Init(_config, _connection, ruleSet, rule);
                    if (dlg.ShowDialog() != DialogResult.OK) return;
                }
                else
                if(objectType.Equals("odbc:select"))
                {
                    rule.ObjectClass = "odbc:select";
                    DlgRuleOdbcSelect dlg = new DlgRuleOdbcSelect();
                    dlg.Init(_config, _connection, ruleSet, rule);
                    if (dlg.ShowDialog() != DialogResult.OK) return;
                }
                else
                if (objectType.Equals("sage:bob50"))
                {
                    rule.ObjectClass = "sage:bob50";
                    DlgRuleOdbcBob50 dlg = new DlgRuleOdbcBob50();
                    dlg.Init(_config, _connection, ruleSet, rule);
                    if (dlg.ShowDialog() != DialogResult.OK) return;
                }
                else
                {
                    rule.ObjectType = objectType;
                    DlgRule dlg = new DlgRule();
                    dlg.Init(_config, _connection, ruleSet, rule);
                    if (dlg.ShowDialog() != DialogResult.OK) return;
                }

                ruleSet.Rules.Add(rule);
                TreeNode child = new TreeNode();
                child.Tag = rule;
                FillTree(child);
                root.Nodes.Add(child);
                ctlTree.SelectedNode = child;
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        private void btnAdd_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                ToolStripDropDownItem item = sender as ToolStripDropDownItem;
                // Clicking the main part of the split button opens its drop-down instead of adding
                // directly.
                if (item != null) item.ShowDropDown();
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        /// <summary>
        /// Deletes without asking. It removes the model entry and the tree node at the same index;
        /// in list mode it also removes the list item. With the tree focused, a connection leaves
        /// _config.Connections, a rule set leaves _connection.RuleSets and a rule leaves its parent
        /// set. In list mode, a selected connection loses a rule set and a selected rule set loses
        /// a rule; a rule's field list deletes nothing.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Node node = (Node)ctlTree.SelectedNode.Tag;
                if (ctlTree.ContainsFocus)
                {
                    int index = ctlTree.SelectedNode.Index;
                    if (node.GetNodeType() == NodeType.Connection)
                    {
                        _config.Connections.RemoveAt(index);
                        ctlTree.Nodes.RemoveAt(index);
                    }
                    else if (node.GetNodeType() == NodeType.RuleSet)
                    {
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
                    if (ctlList.SelectedItems.Count < 1) return;
                    int index = ctlList.SelectedItems[0].Index;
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
                // Once no tree nodes are left, nothing reselects, so the list and toolbar are
                // reset here.
                if (ctlTree.Nodes.Count < 1)
                {
                    ctlList.Items.Clear();
                    UpdateControls();
                }
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        private void btnModify_Click(object sender, EventArgs e)
        {
            Modify();
        }

        /// <summary>
        /// Duplicates the acted-on object with its copy constructor and appends the copy to the end
        /// of the same model list and tree level; in list mode it is also appended to the list.
        /// With the tree focused, the copy goes beside the selection. In list mode, the copy goes
        /// under the selected tree node.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            try
            {
                Node node = (Node)ctlTree.SelectedNode.Tag;
                if (ctlTree.ContainsFocus)
                {
                    if (node.GetNodeType() == NodeType.Connection)
                    {
                        Config.Connection connection = new Config.Connection(_config, (Config.Connection)node);
                        _config.Connections.Add(connection);
                        TreeNode i = new TreeNode(GetName(connection));
                        i.ImageIndex = GetIcon(connection);
                        i.Tag = connection;
                        ctlTree.Nodes.Add(i);
                    }
                    else if (node.GetNodeType() == NodeType.RuleSet)
                    {
                        Config.RuleSet ruleSet = new Config.RuleSet((Config.RuleSet)node);
                        _connection.RuleSets.Add(ruleSet);
                        TreeNode i = new TreeNode();
                        i.Tag = ruleSet;
                        FillTree(i);
                        ctlTree.SelectedNode.Parent.Nodes.Add(i);
                    }
                    else if (node.GetNodeType() == NodeType.Rule)
                    {
                        Config.RuleSet ruleSet = (Config.RuleSet)ctlTree.SelectedNode.Parent.Tag;
                        Config.Rule rule = new Config.Rule((Config.Rule)node);
                        ruleSet.Rules.Add(rule);
                        TreeNode i = new TreeNode();
                        i.Tag = rule;
                        FillTree(i);
                        ctlTree.SelectedNode.Parent.Nodes.Add(i);
                    }
                }
                else
                {
                    if (ctlList.SelectedItems.Count < 1) return;
                    int index = ctlList.SelectedItems[0].Index;
                    if (node.GetNodeType() == NodeType.Connection)
                    {
                        node = (Node)ctlList.Items[index].Tag;
                        Config.RuleSet ruleSet = new Config.RuleSet((Config.RuleSet)node);
                        _connection.RuleSets.Add(ruleSet);
                        TreeNode i = new TreeNode();
                        i.Tag = ruleSet;
                        FillTree(i);
                        ctlTree.SelectedNode.Nodes.Add(i);

                        ListViewItem j = new ListViewItem(GetName(ruleSet));
                        j.Tag = ruleSet;
                        j.ImageIndex = GetIcon(ruleSet);
                        j.SubItems.Add(ruleSet.Type);
                        ctlList.Items.Add(j);
                    }
                    else if (node.GetNodeType() == NodeType.RuleSet)
                    {
                        Config.RuleSet ruleSetx = (Config.RuleSet)node;
                        node = (Node)ctlList.Items[index].Tag;
                        Config.Rule rule = new Config.Rule((Config.Rule)node);
                        ruleSetx.Rules.Add(rule);
                        TreeNode i = new TreeNode();
                        i.Tag = rule;
                        FillTree(i);
                        ctlTree.SelectedNode.Nodes.Add(i);

                        ListViewItem j = new ListViewItem(GetName(rule));
                        j.Tag = rule;
                        j.ImageIndex = GetIcon(rule);
                        j.SubItems.Add(rule.Path);
                        ctlList.Items.Add(j);
                        // The new item's path depends on the rules before it, so the whole path
                        // column is recomputed.
                        CheckRules();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        /// <summary>
        /// Moves the acted-on rule set or rule one place up. With the tree focused it uses the
        /// selected node and its parent; in list mode it uses the list index under the tree
        /// selection. List&lt;T&gt;.Reverse(index - 1, 2) swaps the model entries at index - 1 and
        /// index. UpdateControls enables this only when index &gt; 0, so the range stays valid.
        /// </summary>
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            try
            {
                Node node = (Node)ctlTree.SelectedNode.Tag;                
                TreeNode parent = null;
                int index = -1;
                if (ctlTree.ContainsFocus)
                {
                    if (node.GetNodeType() == NodeType.Rule || node.GetNodeType() == NodeType.RuleSet)
                    {
                        index = ctlTree.SelectedNode.Index;
                        parent = ctlTree.SelectedNode.Parent;
                    }
                }
                else if (node.GetNodeType() == NodeType.RuleSet || node.GetNodeType() == NodeType.Connection)
                {
                    index = ctlList.SelectedItems[0].Index;
                    parent = ctlTree.SelectedNode;
                }
                if (parent != null)
                {
                    // The parent's Tag decides which model list is reordered: the rule sets of a
                    // connection or the rules of a rule set.
                    if (parent.Tag is Config.Connection)
                    {
                        Config.Connection connection = (Config.Connection)parent.Tag;
                        connection.RuleSets.Reverse(index - 1, 2);
                    }
                    else if (parent.Tag is Config.RuleSet)
                    {
                        Config.RuleSet ruleSet = (Config.RuleSet)parent.Tag;
                        ruleSet.Rules.Reverse(index - 1, 2);
                    }
                    else
                    {
                        return;
                    }
                    // SwapTreeNode and SwapListItem swap the entry at the given index with the one
                    // after it, so moving up passes index - 1. The model, the tree and, when it
                    // lists these entries, the list are each swapped the same way, which keeps all
                    // three in the same order.
                    // Example: selected index 2 reverses model entries 1 and 2, then swaps tree
                    // nodes 1 and 2.
                    SwapTreeNode(parent, index - 1);
                    if (!ctlTree.ContainsFocus && (node.GetNodeType() == NodeType.Connection || node.GetNodeType() == NodeType.RuleSet)) SwapListItem(index - 1);
                    if (ctlTree.ContainsFocus)
                    {
                        // The moved node is reselected at its new index under the lock. The list
                        // and _connection still fit, because the selected object is unchanged.
                        _lockTree = true;
                        ctlTree.SelectedNode = parent.Nodes[index - 1];
                        _lockTree = false;
                    }
                    UpdateControls();
                }
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        /// <summary>
        /// Mirror of btnMoveUp_Click. Reverse(index, 2) swaps the entry at index with the one after
        /// it, and the tree selection follows to index + 1. Example: index 1 swaps entries 1 and 2
        /// and selects node 2. UpdateControls enables this only below the last position.
        /// </summary>
        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            try
            {
                Node node = (Node)ctlTree.SelectedNode.Tag;
                TreeNode parent = null;
                int index = -1;
                if (ctlTree.ContainsFocus)
                {
                    if (node.GetNodeType() == NodeType.Rule || node.GetNodeType() == NodeType.RuleSet)
                    {
                        index = ctlTree.SelectedNode.Index;
                        parent = ctlTree.SelectedNode.Parent;
                    }
                }
                else if (node.GetNodeType() == NodeType.RuleSet || node.GetNodeType() == NodeType.Connection)
                {
                    index = ctlList.SelectedItems[0].Index;
                    parent = ctlTree.SelectedNode;
                }
                if (parent != null)
                {
                    
                    if (parent.Tag is Config.Connection)
                    {
                        Config.Connection connection = (Config.Connection)parent.Tag;
                        connection.RuleSets.Reverse(index, 2);
                    }
                    else if (parent.Tag is Config.RuleSet)
                    {
                        Config.RuleSet ruleSet = (Config.RuleSet)parent.Tag;
                        ruleSet.Rules.Reverse(index, 2);
                    }
                    else
                    {
                        return;
                    }
                    SwapTreeNode(parent, index);
                    if (!ctlTree.ContainsFocus && (node.GetNodeType() == NodeType.Connection || node.GetNodeType() == NodeType.RuleSet)) SwapListItem(index);
                    if (ctlTree.ContainsFocus)
                    {
                        _lockTree = true;
                        ctlTree.SelectedNode = parent.Nodes[index + 1];
                        _lockTree = false;
                    }
                    UpdateControls();
                }
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        private void btnIndexing_Click(object sender, EventArgs e)
        {
            // The dialog's result is not checked; the field context menu reads _config.Types again
            // on each right-click.
            DlgTypes dlg = new DlgTypes();
            dlg.Init(_config);
            dlg.ShowDialog();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Writes the configuration before closing; Cancel closes through its DialogResult
            // without a write in this class.
            _config.WriteConfig();
            DialogResult = DialogResult.OK;
            Dispose();
        }

        private void btnAddFolder_Click(object sender, EventArgs e)
        {
            // Each add item passes the string that AddRule matches; "fs:folder" and "fs:file"
            // reach its final branch as an ObjectType.
            AddRule("fs:folder");
        }

        private void btnAddFile_Click(object sender, EventArgs e)
        {
            AddRule("fs:file");
        }

        private void btnAddOdbcInsert_Click(object sender, EventArgs e)
        {
            // The ODBC strings match AddRule branches that set ObjectClass and open the matching
            // dialog.
            AddRule("odbc:insert");
        }

        private void btnAddOdbcScript_Click(object sender, EventArgs e)
        {
            AddRule("odbc:script");
        }

        private void btnAddOdbcSelect_Click(object sender, EventArgs e)
        {
            AddRule("odbc:select");
        }

        private void btnAddBob50_Click(object sender, EventArgs e)
        {
            AddRule("sage:bob50");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgSetup));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAdd = new System.Windows.Forms.ToolStripSplitButton();
            this.btnAddConnection = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddRuleSet = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddFile = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddBob50 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddOdbcInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddOdbcSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddOdbcScript = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCopy = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnModify = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnMoveUp = new System.Windows.Forms.ToolStripButton();
            this.btnMoveDown = new System.Windows.Forms.ToolStripButton();
            this.sepIndexing = new System.Windows.Forms.ToolStripSeparator();
            this.btnIndexing = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ctlTree = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.ctlList = new System.Windows.Forms.ListView();
            this.contextMenu = new System.Windows.Forms.ContextMenu();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pnlBottom, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.toolStrip1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.splitContainer1, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(789, 452);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom.Location = new System.Drawing.Point(4, 419);
            this.pnlBottom.Margin = new System.Windows.Forms.Padding(4);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(781, 29);
            this.pnlBottom.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOK.Location = new System.Drawing.Point(581, 0);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 29);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(681, 0);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 29);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnRefresh,
            this.toolStripSeparator1,
            this.btnAdd,
            this.btnDelete,
            this.toolStripSeparator2,
            this.btnCopy,
            this.toolStripSeparator4,
            this.btnModify,
            this.toolStripSeparator3,
            this.btnMoveUp,
            this.btnMoveDown,
            this.sepIndexing,
            this.btnIndexing});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(789, 31);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnRefresh
            // 
            this.btnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnRefresh.Image")));
            this.btnRefresh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnRefresh.ImageTransparentColor = System.Drawing.Color.Lime;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(28, 28);
            this.btnRefresh.Text = "Connect";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
            // 
            // btnAdd
            // 
            this.btnAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddConnection,
            this.btnAddRuleSet,
            this.btnAddFolder,
            this.btnAddFile,
            this.btnAddBob50,
            this.btnAddOdbcInsert,
            this.btnAddOdbcSelect,
            this.btnAddOdbcScript});
            this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
            this.btnAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.Lime;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(40, 28);
            this.btnAdd.Text = "Add";
            this.btnAdd.ButtonClick += new System.EventHandler(this.btnAdd_ButtonClick);
            // 
            // btnAddConnection
            // 
            this.btnAddConnection.Image = ((System.Drawing.Image)(resources.GetObject("btnAddConnection.Image")));
            this.btnAddConnection.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAddConnection.ImageTransparentColor = System.Drawing.Color.Lime;
            this.btnAddConnection.Name = "btnAddConnection";
            this.btnAddConnection.Size = new System.Drawing.Size(144, 30);
            this.btnAddConnection.Text = "Connection";
            this.btnAddConnection.Click += new System.EventHandler(this.btnAddConnection_Click);
            // 
            // btnAddRuleSet
            // 
            this.btnAddRuleSet.Image = ((System.Drawing.Image)(resources.GetObject("btnAddRuleSet.Image")));
            this.btnAddRuleSet.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAddRuleSet.ImageTransparentColor = System.Drawing.Color.Lime;
            this.btnAddRuleSet.Name = "btnAddRuleSet";
            this.btnAddRuleSet.Size = new System.Drawing.Size(144, 30);
            this.btnAddRuleSet.Text = "Rule Set";
            this.btnAddRuleSet.Click += new System.EventHandler(this.btnAddRuleSet_Click);
            // 
            // btnAddFolder
            // 
            this.btnAddFolder.Image = ((System.Drawing.Image)(resources.GetObject("btnAddFolder.Image")));
            this.btnAddFolder.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAddFolder.ImageTransparentColor = System.Drawing.Color.Lime;
            this.btnAddFolder.Name = "btnAddFolder";
            this.btnAddFolder.Size = new System.Drawing.Size(144, 30);
            this.btnAddFolder.Text = "Folder";
            this.btnAddFolder.Click += new System.EventHandler(this.btnAddFolder_Click);
            // 
            // btnAddFile
            // 
            this.btnAddFile.Image = ((System.Drawing.Image)(resources.GetObject("btnAddFile.Image")));
            this.btnAddFile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAddFile.ImageTransparentColor = System.Drawing.Color.Lime;
            this.btnAddFile.Name = "btnAddFile";
            this.btnAddFile.Size = new System.Drawing.Size(144, 30);
            this.btnAddFile.Text = "File";
            this.btnAddFile.Click += new System.EventHandler(this.btnAddFile_Click);
            // 
            // btnAddBob50
            // 
            this.btnAddBob50.Image = ((System.Drawing.Image)(resources.GetObject("btnAddBob50.Image")));
            this.btnAddBob50.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAddBob50.ImageTransparentColor = System.Drawing.Color.Lime;
            this.btnAddBob50.Name = "btnAddBob50";
            this.btnAddBob50.Size = new System.Drawing.Size(144, 30);
            this.btnAddBob50.Text = "Bob 50";
            this.btnAddBob50.Visible = false;
            this.btnAddBob50.Click += new System.EventHandler(this.btnAddBob50_Click);
            // 
            // btnAddOdbcInsert
            // 
            this.btnAddOdbcInsert.Image = ((System.Drawing.Image)(resources.GetObject("btnAddOdbcInsert.Image")));
            this.btnAddOdbcInsert.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAddOdbcInsert.ImageTransparentColor = System.Drawing.Color.Lime;
            this.btnAddOdbcInsert.Name = "btnAddOdbcInsert";
            this.btnAddOdbcInsert.Size = new System.Drawing.Size(144, 30);
            this.btnAddOdbcInsert.Text = "Insert";
            this.btnAddOdbcInsert.Click += new System.EventHandler(this.btnAddOdbcInsert_Click);
            // 
            // btnAddOdbcSelect
            // 
            this.btnAddOdbcSelect.Image = ((System.Drawing.Image)(resources.GetObject("btnAddOdbcSelect.Image")));
            this.btnAddOdbcSelect.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAddOdbcSelect.ImageTransparentColor = System.Drawing.Color.Lime;
            this.btnAddOdbcSelect.Name = "btnAddOdbcSelect";
            this.btnAddOdbcSelect.Size = new System.Drawing.Size(144, 30);
            this.btnAddOdbcSelect.Text = "Select";
            this.btnAddOdbcSelect.Click += new System.EventHandler(this.btnAddOdbcSelect_Click);
            // 
            // btnAddOdbcScript
            // 
            this.btnAddOdbcScript.Image = ((System.Drawing.Image)(resources.GetObject("btnAddOdbcScript.Image")));
            this.btnAddOdbcScript.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAddOdbcScript.ImageTransparentColor = System.Drawing.Color.Lime;
            this.btnAddOdbcScript.Name = "btnAddOdbcScript";
            this.btnAddOdbcScript.Size = new System.Drawing.Size(144, 30);
            this.btnAddOdbcScript.Text = "Custom ...";
            this.btnAddOdbcScript.Click += new System.EventHandler(this.btnAddOdbcScript_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Lime;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(28, 28);
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 31);
            // 
            // btnCopy
            // 
            this.btnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCopy.Image = ((System.Drawing.Image)(resources.GetObject("btnCopy.Image")));
            this.btnCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnCopy.ImageTransparentColor = System.Drawing.Color.Lime;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(28, 28);
            this.btnCopy.Text = "Copy";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 31);
            // 
            // btnModify
            // 
            this.btnModify.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnModify.Image = ((System.Drawing.Image)(resources.GetObject("btnModify.Image")));
            this.btnModify.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnModify.ImageTransparentColor = System.Drawing.Color.Lime;
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(28, 28);
            this.btnModify.Text = "Properties";
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 31);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveUp.Image")));
            this.btnMoveUp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnMoveUp.ImageTransparentColor = System.Drawing.Color.Lime;
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(28, 28);
            this.btnMoveUp.Text = "Move up";
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveDown.Image")));
            this.btnMoveDown.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnMoveDown.ImageTransparentColor = System.Drawing.Color.Lime;
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(28, 28);
            this.btnMoveDown.Text = "move down";
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // sepIndexing
            // 
            this.sepIndexing.Name = "sepIndexing";
            this.sepIndexing.Size = new System.Drawing.Size(6, 31);
            // 
            // btnIndexing
            // 
            this.btnIndexing.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnIndexing.Image = ((System.Drawing.Image)(resources.GetObject("btnIndexing.Image")));
            this.btnIndexing.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnIndexing.ImageTransparentColor = System.Drawing.Color.Lime;
            this.btnIndexing.Name = "btnIndexing";
            this.btnIndexing.Size = new System.Drawing.Size(28, 28);
            this.btnIndexing.Text = "Indexing";
            this.btnIndexing.Click += new System.EventHandler(this.btnIndexing_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(4, 35);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(4);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.ctlTree);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.ctlList);
            this.splitContainer1.Size = new System.Drawing.Size(781, 376);
            this.splitContainer1.SplitterDistance = 255;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 1;
            // 
            // ctlTree
            // 
            this.ctlTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlTree.HideSelection = false;
            this.ctlTree.ImageIndex = 0;
            this.ctlTree.ImageList = this.imageList1;
            this.ctlTree.ItemHeight = 18;
            this.ctlTree.Location = new System.Drawing.Point(0, 0);
            this.ctlTree.Margin = new System.Windows.Forms.Padding(4);
            this.ctlTree.Name = "ctlTree";
            this.ctlTree.SelectedImageIndex = 0;
            this.ctlTree.Size = new System.Drawing.Size(255, 376);
            this.ctlTree.TabIndex = 0;
            this.ctlTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.ctlTree_AfterSelect);
            this.ctlTree.Enter += new System.EventHandler(this.ctlTree_Enter);
            this.ctlTree.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ctlTree_MouseDoubleClick);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Lime;
            this.imageList1.Images.SetKeyName(0, "connection_16x16.bmp");
            this.imageList1.Images.SetKeyName(1, "ruleset_16x16.bmp");
            this.imageList1.Images.SetKeyName(2, "cabinet_16x16.bmp");
            this.imageList1.Images.SetKeyName(3, "folder_closed_16x16.bmp");
            this.imageList1.Images.SetKeyName(4, "folder_open_16x16.bmp");
            this.imageList1.Images.SetKeyName(5, "document_16x16.bmp");
            this.imageList1.Images.SetKeyName(6, "file_16x16.bmp");
            this.imageList1.Images.SetKeyName(7, "field_16x16.bmp");
            this.imageList1.Images.SetKeyName(8, "field_special_16x16.bmp");
            this.imageList1.Images.SetKeyName(9, "odbc_insert_16x16.bmp");
            this.imageList1.Images.SetKeyName(10, "odbc_delete_16x16.bmp");
            this.imageList1.Images.SetKeyName(11, "odbc_update_16x16.bmp");
            this.imageList1.Images.SetKeyName(12, "odbc_select_16x16.bmp");
            this.imageList1.Images.SetKeyName(13, "bob50_16x16.bmp");
            // 
            // ctlList
            // 
            this.ctlList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlList.FullRowSelect = true;
            this.ctlList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ctlList.HideSelection = false;
            this.ctlList.Location = new System.Drawing.Point(0, 0);
            this.ctlList.Margin = new System.Windows.Forms.Padding(4);
            this.ctlList.MultiSelect = false;
            this.ctlList.Name = "ctlList";
            this.ctlList.Size = new System.Drawing.Size(521, 376);
            this.ctlList.SmallImageList = this.imageList1;
            this.ctlList.TabIndex = 0;
            this.ctlList.UseCompatibleStateImageBehavior = false;
            this.ctlList.View = System.Windows.Forms.View.Details;
            this.ctlList.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.ctlList_ItemSelectionChanged);
            this.ctlList.SelectedIndexChanged += new System.EventHandler(this.ctlList_SelectedIndexChanged);
            this.ctlList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ctlList_MouseDoubleClick);
            this.ctlList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ctlList_MouseUp);
            // 
            // DlgSetup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(789, 452);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(131, 115);
            this.Name = "DlgSetup";
            this.Text = "DrareNo for ODBC";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
