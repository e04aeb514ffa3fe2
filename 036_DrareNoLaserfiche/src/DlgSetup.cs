/*
 * Edits a three-level configuration of connections, their rule sets and each rule set's rules,
 * shown as a tree on the left and a detail list on the right. FillTree builds the tree recursively
 * from Config, and each TreeNode's Tag holds the Config object it shows. Selecting a node sets the
 * shared _connection to its owning connection and refills the list with that node's children or,
 * for a rule, with its index fields and tags. The edit handlers change the Config collections and
 * then the tree nodes and list items at the same index, so all three must stay in the same order.
 * UpdateControls recomputes the button states after each change, and OK writes the configuration
 * while both OK and Cancel disconnect the current connection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DrareNo.Base;

namespace DrareNo.Laserfiche
{
    /// <summary>
    /// Modal form whose caller hands it a Config through Init before showing it; all edits act
    /// directly on the objects inside that Config.
    /// </summary>
    class DlgSetup : Form
    {
        /// <summary>
        /// Root configuration given to Init; every add, delete, copy and move changes it in place,
        /// and it is saved only by btnOK_Click.
        /// </summary>
        Config _config;
        /// <summary>
        /// While true, ctlTree_AfterSelect returns at once, so node removal, reinsertion and
        /// reselection during a move neither reload the list nor change _connection.
        /// </summary>
        bool _lockTree;
        /// <summary>
        /// Connection that owns the currently selected tree node, set in ctlTree_AfterSelect and
        /// null until the first selection; the Enum methods, GetName for rules and the
        /// add/delete/copy handlers for rule sets all read it.
        /// </summary>
        Config.Connection _connection;

        private TableLayoutPanel tableLayoutPanel1;
        private ToolStrip toolStrip1;
        private SplitContainer splitContainer1;
        private TreeView ctlTree;
        private ToolStripButton btnRefresh;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnAdd2;
        private ToolStripButton btnDelete;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton btnModify;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton btnMoveUp;
        private ToolStripButton btnMoveDown;
        private ImageList imageList1;
        private Panel pnlBottom;
        private Button btnOK;
        private Button btnCancel;
        private ContextMenu contextMenu;
        private ToolStripButton btnCopy;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSplitButton btnAdd;
        private ToolStripMenuItem btnAddConnection;
        private ToolStripMenuItem btnAddRuleSet;
        private ToolStripMenuItem btnAddRule;
        private ToolStripSeparator sepIndexing;
        private ToolStripButton btnIndexing;
        private SplitContainer splitContainer2;
        private ListView ctlList;
        /// <summary>
        /// Holds components created with it, such as imageList1, and is disposed in Dispose(bool).
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Tag list shown under ctlList; its panel is collapsed by UpdateControls unless a rule is
        /// selected and its connection is connected.
        /// </summary>
        private ListView ctlTags;

        public DlgSetup()
        {
            InitializeComponent();
            _lockTree = false;
        }

        /// <summary>
        /// Must run once before the form is shown: it builds one root node per connection and adds
        /// the two list columns that the Enum methods later only rename through Columns[0] and
        /// Columns[1]. Each root's rule sets appear only if that connection is already connected,
        /// as FillTree decides.
        /// </summary>
        public void Init( Config config )
        {
            _config = config;

            foreach (Config.Connection connection in config.Connections)
            {              
                TreeNode rootNode = new TreeNode(){ Tag = connection };
                FillTree(rootNode);
                ctlTree.Nodes.Add(rootNode);
            }
            
            // A width of -2 makes the ListView size the column to fill the remaining width, so the
            // second column takes whatever the 150-pixel first column leaves.
            ctlList.Columns.Add(GlobalResources.Name, 150, HorizontalAlignment.Center);
            ctlList.Columns.Add(GlobalResources.Filter, -2, HorizontalAlignment.Left);
            ctlTags.Columns.Add(GlobalResources.Name, -2, HorizontalAlignment.Left);

            UpdateControls();
        }

        /// <summary>
        /// Fills ctlList with the index fields of the rule's ObjectClass, read from _connection,
        /// which ctlTree_AfterSelect has already set to the rule's grandparent connection. Each
        /// item keeps the field id in Tag and the current value in both Name and the second column;
        /// the write-back loops in the menu handlers later read Name to rebuild rule.Fields.
        /// Example: a required field with id "12" and a rule field ("12", "abc") becomes an item
        /// with a star after its name, image 8, Tag "12", Name "abc" and second column "abc".
        /// </summary>
        private void EnumFields(Node node)
        {
            if (node.GetNodeType() != NodeType.RULE) return;

            ctlList.Columns[0].Text = GlobalResources.Label;
            ctlList.Columns[1].Text = GlobalResources.Value;
            ctlList.Items.Clear();

            Config.Rule rule = (Config.Rule)node; 
                
            List<IndexField> fields = _connection.GetIndexFields(rule.ObjectClass);                
            foreach (IndexField field in fields)
            {                                             
                string name = field.Name;
                // The trailing star marks required fields, which also get image 8 instead of 7.
                if (field.Required) name += "*";

                ListViewItem item = new ListViewItem(name){ ImageIndex = field.Required ? 8 : 7, Tag = field.Id };
                string value = "";
                foreach ( Field ruleField in rule.Fields )
                {
                    // Rule fields are matched to index fields by comparing the field Label with
                    // the index field id.
                    if (field.Id.Equals(ruleField.Label))
                    {
                        value = ruleField.Value;
                        // Item.Name carries the raw value; items with no matching rule field keep
                        // an empty Name and are skipped when rule.Fields is rebuilt.
                        item.Name = ruleField.Value;
                        break;
                    }
                }
                item.SubItems.Add(value);

                ctlList.Items.Add(item);
            }
        }

        /// <summary>
        /// Fills ctlTags from rule fields whose Label starts with "#", looking up the rest of the
        /// label among the connection's index fields requested with "#". A prefixed field whose id
        /// has no match is not listed, and because the write-back loops rebuild rule.Fields only
        /// from the two lists, such a field is dropped the next time a value of this rule is
        /// changed.
        /// </summary>
        private void EnumTags(Node node)
        {
            if (node.GetNodeType() != NodeType.RULE) return;

            Config.Rule rule = (Config.Rule)node;

            ctlTags.Items.Clear();

            List<IndexField> fields = _connection.GetIndexFields("#");

            foreach (Field ruleField in rule.Fields)
            {
                if (ruleField.Label.StartsWith("#"))
                {
                    // Substring(1) strips the prefix, so a label "#5" is looked up as id "5".
                    string label = ruleField.Label.Substring(1);
                    IndexField tag = fields.FirstOrDefault(t => t.Id == label);

                    if (tag == null)
                    {
                        continue;
                    }

                    // Name is the tag name, and the write-back loops store Name as the field
                    // value, so every tag is saved as the pair ("#" + id, tag name).
                    ListViewItem item = new ListViewItem(tag.Name){ Tag = tag.Id, ImageIndex = 9, Name = tag.Name};

                    ctlTags.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Overwrites the second column of every list row with its rule's Name, or with "name" when
        /// the Name is empty. It casts each item's Tag to a rule, so it belongs only after the list
        /// has been filled with rules; any exception, such as a failed cast, is logged and the rest
        /// of the rows stay as they were.
        /// </summary>
        private void CheckRules()
        {
            try
            {
                int index = 0;
                foreach (ListViewItem vi in ctlList.Items)
                {
                    Config.Rule rule = (Config.Rule)vi.Tag;
                    // Example: a rule with Name "" shows "name"; a rule with Name "X" shows "X".
                    string name = (rule.Name.Length > 0) ? rule.Name : "name";
                    if (index < ctlList.Items.Count)
                        ctlList.Items[index++].SubItems[1].Text = name;
                }
            } catch ( Exception e )
            {
                Logger.TraceException(e);
            }
        }

        /// <summary>
        /// Lists the rules of the selected rule set under Type and Path headers: first column is
        /// the rule's object type name, second its Name. Nothing is listed while the connection is
        /// offline, because GetName for a rule asks _connection for its object types.
        /// </summary>
        private void EnumRules(Node node)
        {
            if (node.GetNodeType() != NodeType.RULE_SET) return;

            Config.RuleSet ruleSet = (Config.RuleSet)node;

            ctlList.Columns[0].Text = GlobalResources.Type;
            ctlList.Columns[1].Text = GlobalResources.Path;
            ctlList.Items.Clear();
                       
            if (_connection.IsConnected())
            {                           
                foreach (Config.Rule rule in ruleSet.Rules)
                {
                    ListViewItem item = new ListViewItem(GetName(rule)){
                        Tag = rule, ImageIndex = GetIcon(rule)
                    };
                    item.SubItems.Add(rule.Name);
                    ctlList.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Lists the rule sets of the current connection under Name and Filter headers, with the
        /// rule set's Type in the second column; the list stays empty while the connection is
        /// offline.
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
                    ListViewItem item = new ListViewItem(GetName(ruleSet)){ 
                        Tag = ruleSet, ImageIndex = GetIcon(ruleSet) 
                    };
                    item.SubItems.Add(ruleSet.Type);
                    ctlList.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Works out the node the toolbar acts on and its position among its siblings. With the
        /// tree focused this is the tree's node, its index and its parent's child count; otherwise,
        /// if a list row is selected and the tree's node is not a rule, it is that row's node with
        /// the list index and list count. Example: with the tree focused on the third of three
        /// rules, index is 2 and count is 3, so Move Up is enabled and Move Down is not, since 2
        /// &lt; 2 fails.
        /// </summary>
        public void UpdateControls()
        {
            Node selected = (Node)ctlTree.SelectedNode?.Tag;
            int index = -1;
            int count = 0;
            if (ctlTree.ContainsFocus)
            {
                if (ctlTree.SelectedNode != null)
                {
                    index = ctlTree.SelectedNode.Index;
                    // Root connection nodes have no parent, so count stays 0 for them.
                    if (ctlTree.SelectedNode.Parent != null) count = ctlTree.SelectedNode.Parent.Nodes.Count;
                }
            }
            else
            {    
                if (ctlList.SelectedItems.Count > 0)
                {
                    // When a rule is selected in the tree the list shows index fields rather than
                    // nodes, so a selected row there does not change which node the buttons act
                    // on.
                    if (selected != null && selected.GetNodeType() != NodeType.RULE)
                    {
                        selected = (Node)ctlList.SelectedItems[0].Tag;
                        index = ctlList.SelectedItems[0].Index;
                        count = ctlList.Items.Count;
                    }
                }                        
            }

            btnRefresh.Enabled = (selected != null);

            bool connected = (_connection != null && _connection.IsConnected());

            // The tag panel shows only for a selected rule on a connected connection.
            splitContainer2.Panel2Collapsed = selected == null || !connected || selected.GetNodeType() != NodeType.RULE;
            
            btnAddRule.Enabled = selected != null && connected && (selected.GetNodeType() == NodeType.RULE_SET || selected.GetNodeType() == NodeType.RULE);
            // Rule sets can be added from a connection, rule set or rule, because AddRuleSet walks
            // up to the connection first.
            btnAddRuleSet.Enabled = selected != null && connected && (selected.GetNodeType() == NodeType.CONNECTION || selected.GetNodeType() == NodeType.RULE_SET || selected.GetNodeType() == NodeType.RULE);
            btnCopy.Enabled = (selected != null);            
            btnDelete.Enabled = (selected != null);            
            btnModify.Enabled = (selected != null);
            // Moving applies only to rules, and a rule at index 0 cannot move up.
            btnMoveUp.Enabled = selected != null && selected.GetNodeType() == NodeType.RULE && index > 0;
            // The index > -1 test keeps Move Down off when nothing was resolved, where index stays
            // -1 and count 0.
            btnMoveDown.Enabled = selected != null && selected.GetNodeType() == NodeType.RULE && index > -1 && index < (count - 1);
        }

        /// <summary>
        /// Returns an index into imageList1, whose key names in InitializeComponent pair 0 with
        /// connection, 1 with rule set, 3 and 4 with closed and open folders and 5 with document.
        /// Rules whose ObjectType is "Folder" get 3, or 4 when selected is true; other rules get 5;
        /// connections fall through to 0.
        /// </summary>
        private int GetIcon( Node node, bool selected = false )
        {
            if (node.GetNodeType() == NodeType.RULE_SET)
            {
                return 1;
            } else if (node.GetNodeType() == NodeType.RULE)
            {
                Config.Rule rule = (Config.Rule)node;
                if (rule.ObjectType.Equals("Folder"))
                    return selected ? 4 : 3; 
                else
                    return 5;                
            }
            return 0;
        }

        /// <summary>
        /// Returns the display text for a node; for a rule it looks up the ObjectType id in
        /// _connection.GetObjectTypes() and returns that type's name, falling back to the raw id
        /// when none matches. Rules therefore need _connection to be set. Any other node type
        /// yields an empty string.
        /// </summary>
        private string GetName(Node node)
        {            
            if ( node.GetNodeType() == NodeType.CONNECTION )
            {
                return ((Config.Connection)node).GetDisplayName();
            } else if ( node.GetNodeType() == NodeType.RULE_SET )
            {
                return ((Config.RuleSet)node).GetDisplayName();
            } else if ( node.GetNodeType() == NodeType.RULE )
            {
                Config.Rule rule = (Config.Rule)node;
                foreach (ObjectType type in _connection.GetObjectTypes())
                {
                    if (type.Id == rule.ObjectType) return type.Name;
                }
                return rule.ObjectType;
            }
            return "";
        }

        /// <summary>
        /// Sets the text and both icons of the given tree node from the Config object in its Tag,
        /// then discards its children and recreates them recursively: a connection gets its rule
        /// sets, a rule set gets its rules. Calling it on an existing node therefore rebuilds that
        /// whole subtree.
        /// </summary>
        private void FillTree( TreeNode treeRoot )
        {
            Node node = (Node)treeRoot.Tag;           
            treeRoot.Tag = node;
            treeRoot.Text = GetName(node);
            treeRoot.ImageIndex = GetIcon(node);
            // Passing true gives folder rules the open-folder icon when selected.
            treeRoot.SelectedImageIndex = GetIcon(node, true);
            treeRoot.Nodes.Clear();

            if (node.GetNodeType() == NodeType.CONNECTION)
            {
                Config.Connection connection = (Config.Connection)node;
                // A connection's rule sets are built only while it is connected; btnRefresh_Click
                // connects and calls this again to show them.
                if (connection.IsConnected())
                {                    
                    foreach (Config.RuleSet rules in connection.RuleSets)
                    {
                        TreeNode childNode = new TreeNode() { Tag = rules };
                        FillTree(childNode);
                        treeRoot.Nodes.Add(childNode);
                    }
                }
            }
            if (node.GetNodeType() == NodeType.RULE_SET)
            {
                Config.RuleSet ruleSet = (Config.RuleSet)node;
                // Rule sets list their rules whatever the connection state, and each rule's text
                // comes from GetName, which reads _connection.
                foreach (Config.Rule rule in ruleSet.Rules)
                {
                    TreeNode childNode = new TreeNode() { Tag = rule };
                    FillTree(childNode);
                    treeRoot.Nodes.Add(childNode);
                }
            }
        }

        /// <summary>
        /// Swaps the child at index with the one after it by removing it and reinserting it one
        /// place later. Example: children [A, B, C] with index 0 become [B, C] and then [B, A, C].
        /// _lockTree is set because removing the selected node can raise AfterSelect, which would
        /// otherwise reload the list.
        /// </summary>
        private void SwapTreeNode(TreeNode root, int index)
        {
            _lockTree = true;
            
            TreeNode node = root.Nodes[index];            
            // The post-increment removes at index and then inserts at index + 1, which after the
            // removal is just past the former neighbour.
            root.Nodes.RemoveAt(index++);
            root.Nodes.Insert(index, node);
            
            _lockTree = false;
        }

        /// <summary>
        /// Same swap as SwapTreeNode for list rows, moving the row at index after the row at index
        /// + 1.
        /// </summary>
        private void SwapListItem(int index)
        {
            ListViewItem item = ctlList.Items[index];            
            ctlList.Items.RemoveAt(index++);
            ctlList.Items.Insert(index, item);
        }

        /// <summary>
        /// Opens the property dialog for the element being edited and refreshes its display after
        /// OK; Cancel returns before UpdateControls. With the tree focused it edits the tree's
        /// node; otherwise, when the tree's node is not a rule, it edits the selected list row and
        /// updates the tree child at the same index, which relies on list rows and tree children
        /// having the same order.
        /// </summary>
        private void Modify()
        {
            if (ctlTree.SelectedNode == null) return;
            Node node = (Node)ctlTree.SelectedNode.Tag;

            if (ctlTree.ContainsFocus)
            {
                TreeNode parent = ctlTree.SelectedNode;

                if ( node.GetNodeType() == NodeType.CONNECTION )
                {
                    DlgConnection dlgConnection = new DlgConnection();
                    dlgConnection.Init(_config, (Config.Connection)node);
                    if (dlgConnection.ShowDialog() != DialogResult.OK) return;

                    // Editing a connection can change whether it is connected, so its whole
                    // subtree is rebuilt.
                    FillTree(parent);
                    EnumRules(node);              
                } 
                if ( node.GetNodeType() == NodeType.RULE_SET )
                {
                    DlgRuleSet dlgRuleSet = new DlgRuleSet();
                    dlgRuleSet.Init(_config, (Config.RuleSet)node);
                    if (dlgRuleSet.ShowDialog() != DialogResult.OK) return;

                    parent.Text = GetName(node);
                    parent.ImageIndex = GetIcon(node);
                    parent.SelectedImageIndex = GetIcon(node, true);
                    EnumRules(node);
                    // EnumRules fills the second column with rule names, and CheckRules then shows
                    // "name" for any rule whose Name is empty.
                    CheckRules();
                }
                if ( node.GetNodeType() == NodeType.RULE )                
                {
                    DlgRule dlgRule = new DlgRule();                                        
                    dlgRule.Init(_config, _connection, (Config.Rule)node);
                    if (dlgRule.ShowDialog() != DialogResult.OK) return;

                    parent.Text = GetName(node);
                    parent.ImageIndex = GetIcon(node);
                    parent.SelectedImageIndex = GetIcon(node, true);
                    // Both lists are reloaded from the edited rule, since its object class decides
                    // which index fields EnumFields shows.
                    EnumFields(node);
                    EnumTags(node);
                }
            } else
            {
                if (node.GetNodeType() != NodeType.RULE)
                {
                    if (ctlList.SelectedItems.Count > 0)
                    {
                        node = (Node)ctlList.SelectedItems[0].Tag;
                        int index = ctlList.SelectedItems[0].Index;
                        // The tree child at the same index as the list row is the node for the
                        // same Config object.
                        TreeNode parent = ctlTree.SelectedNode.Nodes[index];

                        if (node.GetNodeType() == NodeType.RULE_SET)
                        {
                            Config.RuleSet ruleSet = (Config.RuleSet)node;

                            DlgRuleSet dlgRuleSet = new DlgRuleSet();
                            dlgRuleSet.Init(_config, ruleSet);
                            if (dlgRuleSet.ShowDialog() != DialogResult.OK) return;

                            ListViewItem li = ctlList.Items[index];                            
                            li.Tag = node;
                            li.Text = GetName(node);
                            li.ImageIndex = GetIcon(node);
                            // The second column again shows the rule set's Type, as EnumRuleSets
                            // does.
                            li.SubItems[1].Text = ruleSet.Type;
                            
                            parent.Text = GetName(node);                            
                            parent.ImageIndex = GetIcon(node);
                            parent.SelectedImageIndex = GetIcon(node, true);
                        }
                        if (node.GetNodeType() == NodeType.RULE)                    
                        {
                            Config.Rule rule = (Config.Rule)node;

                            DlgRule dlgRule = new DlgRule();
                            dlgRule.Init(_config, _connection, rule);
                            if (dlgRule.ShowDialog() != DialogResult.OK) return;

                            ListViewItem li = ctlList.Items[index];
                            li.Tag = node;
                            li.Text = GetName(node);
                            li.ImageIndex = GetIcon(node);

                            parent.Text = GetName(node);
                            parent.ImageIndex = GetIcon(node);
                            parent.SelectedImageIndex = GetIcon(node, true);
                            // Refreshes the names column of every listed rule after the edited
                            // rule's Name may have changed.
                            CheckRules();
                        }
                    }
                }
            }
            UpdateControls();
        }

        /// <summary>
        /// Focus moving into the tree changes whether UpdateControls reads the tree or the list, so
        /// the buttons are recomputed.
        /// </summary>
        private void ctlTree_Enter(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Resolves the owning connection by climbing from the selected node: the node itself for a
        /// connection, its parent for a rule set and its grandparent for a rule. It then fills the
        /// list for that node type before refreshing the buttons.
        /// </summary>
        private void ctlTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (_lockTree) return;

            Node node = (Node)e.Node.Tag;            
                        
            if ( node.GetNodeType() == NodeType.CONNECTION )
            {
                _connection = (Config.Connection)node;
                EnumRuleSets();
            } else if (node.GetNodeType() == NodeType.RULE_SET)
            {
                // Guards the cast of the parent's Tag for a rule-set node that has no parent.
                if (e.Node.Parent == null) return;
                _connection = (Config.Connection)e.Node.Parent.Tag;
                EnumRules(node);
                CheckRules();
            } else
            {
                if (e.Node.Parent.Parent == null) return;
                _connection = (Config.Connection)e.Node.Parent.Parent.Tag;
                EnumFields(node);
                EnumTags(node);
            }
            UpdateControls();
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
        /// Both list selection events recompute the buttons, since the list selection can decide
        /// which node they act on.
        /// </summary>
        private void ctlList_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void ctlList_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// For a selected index field whose Type is "list" in any letter case, loads that field's
        /// allowed values from the connection and shows them in DlgList, allowing several choices
        /// when the field's Multiple flag is set. On OK the chosen value goes into the row's Name
        /// and second column. rule.Fields is then rebuilt from both lists whether or not OK was
        /// pressed.
        /// </summary>
        private void menuItem_List(object sender, EventArgs e)
        {
            try
            {
                Node node = (Node)ctlTree.SelectedNode?.Tag;
                if (node == null || node.GetNodeType() != NodeType.RULE) return;
                if (ctlList.SelectedItems.Count < 1) return;
                Config.Rule rule = (Config.Rule)node;
                int index = ctlList.SelectedItems[0].Index;
                // Tag holds the index field id that EnumFields stored.
                object id = ctlList.SelectedItems[0].Tag;
                List<IndexField> fields = _connection.GetIndexFields(rule.ObjectClass);
                IndexField indexField = fields.Find(f => f.Id == id.ToString());
                if (indexField == null || !indexField.Type.Equals("list", StringComparison.InvariantCultureIgnoreCase)) return;

                // load index field list
                List<String> listValues = _connection.GetList(id.ToString());
                DlgList dlgList = new DlgList();
                dlgList.Init(listValues, indexField.Multiple);
                if (dlgList.ShowDialog() == DialogResult.OK)
                {
                    ctlList.Items[index].Name = dlgList.Value;                              
                    ctlList.Items[index].SubItems[1].Text = dlgList.Value;                    
                }

                // write list items back to rule
                rule.Fields.Clear();
                foreach (ListViewItem item in ctlList.Items)
                {
                    string label = (string)item.Tag;
                    string value = item.Name;
                    if (value.Length > 0) rule.Fields.Add(new Field(label, value));
                }

                foreach (ListViewItem item in ctlTags.Items)
                {
                    string label = "#" + item.Tag;
                    string value = item.Name;

                    if (value.Length > 0)
                    {
                        rule.Fields.Add(new Field(label, value));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        /// <summary>
        /// On a right click in the field list of a rule, builds the context menu afresh: Open...,
        /// "Choose from list" only for list-type fields, the "name" entry, one "Type.Field" entry
        /// per field of each configured type, and Clear.... With no row selected, SelectedItems[0]
        /// throws, the exception is logged and no menu is shown.
        /// </summary>
        private void ctlList_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;

            Node node = (Node)ctlTree.SelectedNode?.Tag;
            if (node == null || node.GetNodeType() != NodeType.RULE) return;

            try
            {
                object id = ctlList.SelectedItems[0].Tag; 
                // The copy is used only to read ObjectClass for the index field lookup.
                Config.Rule rule = new Config.Rule((Config.Rule)node);
                List<IndexField> fields = _connection.GetIndexFields(rule.ObjectClass);
                IndexField indexField = fields.Find(f => f.Id == id.ToString());

                Point point = new Point(e.X, e.Y);            
                contextMenu.MenuItems.Clear();                
                MenuItem mi = new MenuItem(GlobalResources.OpenEllipsis, menuItem_Open);            
                contextMenu.MenuItems.Add(mi);
                mi = new MenuItem("-");
                contextMenu.MenuItems.Add(mi);
                if (indexField != null && indexField.Type.Equals("List", StringComparison.InvariantCultureIgnoreCase))
                {
                    mi = new MenuItem("Choose from list", menuItem_List);
                    contextMenu.MenuItems.Add(mi);
                    mi = new MenuItem("-");
                    contextMenu.MenuItems.Add(mi);
                }
                // Tag 0 marks the plain "name" entry; menuItem_Click treats Tag values above 0 as
                // type fields.
                mi = new MenuItem("name"){ Tag = 0, Enabled = true };
                contextMenu.MenuItems.Add(mi);
                mi.Click += menuItem_Click;
                foreach (DrareNo.Base.Type type in _config.Types)            
                {                
                    foreach (Field field in type.Fields)
                    {
                        // Each type field appears as its type name and field label joined by a
                        // dot, for example "Invoice.Number".
                        mi = new MenuItem(type.Name + "." + field.Label) { Tag = 1, Enabled = true };
                        contextMenu.MenuItems.Add(mi);
                        mi.Click += menuItem_Click;
                    }
                }
                mi = new MenuItem("-");
                contextMenu.MenuItems.Add(mi);
                mi = new MenuItem(GlobalResources.ClearEllipsis, menuItem_Clear);
                contextMenu.MenuItems.Add(mi);
                contextMenu.Show(ctlList, point);
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }        

        /// <summary>
        /// Opens DlgScripting with the selected row's current value; on OK stores the result in the
        /// row and rebuilds rule.Fields from both lists. On Cancel the rule is left untouched.
        /// </summary>
        private void menuItem_Open(object sender, EventArgs e)
        {
            Node node = (Node)ctlTree.SelectedNode.Tag;
            if (node.GetNodeType() != NodeType.RULE) return;
            try
            {
                if (ctlList.SelectedItems.Count < 1) return;
                int index = ctlList.SelectedItems[0].Index;
                string value = ctlList.SelectedItems[0].Name;
                
                DlgScripting dlgScripting = new DlgScripting();
                dlgScripting.Init(_config, value);

                if (dlgScripting.ShowDialog() == DialogResult.OK)
                {                    
                    ctlList.Items[index].Name = dlgScripting.Value;                              
                    ctlList.Items[index].SubItems[1].Text = dlgScripting.Value;                    
                    Config.Rule rule = (Config.Rule)node;
                    rule.Fields.Clear();
                    foreach (ListViewItem item in ctlList.Items)
                    {
                        string label = (string)item.Tag;
                        value = item.Name;
                        if (value.Length > 0) rule.Fields.Add(new Field(label, value));
                    }
                    foreach (ListViewItem item in ctlTags.Items)
                    {
                        string label = (string)item.Tag;
                        string name = item.Name;

                        if (name.Length > 0) rule.Fields.Add(new Field("#" + label, name));
                    }
                }
            } catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        /// <summary>
        /// Empties the selected row's value; the rebuild then leaves that field out of rule.Fields
        /// because empty Names are skipped.
        /// </summary>
        private void menuItem_Clear(object sender, EventArgs e)
        {
            Node node = (Node)ctlTree.SelectedNode.Tag;
            if (node.GetNodeType() != NodeType.RULE) return;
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
                    string label = (string)item.Tag;
                    string value = item.Name;
                    if (value.Length > 0) rule.Fields.Add(new Field(label, value));
                }
                foreach (ListViewItem item in ctlTags.Items)
                {
                    string label = (string)item.Tag;
                    string name = item.Name;

                    if (name.Length > 0) rule.Fields.Add(new Field("#" + label, name));
                }
            } catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }
        
        /// <summary>
        /// Writes the clicked menu entry into the selected row and rebuilds rule.Fields. The "name"
        /// entry (Tag 0) is stored as its text; a type field entry is wrapped, so "Invoice.Number"
        /// becomes fields["Invoice.Number"]. The context menu is disposed afterwards.
        /// </summary>
        private void menuItem_Click(object sender, EventArgs e)
        {
            Node node = (Node)ctlTree.SelectedNode.Tag;
            if (node.GetNodeType() != NodeType.RULE) return;
            try
            {
                if (ctlList.SelectedItems.Count < 1) return;
                int index = ctlList.SelectedItems[0].Index;
                MenuItem mi = (MenuItem)sender;
                string value = mi.Text;
                // Tag was set to a boxed int in ctlList_MouseUp, so it unboxes directly.
                if ((int)mi.Tag > 0)
                {
                    value = "fields[\"" + mi.Text + "\"]";
                }
                ctlList.Items[index].Name = value;                              
                ctlList.Items[index].SubItems[1].Text = value;                    
                Config.Rule rule = (Config.Rule)node;
                rule.Fields.Clear();
                foreach (ListViewItem item in ctlList.Items)
                {
                    string label = (string)item.Tag;
                    value = item.Name;
                    if (value.Length > 0) rule.Fields.Add(new Field(label, value));
                }
                foreach (ListViewItem item in ctlTags.Items)
                {
                    string label = (string)item.Tag;
                    string name = item.Name;

                    if (name.Length > 0) rule.Fields.Add(new Field("#" + label, name));
                }
                contextMenu.Dispose();
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        /// <summary>
        /// Reconnects the current connection: disconnects it if connected, sets the username and
        /// password parameters from its stored values, connects, rebuilds the selected node's
        /// subtree and replays AfterSelect to refill the list. A failure to connect is logged and
        /// leaves the tree as it was.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            if(_connection.IsConnected()) _connection.Disconnect();
            try
            {
                _connection.SetParameter("username", _connection.Username);
                _connection.SetParameter("password", _connection.Password);
                _connection.Connect();
                FillTree(ctlTree.SelectedNode);
                // Calling the handler directly runs the same connection lookup and list refill as
                // a user selection.
                ctlTree_AfterSelect(ctlTree, new TreeViewEventArgs(ctlTree.SelectedNode));
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        /// <summary>
        /// Main part of the Add split button: a connection gets a new rule set and a rule set gets
        /// a new rule, each added to Config only after its dialog returns OK. A selected rule gets
        /// nothing, and with no node selected the exception is logged.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                Node node = (Node)ctlTree.SelectedNode.Tag;

                if ( node.GetNodeType() == NodeType.CONNECTION )
                {
                    Config.RuleSet rules= new Config.RuleSet(_config);
                    
                    DlgRuleSet dlgRules = new DlgRuleSet();
                    dlgRules.Init(_config, rules);
                    if (dlgRules.ShowDialog() != DialogResult.OK) return;
                    
                    // _connection is the selected connection, set by ctlTree_AfterSelect.
                    _connection.RuleSets.Add(rules);
                    TreeNode childNode = new TreeNode(){ Tag = rules };
                    FillTree(childNode);
                    ctlTree.SelectedNode.Nodes.Add(childNode);
                    EnumRuleSets();
                } else if ( node.GetNodeType() == NodeType.RULE_SET )
                {
                    Config.RuleSet ruleSet = (Config.RuleSet)node;
                    Config.Rule rule = new Config.Rule(_config);

                    DlgRule dlgRule = new DlgRule();
                    dlgRule.Init(_config, _connection, rule);
                    if (dlgRule.ShowDialog() != DialogResult.OK) return;
                    
                    ruleSet.Rules.Add(rule);                
                    TreeNode childNode = new TreeNode(){ Tag = rule };
                    FillTree(childNode);
                    ctlTree.SelectedNode.Nodes.Add(childNode);                    
                    EnumRules(node);
                    CheckRules();
                }
            } catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        /// <summary>
        /// Creates a connection tied to _config and, on OK, appends it to Connections and as a new
        /// tree root. Selecting the new node raises AfterSelect, which makes it the current
        /// connection and lists its rule sets.
        /// </summary>
        private void AddConnection()
        {
            try
            {
                Config.Connection config = new Config.Connection(_config);
                DlgConnection dlgConnection = new DlgConnection();
                dlgConnection.Init(_config, config);
                if (dlgConnection.ShowDialog() != DialogResult.OK) return;
                
                _config.Connections.Add(config);
                TreeNode node = new TreeNode(){ Tag = config };
                FillTree(node);
                ctlTree.Nodes.Add(node);
                ctlTree.SelectedNode = node;
            } catch ( Exception ex ) 
            { 
                Logger.TraceException(ex);
            }
        }
        
        private void btnAddConnection_Click(object sender, EventArgs e)
        {
            AddConnection();
        }

        /// <summary>
        /// Climbs from the selected node to its connection (a rule to its rule set, a rule set to
        /// its connection), so it works from any level. On OK the new rule set is appended to the
        /// current connection and the tree, then selected.
        /// </summary>
        private void AddRuleSet()
        {
            try
            {
                TreeNode node = ctlTree.SelectedNode;
                Node selected = (Node)node.Tag;

                if (selected.GetNodeType() == NodeType.RULE)
                {
                    node = node.Parent;
                    selected = (Node)node.Tag;
                }

                if (selected.GetNodeType() == NodeType.RULE_SET)
                {
                    node = node.Parent;
                    selected = (Node)node.Tag;
                }

                if (selected.GetNodeType() == NodeType.CONNECTION)
                {
                    Config.RuleSet ruleSet = new Config.RuleSet(_config);

                    DlgRuleSet dlgRuleSet = new DlgRuleSet();
                    dlgRuleSet.Init(_config, ruleSet);
                    if (dlgRuleSet.ShowDialog() != DialogResult.OK) return;

                    // _connection is the same connection reached by the climb, since AfterSelect
                    // derived it from the same node path.
                    _connection.RuleSets.Add(ruleSet);
                    TreeNode childNode = new TreeNode() { Tag = ruleSet };
                    FillTree(childNode);
                    node.Nodes.Add(childNode);
                    ctlTree.SelectedNode = childNode;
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
        /// Climbs while the node's NodeType compares greater than RULE_SET, which takes a selected
        /// rule to its parent rule set, then casts the result to a rule set. UpdateControls enables
        /// this only for a rule set or rule; any other selection throws at the cast and is logged.
        /// On OK the rule is appended and selected.
        /// </summary>
        private void AddRule()
        {
            try
            {
                TreeNode node = ctlTree.SelectedNode;
                Node selected = (Node)node.Tag;

                while (selected.GetNodeType() > NodeType.RULE_SET)
                {
                    node = node.Parent;
                    selected = (Node)node.Tag;
                }

                Config.RuleSet ruleSet = (Config.RuleSet)selected;
                Config.Rule rule = new Config.Rule(_config);

                DlgRule dlgRule = new DlgRule();
                dlgRule.Init(_config, _connection, rule);
                if (dlgRule.ShowDialog() != DialogResult.OK) return;

                ruleSet.Rules.Add(rule);
                TreeNode childNode = new TreeNode(){ Tag = rule };
                FillTree(childNode);
                node.Nodes.Add(childNode);
                ctlTree.SelectedNode = childNode;
            } catch ( Exception ex ) 
            {
                Logger.TraceException(ex);
            }
        }

        private void btnAddRule_Click(object sender, EventArgs e)
        {
            AddRule();
        }

        /// <summary>
        /// Deletes without confirmation. With the tree focused it removes the selected node from
        /// its Config collection and from its parent's tree nodes at the same index. Otherwise it
        /// removes the child at the selected list row's index from Config, the tree and the list,
        /// which only works while all three share one order.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {                
                Node selected = (Node)ctlTree.SelectedNode.Tag;
                if (ctlTree.ContainsFocus)
                {
                    int index = ctlTree.SelectedNode.Index;
                    if (selected.GetNodeType() == NodeType.CONNECTION)
                    {
                        _config.Connections.RemoveAt(index);
                        ctlTree.Nodes.RemoveAt(index);
                    }
                    else if (selected.GetNodeType() == NodeType.RULE_SET)
                    {
                        // _connection is the rule set's parent connection, set when the rule set
                        // was selected.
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
                    if (selected.GetNodeType() == NodeType.CONNECTION)
                    {
                        _connection.RuleSets.RemoveAt(index);
                        ctlTree.SelectedNode.Nodes.RemoveAt(index);
                        ctlList.Items.RemoveAt(index);
                    }
                    else if (selected.GetNodeType() == NodeType.RULE_SET)
                    {
                        Config.RuleSet ruleSet = (Config.RuleSet)selected;
                        ruleSet.Rules.RemoveAt(index);
                        ctlTree.SelectedNode.Nodes.RemoveAt(index);
                        ctlList.Items.RemoveAt(index);
                    }
                }
                // After the last connection is gone, the list is cleared and the buttons are
                // recomputed with nothing selected.
                if (ctlTree.Nodes.Count < 1)
                {
                    ctlList.Items.Clear();
                    UpdateControls();
                }
            } catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        private void btnModify_Click(object sender, EventArgs e)
        {
            Modify();
        }

        /// <summary>
        /// Duplicates the selected element through its copy constructor and appends the copy at the
        /// end of the same parent in Config and the tree. A copied connection gets a tree node with
        /// its name and icon but no child nodes are built for it here. With the list focused, the
        /// selected row's rule set or rule is copied and also appended to the list.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            try
            {
                Node node = (Node)ctlTree.SelectedNode.Tag;
                if (ctlTree.ContainsFocus)
                {
                    if (node.GetNodeType() == NodeType.CONNECTION)
                    {
                        Config.Connection connection = new Config.Connection(_config, (Config.Connection)node);
                        _config.Connections.Add(connection);
                        TreeNode childNode = new TreeNode(GetName(connection)) { ImageIndex = GetIcon(connection), Tag = connection };
                        ctlTree.Nodes.Add(childNode);
                    }
                    else if (node.GetNodeType() == NodeType.RULE_SET)
                    {
                        Config.RuleSet ruleSet = new Config.RuleSet((Config.RuleSet)node);
                        _connection.RuleSets.Add(ruleSet);
                        TreeNode childNode = new TreeNode(){ Tag = ruleSet };
                        FillTree(childNode);
                        ctlTree.SelectedNode.Parent.Nodes.Add(childNode);
                    }
                    else if (node.GetNodeType() == NodeType.RULE)
                    {
                        Config.RuleSet ruleSet = (Config.RuleSet)ctlTree.SelectedNode.Parent.Tag;
                        Config.Rule rule = new Config.Rule((Config.Rule)node);
                        ruleSet.Rules.Add(rule);
                        TreeNode childNode = new TreeNode(){ Tag = rule };
                        FillTree(childNode);
                        ctlTree.SelectedNode.Parent.Nodes.Add(childNode);
                    }
                }
                else
                {
                    if (ctlList.SelectedItems.Count < 1) return;
                    int index = ctlList.SelectedItems[0].Index;
                    if (node.GetNodeType() == NodeType.CONNECTION)
                    {
                        node = (Node)ctlList.Items[index].Tag;
                        Config.RuleSet ruleSet = new Config.RuleSet((Config.RuleSet)node);
                        _connection.RuleSets.Add(ruleSet);
                        TreeNode childNode = new TreeNode(){ Tag = ruleSet };
                        FillTree(childNode);                        
                        ctlTree.SelectedNode.Nodes.Add(childNode);
                        ListViewItem item = new ListViewItem(GetName(ruleSet)) {
                            Tag = ruleSet,
                            ImageIndex = GetIcon(ruleSet)
                        };
                        item.SubItems.Add(ruleSet.Type);
                        ctlList.Items.Add(item);
                    }
                    else if (node.GetNodeType() == NodeType.RULE_SET)
                    {
                        Config.RuleSet ruleSet = (Config.RuleSet)node;
                        node = (Node)ctlList.Items[index].Tag;                        
                        Config.Rule rule = new Config.Rule((Config.Rule)node);
                        ruleSet.Rules.Add(rule);
                        TreeNode childNode = new TreeNode() { Tag = rule };
                        FillTree(childNode);
                        ctlTree.SelectedNode.Nodes.Add(childNode);
                        ListViewItem item = new ListViewItem(GetName(rule)){
                            Tag = rule, ImageIndex = GetIcon(rule)
                        };
                        item.SubItems.Add(rule.Name);
                        ctlList.Items.Add(item);
                        // Refreshes the names column so the appended rule row shows its Name or
                        // "name".
                        CheckRules();
                    }
                }
            } catch ( Exception ex )
            {
                Logger.TraceException(ex);
            }
        }

        /// <summary>
        /// Moves a rule one place earlier in its rule set: with the tree focused the selected rule
        /// node is used, otherwise the selected list row under a selected rule set. Config, tree
        /// and list are swapped the same way. Example: rules [A, B, C] with B at index 1:
        /// Reverse(0, 2) gives [B, A, C], SwapTreeNode(parent, 0) moves node A after B, and
        /// parent.Nodes[0], now B, is reselected.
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
                    if (node.GetNodeType() == NodeType.RULE)
                    {
                        index = ctlTree.SelectedNode.Index;
                        parent = ctlTree.SelectedNode.Parent;
                    }  
                } else
                {
                    if (node.GetNodeType() == NodeType.RULE_SET)
                    {
                        // With the list focused but no row selected, this throws and the exception
                        // is logged.
                        index = ctlList.SelectedItems[0].Index;
                        parent = ctlTree.SelectedNode;
                    }
                }
                if (parent != null)
                {
                    Config.RuleSet ruleSet = (Config.RuleSet)parent.Tag;                    
                    // Reversing a range of two elements swaps them, here the items at index - 1
                    // and index.
                    ruleSet.Rules.Reverse(index - 1, 2);
                    SwapTreeNode(parent, index - 1);
                    if (node.GetNodeType() == NodeType.RULE_SET)
                    {
                        SwapListItem(index - 1);
                    }
                    if (ctlTree.ContainsFocus)
                    {
                        // The reselection must not rerun AfterSelect, which would replace the list
                        // and reset the buttons.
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
        /// Mirror of btnMoveUp_Click. Example: rules [A, B, C] with A at index 0: Reverse(0, 2)
        /// gives [B, A, C], SwapTreeNode(parent, 0) does the same in the tree, and parent.Nodes[1],
        /// now A, is reselected.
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
                    if (node.GetNodeType() == NodeType.RULE)
                    {
                        index = ctlTree.SelectedNode.Index;
                        parent = ctlTree.SelectedNode.Parent;
                    }
                } else
                {
                    if (node.GetNodeType() == NodeType.RULE_SET)
                    {
                        index = ctlList.SelectedItems[0].Index;
                        parent = ctlTree.SelectedNode;
                    }
                }
                if (parent != null)
                {
                    Config.RuleSet ruleSet = (Config.RuleSet)parent.Tag;
                    ruleSet.Rules.Reverse(index, 2);
                    SwapTreeNode(parent, index);
                    if (node.GetNodeType() == NodeType.RULE_SET)
                    {
                        SwapListItem(index);
                    }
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

        /// <summary>
        /// Saves the whole configuration, disconnects only the current connection, sets the OK
        /// result and disposes the form.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            _config.WriteConfig();
            if (_connection != null && _connection.IsConnected()) _connection.Disconnect();
            DialogResult = DialogResult.OK;   
            Dispose();
        }

        /// <summary>
        /// Edits _config.Types, whose fields supply the "Type.Field" entries of the field context
        /// menu; the dialog result is not checked.
        /// </summary>
        private void btnIndexing_Click(object sender, EventArgs e)
        {            
            DlgTypes dlgTypes = new DlgTypes();
            dlgTypes.Init(_config);
            dlgTypes.ShowDialog();
        }

        /// <summary>
        /// Config objects were edited in place as the user worked, so Cancel only skips WriteConfig
        /// and disconnects the current connection.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if(_connection != null && _connection.IsConnected()) _connection.Disconnect();
            DialogResult = DialogResult.Cancel;
            Dispose();
        }

        /// <summary>
        /// Builds the tag list's context menu afresh on a right click: Add when no tag is selected,
        /// Delete when one is.
        /// </summary>
        private void ctlTags_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button != MouseButtons.Right) return;
                Point point = new Point(e.X, e.Y);
                contextMenu.MenuItems.Clear();

                if (ctlTags.SelectedItems.Count < 1)
                {
                    MenuItem mi = new MenuItem("Add", menuItem_Add);
                    contextMenu.MenuItems.Add(mi);
                }
                else if (ctlTags.SelectedItems.Count == 1)
                {
                    MenuItem mi = new MenuItem("Delete", menuItem_Delete);
                    contextMenu.MenuItems.Add(mi);
                }

                contextMenu.Show(ctlTags, point);
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }
        /// <summary>
        /// Offers the connection's tags whose names are not yet keys in ctlTags, with multiple
        /// selection. Each chosen name is matched to a tag, added to the list and written to the
        /// rule as ("#" + id, name), so the list and rule.Fields stay in step without a rebuild.
        /// </summary>
        private void menuItem_Add(object sender, EventArgs e)
        {
            Node node = (Node)ctlTree.SelectedNode.Tag;

            if (node.GetNodeType() != NodeType.RULE) return;

            List<IndexField> tags = _connection.GetIndexFields("#");
            List<String> listValues = new List<string>();

            foreach (IndexField tag in tags)
            {
                // ContainsKey matches on item Name, which EnumTags and this method set to the tag
                // name.
                if (!ctlTags.Items.ContainsKey(tag.Name)) listValues.Add(tag.Name);
            }

            DlgList dlgList = new DlgList();
            dlgList.Init("Add more tags", listValues, true);
            if (dlgList.ShowDialog() == DialogResult.OK)
            {
                string vals = dlgList.Value;
                // The first and last character of the value are dropped and the rest is split on
                // ';'. Example: a seven-character value whose inner five characters are "a;b"
                // yields the names "a" and "b".
                vals = vals.Substring(1, vals.Length -2);

                string[] list = vals.Split(';');

                foreach (string lv in list)
                {
                    foreach (IndexField tag in tags)
                    {
                        if (lv.Equals(tag.Name))
                        {
                            ListViewItem item = new ListViewItem(lv) { Tag = tag.Id, ImageIndex = 9, Name = lv };

                            ctlTags.Items.Add(item);
                            Config.Rule rule = (Config.Rule)node;
                            rule.Fields.Add(new Field("#" + tag.Id, lv));
                            // Only the first tag with a matching name is added for each chosen
                            // name.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes the first rule field labelled "#" plus the selected tag's id, then the list row,
        /// keeping rule.Fields in step with ctlTags.
        /// </summary>
        private void menuItem_Delete(object sender, EventArgs e)
        {
            Node node = (Node)ctlTree.SelectedNode.Tag;

            if (node.GetNodeType() != NodeType.RULE) return;

            if (ctlTags.SelectedItems.Count < 1) return;
            
            Config.Rule rule = (Config.Rule)node;
            string label = string.Format("#{0}", ctlTags.SelectedItems[0].Tag);

            if (rule.Fields.Exists(f => f.Label.Equals(label)))
            {
                Field field = rule.Fields.First(f => f.Label.Equals(label));
                rule.Fields.Remove(field);
            }

            ctlTags.Items.Remove(ctlTags.SelectedItems[0]);
        }        

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the component container, which owns imageList1, when called from Dispose().
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out three rows: the toolbar, a split area with the tree on the left and, on the
        /// right, the field list above the tag list, and a 30-pixel row for OK and Cancel. The
        /// image list key order fixes the indices used in code: 7 field, 8 required field and 9
        /// tag. One ContextMenu serves both lists and is refilled on each right click.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgSetup));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAdd = new System.Windows.Forms.ToolStripSplitButton();
            this.btnAddConnection = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddRuleSet = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddRule = new System.Windows.Forms.ToolStripMenuItem();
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
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.ctlList = new System.Windows.Forms.ListView();
            this.ctlTags = new System.Windows.Forms.ListView();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnAdd2 = new System.Windows.Forms.ToolStripButton();
            this.contextMenu = new System.Windows.Forms.ContextMenu();
            this.tableLayoutPanel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.toolStrip1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.splitContainer1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlBottom, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(592, 367);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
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
            this.toolStrip1.Size = new System.Drawing.Size(592, 31);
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
            this.btnAddRule});
            this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
            this.btnAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.Lime;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(40, 28);
            this.btnAdd.Text = "Add";
            this.btnAdd.ButtonClick += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnAddConnection
            // 
            this.btnAddConnection.Image = ((System.Drawing.Image)(resources.GetObject("btnAddConnection.Image")));
            this.btnAddConnection.ImageTransparentColor = System.Drawing.Color.Lime;
            this.btnAddConnection.Name = "btnAddConnection";
            this.btnAddConnection.Size = new System.Drawing.Size(136, 22);
            this.btnAddConnection.Text = "Connection";
            this.btnAddConnection.Click += new System.EventHandler(this.btnAddConnection_Click);
            // 
            // btnAddRuleSet
            // 
            this.btnAddRuleSet.Image = ((System.Drawing.Image)(resources.GetObject("btnAddRuleSet.Image")));
            this.btnAddRuleSet.ImageTransparentColor = System.Drawing.Color.Lime;
            this.btnAddRuleSet.Name = "btnAddRuleSet";
            this.btnAddRuleSet.Size = new System.Drawing.Size(136, 22);
            this.btnAddRuleSet.Text = "Rule Set";
            this.btnAddRuleSet.Click += new System.EventHandler(this.btnAddRuleSet_Click);
            // 
            // btnAddRule
            // 
            this.btnAddRule.Name = "btnAddRule";
            this.btnAddRule.Size = new System.Drawing.Size(136, 22);
            this.btnAddRule.Text = "Rule";
            this.btnAddRule.Click += new System.EventHandler(this.btnAddRule_Click);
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
            this.btnMoveUp.Text = "Move Up";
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
            this.btnMoveDown.Text = "Move Down";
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
            this.splitContainer1.Location = new System.Drawing.Point(3, 34);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.ctlTree);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(586, 300);
            this.splitContainer1.SplitterDistance = 191;
            this.splitContainer1.TabIndex = 1;
            // 
            // ctlTree
            // 
            this.ctlTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlTree.HideSelection = false;
            this.ctlTree.ImageIndex = 0;
            this.ctlTree.ImageList = this.imageList1;
            this.ctlTree.Location = new System.Drawing.Point(0, 0);
            this.ctlTree.Name = "ctlTree";
            this.ctlTree.SelectedImageIndex = 0;
            this.ctlTree.Size = new System.Drawing.Size(191, 300);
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
            this.imageList1.Images.SetKeyName(9, "tag_16x16.bmp");
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.ctlList);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.ctlTags);
            this.splitContainer2.Size = new System.Drawing.Size(391, 300);
            this.splitContainer2.SplitterDistance = 208;
            this.splitContainer2.TabIndex = 2;
            // 
            // ctlList
            // 
            this.ctlList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlList.FullRowSelect = true;
            this.ctlList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ctlList.HideSelection = false;
            this.ctlList.Location = new System.Drawing.Point(0, 0);
            this.ctlList.MultiSelect = false;
            this.ctlList.Name = "ctlList";
            this.ctlList.Size = new System.Drawing.Size(391, 208);
            this.ctlList.SmallImageList = this.imageList1;
            this.ctlList.TabIndex = 1;
            this.ctlList.UseCompatibleStateImageBehavior = false;
            this.ctlList.View = System.Windows.Forms.View.Details;
            this.ctlList.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.ctlList_ItemSelectionChanged);
            this.ctlList.SelectedIndexChanged += new System.EventHandler(this.ctlList_SelectedIndexChanged);
            this.ctlList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ctlList_MouseDoubleClick);
            this.ctlList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ctlList_MouseUp);
            // 
            // ctlTags
            // 
            this.ctlTags.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlTags.FullRowSelect = true;
            this.ctlTags.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ctlTags.HideSelection = false;
            this.ctlTags.Location = new System.Drawing.Point(0, 0);
            this.ctlTags.MultiSelect = false;
            this.ctlTags.Name = "ctlTags";
            this.ctlTags.Size = new System.Drawing.Size(391, 88);
            this.ctlTags.SmallImageList = this.imageList1;
            this.ctlTags.TabIndex = 2;
            this.ctlTags.UseCompatibleStateImageBehavior = false;
            this.ctlTags.View = System.Windows.Forms.View.Details;
            this.ctlTags.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ctlTags_MouseUp);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(3, 340);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(586, 24);
            this.pnlBottom.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnOK.Location = new System.Drawing.Point(427, 1);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(508, 1);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnAdd2
            // 
            this.btnAdd2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAdd2.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd2.Image")));
            this.btnAdd2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAdd2.ImageTransparentColor = System.Drawing.Color.Lime;
            this.btnAdd2.Name = "btnAdd2";
            this.btnAdd2.Size = new System.Drawing.Size(28, 28);
            this.btnAdd2.Text = "toolStripButton1";
            this.btnAdd2.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // DlgSetup
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(592, 367);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(102, 99);
            this.Name = "DlgSetup";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "DrareNo for Laserfiche";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
