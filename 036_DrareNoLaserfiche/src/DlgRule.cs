/*
 * Lets the user edit one mapping rule held in a Config: the target folder, the name expression,
 * the entry type, the template, the overwrite mode, the index field values and the tags. Init
 * copies the rule into the controls. It must fill the template combo before listing index fields,
 * because ListIndexFields reads that combo's selection. While the dialog is open, the index fields
 * and tags live in the two ListViews: each row's Tag holds the field or tag Id, and each index
 * row's Name holds the value expression. btnOk_Click writes everything back into the same Rule
 * object, turning non-empty index rows into fields and each tag row into a "#"-prefixed field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DrareNo.Base;

namespace DrareNo.Laserfiche
{
    /// <summary>
    /// Summary description for DlgRule.
    /// </summary>
    internal class DlgRule : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shared configuration; its Types and their Fields supply the extra name and value choices
        /// such as fields["Type.Label"].
        /// </summary>
        private Config _config;
        /// <summary>
        /// Rule being edited in place; the caller's object is changed directly, with no copy kept
        /// for Cancel.
        /// </summary>
        private Config.Rule _rule;
        private Config.Connection _connection;
        /// <summary>
        /// Index-aligned with ctlObjectTypes items, so a combo SelectedIndex maps straight to an
        /// entry here.
        /// </summary>
        private List<ObjectType> _objectTypes;
        /// <summary>
        /// Index-aligned with ctlObjectClasses items in the same way; ListIndexFields and the
        /// selection handler depend on this.
        /// </summary>
        private List<ObjectClass> _objectClasses;
        /// <summary>
        /// Field definitions of the template last listed; reset to an empty list before each
        /// reload.
        /// </summary>
        private List<IndexField> _indexFields;
    #region Constructor

        public DlgRule()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
        #endregion

        /// <summary>
        /// A folder is looked up only when the rule has a path; ctlPath shows the node's path, and
        /// its Tag keeps the node Id that btnOk_Click saves back.
        /// </summary>
        public void Init(Config config, Config.Connection connection, Config.Rule rule)
        {
            _config = config;
            _connection = connection;
            _rule = rule;

            if (!string.IsNullOrEmpty(rule.Path))
            {
                Node node = connection.GetNode(rule.Path);
                ctlPath.Text = node.Path;
                ctlPath.Tag = node.Id;
            }

            // The object type is matched by Id; if no type matches, the combo stays unselected.
            _objectTypes = connection.GetObjectTypes();
            foreach (ObjectType objectType in _objectTypes)
            {
                int j = ctlObjectTypes.Items.Add(objectType.Name);
                if (objectType.Id == rule.ObjectType)
                {
                    ctlObjectTypes.SelectedIndex = j;
                }
            }

            // UpdateNames clears the name items, so the rule's name must be set after it, not
            // before.
            UpdateNames();
            ctlName.Text = rule.Name;

            // Fills and selects the template combo, which EnumIndexFields below needs in order to
            // know whose fields to list.
            EnumObjectClasses();

            ctlNever.Checked = rule.Overwrite == Config.OverWrite.Never;
            ctlIgnore.Checked = rule.Overwrite == Config.OverWrite.Ignore;
            ctlRename.Checked = rule.Overwrite == Config.OverWrite.Rename;
            ctlUpdate.Checked = rule.Overwrite == Config.OverWrite.Update;
            ctlReplace.Checked = rule.Overwrite == Config.OverWrite.Replace;

            // Columns are added before the rows; each index row has a label, a type and a value.
            // Width -2 sizes the last column to fill the remaining space.
            ctlIndexFields.Columns.Add(GlobalResources.Label, 100, HorizontalAlignment.Left);
            ctlIndexFields.Columns.Add(GlobalResources.Type, 80, HorizontalAlignment.Left);
            ctlIndexFields.Columns.Add(GlobalResources.Value, -2, HorizontalAlignment.Left);
            EnumIndexFields();

            ctlTags.Columns.Add("Name", -2, HorizontalAlignment.Left);
            EnumTags();
            // No tag is selected yet, so Delete normally starts disabled.
            btnDelete.Enabled = ctlTags.SelectedItems.Count > 0;
        }

        /// <summary>
        /// Rebuilds the suggested name expressions. Every type offers "name", "Document" entries
        /// also get the two file-name forms, and each configured field becomes, for example,
        /// fields["Invoice.Total"].
        /// </summary>
        private void UpdateNames()
        {
            ctlName.Items.Clear();
            ctlName.Items.Add("name");

            if (_rule.ObjectType.Equals("Document", StringComparison.InvariantCultureIgnoreCase))
            {
                ctlName.Items.Add("name + extension");
                ctlName.Items.Add("filename");
            }

            foreach (Base.Type type in _config.Types)
            {
                foreach (Base.Field field in type.Fields)
                {
                    ctlName.Items.Add("fields[\"" + type.Name + "." + field.Label + "\"]");
                }
            }

            // The Update overwrite mode is offered only for "Document" entries, compared
            // case-insensitively.
            ctlUpdate.Enabled = _rule.ObjectType.Equals("Document", StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Refills the template combo for the current folder. The rule's own template wins;
        /// otherwise a template whose name equals the folder node's Icon is selected. Because the
        /// loop keeps going, a later Icon match can override an earlier one when the rule's Id is
        /// absent.
        /// </summary>
        private void EnumObjectClasses()
        {
            Node node = null;
            string id = ctlPath.Tag?.ToString();
            if (id != null)
                node = _connection.GetNode(id);

            _objectClasses = this._connection.GetObjectClasses("");

            ctlObjectClasses.Items.Clear();

            foreach (ObjectClass objectClass in _objectClasses)
            {
                int i = ctlObjectClasses.Items.Add(objectClass.Name);

                if (objectClass.Id == _rule.ObjectClass)
                {
                    ctlObjectClasses.SelectedIndex = i;
                }
                else if (node != null)
                {
                    if (node.Icon == objectClass.Name)
                        ctlObjectClasses.SelectedIndex = i;
                }
            }
        }

        /// <summary>
        /// Lists the template's fields together with the values the rule already holds.
        /// </summary>
        private void EnumIndexFields()
        {
            ListIndexFields(false);
        }

        /// <summary>
        /// Lists the same fields with blank values; _rule.Fields is left untouched until OK, where
        /// blank rows are skipped.
        /// </summary>
        private void ClearIndexFields()
        {
            ListIndexFields(true);
        }

        /// <summary>
        /// Rebuilds the index field rows for the selected template. A row whose field has no value
        /// in the rule gets only two sub-items and an empty Name. Required fields get a trailing
        /// "*" and image 7 (field_special) instead of 6 (field). Any exception is logged and leaves
        /// the list partly filled.
        /// </summary>
        private void ListIndexFields(bool clear)
        {
            ctlIndexFields.Items.Clear();
            try
            {
                _indexFields = new List<IndexField>();
                int sel = ctlObjectClasses.SelectedIndex;
                // With no template selected, the list and _indexFields stay empty.
                if (sel < 0) return;

                // Index fields come from the template selected in the combo box, whose items were
                // added in the order of _objectClasses; the rule takes that template.
                _rule.ObjectClass = _objectClasses[sel].Id;
                _indexFields = this._connection.GetIndexFields(_rule.ObjectClass);

                foreach (IndexField field in _indexFields)
                {
                    string name = field.Name;
                    if (field.Required) name += "*";

                    // The row Tag keeps the field Id, which btnOk_Click writes back as the Field
                    // label.
                    ListViewItem lvi = new ListViewItem(name) { Tag = field.Id, ImageIndex = field.Required ? 7 : 6 };
                    lvi.SubItems.Add(field.Type);
                    foreach (Base.Field _field in _rule.Fields)
                    {
                        // A rule field belongs to this row when its label equals the index field's
                        // Id; the first match wins.
                        if (field.Id.Equals(_field.Label))
                        {
                            string v = clear ? "" : _field.Value;
                            lvi.SubItems.Add(v);
                            // Name holds the value expression separately from the visible text, so
                            // handlers can read it back later.
                            lvi.Name = v;
                            break;
                        }
                    }

                    ctlIndexFields.Items.Add(lvi);
                }
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }
        /// <summary>
        /// Shows each tag definition the rule uses. Rule fields labelled "#" plus an Id are matched
        /// against the definitions returned for "#"; for example, the label "#12" matches the tag
        /// whose Id is "12". Rows keep the definitions' order, and each definition is added at most
        /// once.
        /// </summary>
        private void EnumTags()
        {
            ctlTags.Items.Clear();

            List<IndexField> tagDefinitions = this._connection.GetIndexFields("#");

            foreach (IndexField tagDef in tagDefinitions)
            {
                // Check if this tag definition is used by the current rule
                foreach (Base.Field ruleField in _rule.Fields)
                {
                    // Ensure it's a tag field (starts with #)
                    if (!ruleField.Label.StartsWith("#")) continue;

                    // The rest of the label, after the "#", is compared with the tag Id.
                    string fieldLabelId = ruleField.Label.Substring(1); // Remove '#'

                    if (tagDef.Id.Equals(fieldLabelId))
                    {
                        string tagName = tagDef.Name;
                        ListViewItem item = new ListViewItem(tagName) { Tag = tagDef.Id, ImageIndex = 8 };
                        // Name is set to the tag name so that btnAdd_Click can find the tag
                        // already present with ContainsKey.
                        item.Name = tagName;
                        ctlTags.Items.Add(item);
                        break; // Found the tag definition used by the rule
                    }
                }
            }
        }

        /// <summary>
        /// Builds the right-click menu afresh on each click. It holds Open..., "Choose from list"
        /// only for List-typed fields, "name", one entry per configured type field, and Clear.
        /// Definitions are fetched again, so the List check uses the connection's current data for
        /// the rule's template.
        /// </summary>
        private void ctlIndexFields_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button != MouseButtons.Right) return;
                if (ctlIndexFields.SelectedItems.Count < 1) return;

                object id = ctlIndexFields.SelectedItems[0].Tag;
                List<IndexField> fields = this._connection.GetIndexFields(_rule.ObjectClass);
                IndexField field = fields.Find(f => f.Id == id.ToString());

                Point p = new Point(e.X, e.Y);

                contextMenu.MenuItems.Clear();
                MenuItem menuItem = new MenuItem(GlobalResources.OpenEllipsis, menuItem_Open);
                contextMenu.MenuItems.Add(menuItem);
                menuItem = new MenuItem("-");
                contextMenu.MenuItems.Add(menuItem);

                if (field != null && field.Type.Equals("List", StringComparison.InvariantCultureIgnoreCase))
                {
                    menuItem = new MenuItem("Choose from list", menuItem_List);
                    contextMenu.MenuItems.Add(menuItem);
                    menuItem = new MenuItem("-");
                    contextMenu.MenuItems.Add(menuItem);
                }

                // Tag 0 marks the plain "name" expression; Tag 1 marks config fields, which
                // menuItem_Click wraps in fields["..."].
                menuItem = new MenuItem("name") { Tag = 0, Enabled = true };
                contextMenu.MenuItems.Add(menuItem);
                menuItem.Click += new EventHandler(this.menuItem_Click);

                foreach (Base.Type type in _config.Types)
                {
                    foreach (Base.Field _field in type.Fields)
                    {
                        menuItem = new MenuItem(type.Name + "." + _field.Label) { Tag = 1, Enabled = true };
                        contextMenu.MenuItems.Add(menuItem);
                        menuItem.Click += new EventHandler(this.menuItem_Click);
                    }
                }

                menuItem = new MenuItem("-");
                contextMenu.MenuItems.Add(menuItem);
                menuItem = new MenuItem(GlobalResources.ClearEllipsis, menuItem_Clear);
                contextMenu.MenuItems.Add(menuItem);
                // The point is in ctlIndexFields coordinates, taken from the mouse event.
                contextMenu.Show(ctlIndexFields, p);
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        /// <summary>
        /// Opens the scripting editor with the row's current expression. On OK the row is replaced
        /// at the same index by a copy that keeps the Id, label, icon and type, and takes the new
        /// expression as both Name and value.
        /// </summary>
        private void menuItem_Open(object sender, EventArgs e)
        {
            try
            {
                if (ctlIndexFields.SelectedItems.Count < 1) return;

                int i = ctlIndexFields.SelectedItems[0].Index;
                string text = ctlIndexFields.SelectedItems[0].Name;

                DlgScripting dlg = new DlgScripting();
                dlg.Init(_config, text);

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    ListViewItem lvi = new ListViewItem
                    {
                        Tag = ctlIndexFields.SelectedItems[0].Tag,
                        Text = ctlIndexFields.SelectedItems[0].Text,
                        Name = dlg.Value,
                        ImageIndex = ctlIndexFields.SelectedItems[0].ImageIndex
                    };
                    lvi.SubItems.Add(ctlIndexFields.SelectedItems[0].SubItems[1].Text);

                    lvi.SubItems.Add(dlg.Value);
                    ctlIndexFields.Items.RemoveAt(i);
                    ctlIndexFields.Items.Insert(i, lvi);
                }
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        /// <summary>
        /// Lets the user pick values for a List-typed field. The type check is repeated here
        /// because the handler can be reached only through the menu built earlier, and it bails out
        /// if the definition no longer says "list". field.Multiple tells DlgList whether more than
        /// one value may be chosen.
        /// </summary>
        private void menuItem_List(object sender, EventArgs e)
        {
            try
            {
                if (ctlIndexFields.SelectedItems.Count < 1) return;

                int i = ctlIndexFields.SelectedItems[0].Index;
                string text = ctlIndexFields.SelectedItems[0].Name;
                object id = ctlIndexFields.SelectedItems[0].Tag;
                List<IndexField> fields = this._connection.GetIndexFields(_rule.ObjectClass);
                IndexField field = fields.Find(f => f.Id == id.ToString());

                if (field == null || !field.Type.Equals("list", StringComparison.InvariantCultureIgnoreCase)) return;
                List<string> values = this._connection.GetList(id.ToString());
                DlgList dlg = new DlgList();

                dlg.Init(values, field.Multiple);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    ListViewItem lvi = new ListViewItem
                    {
                        Tag = ctlIndexFields.SelectedItems[0].Tag,
                        Text = ctlIndexFields.SelectedItems[0].Text,
                        Name = dlg.Value,
                        ImageIndex = ctlIndexFields.SelectedItems[0].ImageIndex
                    };
                    lvi.SubItems.Add(ctlIndexFields.SelectedItems[0].SubItems[1].Text);
                    lvi.SubItems.Add(dlg.Value);
                    ctlIndexFields.Items.RemoveAt(i);
                    ctlIndexFields.Items.Insert(i, lvi);
                }
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        /// <summary>
        /// Puts the chosen menu expression into the selected row. For example, the entry
        /// "Invoice.Total" with Tag 1 becomes fields["Invoice.Total"], while "name" with Tag 0 is
        /// kept as is.
        /// </summary>
        private void menuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (ctlIndexFields.SelectedItems.Count < 1) return;

                int i = ctlIndexFields.SelectedItems[0].Index;
                MenuItem menuItem = (MenuItem)sender;
                string text = menuItem.Text;

                // The unboxing cast requires Tag to be an int, which holds for the menu items
                // built in ctlIndexFields_MouseUp.
                if ((int)menuItem.Tag > 0)
                {
                    text = "fields[\"" + menuItem.Text + "\"]";
                }

                ListViewItem lvi = new ListViewItem
                {
                    Tag = ctlIndexFields.SelectedItems[0].Tag,
                    Text = ctlIndexFields.SelectedItems[0].Text,
                    Name = text,
                    ImageIndex = ctlIndexFields.SelectedItems[0].ImageIndex
                };
                lvi.SubItems.Add(ctlIndexFields.SelectedItems[0].SubItems[1].Text);
                lvi.SubItems.Add(text);
                ctlIndexFields.Items.RemoveAt(i);
                ctlIndexFields.Items.Insert(i, lvi);
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        /// <summary>
        /// Blanks the selected row and then rebuilds _rule.Fields at once from the non-empty index
        /// rows. That rebuild drops the "#" tag fields from the rule, but ctlTags still holds them
        /// and btnOk_Click adds them back.
        /// </summary>
        private void menuItem_Clear(object sender, EventArgs e)
        {
            try
            {
                if (ctlIndexFields.SelectedItems.Count < 1) return;

                int i = ctlIndexFields.SelectedItems[0].Index;
                ListViewItem lvi = new ListViewItem
                {
                    Tag = ctlIndexFields.SelectedItems[0].Tag,
                    Text = ctlIndexFields.SelectedItems[0].Text,
                    Name = "",
                    ImageIndex = ctlIndexFields.SelectedItems[0].ImageIndex
                };
                // Only the type sub-item is copied, so the cleared row has no value column text.
                lvi.SubItems.Add(ctlIndexFields.SelectedItems[0].SubItems[1].Text);
                ctlIndexFields.Items.RemoveAt(i);
                ctlIndexFields.Items.Insert(i, lvi);

                _rule.Fields.Clear();
                foreach (ListViewItem item in ctlIndexFields.Items)
                {
                    string label = (string)item.Tag;
                    string value = item.Name;
                    if (value.Length > 0) _rule.Fields.Add(new Base.Field(label, value));
                }
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        /// <summary>
        /// Disposing closes the dialog without setting DialogResult to OK, leaving any earlier
        /// direct edits to _rule in place.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        /// <summary>
        /// Copies the controls back into _rule. Path comes from ctlPath.Tag, the node Id, or ""
        /// when no folder is set. Exactly one overwrite radio is expected to be checked; if none
        /// is, the old mode stays.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            _rule.Path = ctlPath.Tag != null ? ctlPath.Tag.ToString() : "";
            _rule.Name = ctlName.Text;

            if (ctlNever.Checked) _rule.Overwrite = Config.OverWrite.Never;
            else if (ctlIgnore.Checked) _rule.Overwrite = Config.OverWrite.Ignore;
            else if (ctlRename.Checked) _rule.Overwrite = Config.OverWrite.Rename;
            else if (ctlUpdate.Checked) _rule.Overwrite = Config.OverWrite.Update;
            else if (ctlReplace.Checked) _rule.Overwrite = Config.OverWrite.Replace;

            // Fields are rebuilt entirely: index rows whose Name expression is empty are left out,
            // so a cleared field disappears from the rule.
            _rule.Fields.Clear();
            // This loop adds non-tag fields from the indexFields ListView.
            foreach (ListViewItem item in ctlIndexFields.Items)
            {
                string label = (string)item.Tag;
                string value = item.Name;
                if (value.Length > 0) _rule.Fields.Add(new Base.Field(label, value));
            }

            // Now, add tags from the ctlTags ListView
            foreach (ListViewItem item in ctlTags.Items)
            {
                string label = (string)item.Tag;
                // A tag field's value is its display name, while its label is "#" plus the tag Id,
                // matching what EnumTags parses.
                string value = item.Text;

                // Tags are saved with a '#' prefix
                _rule.Fields.Add(new Base.Field("#" + label, value));
            }

            // DialogResult is set before Dispose so the caller's ShowDialog sees OK.
            DialogResult = DialogResult.OK;
            Dispose();
        }

        /// <summary>
        /// Changing the entry type changes which name expressions are offered. The typed name is
        /// saved and restored around UpdateNames because that call clears the combo's items.
        /// </summary>
        private void ctlObjectTypes_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                int i = ctlObjectTypes.SelectedIndex;
                _rule.ObjectType = _objectTypes[i].Id;
                string name = ctlName.Text;
                UpdateNames();
                ctlName.Text = name;
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        /// <summary>
        /// Lets the user choose a folder. An empty Id clears the path. Either way, templates are
        /// re-listed, because the default template follows the folder's Icon.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            DlgBrowse dlg = new DlgBrowse();
            dlg.Init(this._connection);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string id = dlg.GetFolderId();

                if (!string.IsNullOrEmpty(id))
                {
                    Node node = this._connection.GetNode(id);
                    ctlPath.Text = node.Path;
                    ctlPath.Tag = node.Id;
                    // _rule.Path is set in quotes here, but btnOk_Click later overwrites it from
                    // ctlPath.Tag.
                    _rule.Path = "\"" + node.Id + "\"";
                }
                else
                {
                    ctlPath.Text = "";
                    ctlPath.Tag = null;
                    _rule.Path = "\"\"";
                }

                EnumObjectClasses();
            }
        }

        /// <summary>
        /// Selecting another template discards the rule's field values, since they were keyed to
        /// the old template's field Ids, and lists the new template's fields empty.
        /// </summary>
        private void ctlObjectClasses_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                int i = ctlObjectClasses.SelectedIndex;
                _rule.ObjectClass = _objectClasses[i].Id;
                _rule.Fields.Clear();
                EnumIndexFields();
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        /// <summary>
        /// Blanks every value row without touching the rule until OK.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            ClearIndexFields();
        }

        /// <summary>
        /// Offers the tag definitions not yet listed, found by name through ContainsKey, in a
        /// multi-select list.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            List<IndexField> tagDefinitions = this._connection.GetIndexFields("#");

            List<string> availableTags = new List<string>();
            foreach (IndexField tagDef in tagDefinitions)
            {
                // Check if the tag definition is not already present in the ctlTags list
                if (!ctlTags.Items.ContainsKey(tagDef.Name))
                    availableTags.Add(tagDef.Name);
            }

            DlgList dlg = new DlgList();
            dlg.Init("Add more tags", availableTags, true);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string selectedTags = dlg.Value;
                // The result drops its first and last characters and is split on ';'. For example,
                // a seven-character value "(a;b;c)" becomes "a;b;c", then the names a, b and c.
                // Each name is matched by exact name to a definition; names with no match are
                // ignored.
                selectedTags = selectedTags.Substring(1, selectedTags.Length - 2);

                string[] newTags = selectedTags.Split(';');

                foreach (string tagName in newTags)
                {
                    foreach (IndexField tagDef in tagDefinitions)
                    {
                        if (tagName.Equals(tagDef.Name))
                        {
                            // Create a ListViewItem for the new tag
                            ListViewItem item = new ListViewItem
                            {
                                Tag = tagDef.Id, // Store the tag's ID
                                ImageIndex = 8, // Use the tag image index
                                Text = tagName,
                                Name = tagName
                            };
                            ctlTags.Items.Add(item);
                            break; // Found the tag definition for the selected name
                        }
                    }
                }
            }
        }

        /// <summary>
        /// MultiSelect is off, so at most one tag row is removed.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (ctlTags.SelectedItems.Count < 1)
                return;

            ctlTags.Items.Remove(ctlTags.SelectedItems[0]);
        }

        /// <summary>
        /// Keeps Delete enabled only while a tag row is selected.
        /// </summary>
        private void ctlTags_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnDelete.Enabled = ctlTags.SelectedItems.Count > 0;
        }

        #region Windows Form Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components such as imageList1 are owned by the components container and are released
            // with it only on an explicit dispose.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ContextMenu contextMenu;
        /// <summary>
        /// Images 6, 7 and 8 (field, special field and tag) are the indexes the code assigns to
        /// index and tag rows.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Cancel button wired to btnCancel_Click, the same as btnCancel.
        /// </summary>
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// OK button wired to btnOk_Click, the same as btnOk.
        /// </summary>
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.ComboBox ctlName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.ComboBox ctlObjectTypes;
        private System.Windows.Forms.Label lblObjectType;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox ctlPath;
        private System.Windows.Forms.Label lblPath;
        private System.Windows.Forms.RadioButton ctlUpdate;
        private System.Windows.Forms.Label lblOverwrite;
        private System.Windows.Forms.RadioButton ctlRename;
        private System.Windows.Forms.RadioButton ctlIgnore;
        private System.Windows.Forms.RadioButton ctlNever;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ListView ctlIndexFields;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.ComboBox ctlObjectClasses;
        private System.Windows.Forms.Label lblObjectClass;
        private System.Windows.Forms.RadioButton ctlReplace;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ListView ctlTags;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgRule));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.contextMenu = new System.Windows.Forms.ContextMenu();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.ctlReplace = new System.Windows.Forms.RadioButton();
            this.ctlObjectClasses = new System.Windows.Forms.ComboBox();
            this.lblObjectClass = new System.Windows.Forms.Label();
            this.ctlUpdate = new System.Windows.Forms.RadioButton();
            this.lblOverwrite = new System.Windows.Forms.Label();
            this.ctlRename = new System.Windows.Forms.RadioButton();
            this.ctlIgnore = new System.Windows.Forms.RadioButton();
            this.ctlNever = new System.Windows.Forms.RadioButton();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.ctlPath = new System.Windows.Forms.TextBox();
            this.lblPath = new System.Windows.Forms.Label();
            this.ctlName = new System.Windows.Forms.ComboBox();
            this.lblName = new System.Windows.Forms.Label();
            this.ctlObjectTypes = new System.Windows.Forms.ComboBox();
            this.lblObjectType = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.ctlIndexFields = new System.Windows.Forms.ListView();
            this.btnClear = new System.Windows.Forms.Button();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.ctlTags = new System.Windows.Forms.ListView();
            this.tabPage1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(300, 374);
            this.btnOk.Margin = new System.Windows.Forms.Padding(4);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 28);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(408, 374);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 28);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Lime;
            this.imageList1.Images.SetKeyName(0, "ruleset_16x16.bmp");
            this.imageList1.Images.SetKeyName(1, "cabinet_16x16.bmp");
            this.imageList1.Images.SetKeyName(2, "folder_closed_16x16.bmp");
            this.imageList1.Images.SetKeyName(3, "folder_open_16x16.bmp");
            this.imageList1.Images.SetKeyName(4, "document_16x16.bmp");
            this.imageList1.Images.SetKeyName(5, "file_16x16.bmp");
            this.imageList1.Images.SetKeyName(6, "field_16x16.bmp");
            this.imageList1.Images.SetKeyName(7, "field_special_16x16.bmp");
            this.imageList1.Images.SetKeyName(8, "tag_16x16.bmp");
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(408, 318);
            this.button1.Margin = new System.Windows.Forms.Padding(4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 28);
            this.button1.TabIndex = 14;
            this.button1.Text = "Cancel";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(300, 318);
            this.button2.Margin = new System.Windows.Forms.Padding(4);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(100, 28);
            this.button2.TabIndex = 13;
            this.button2.Text = "OK";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.ctlReplace);
            this.tabPage1.Controls.Add(this.ctlObjectClasses);
            this.tabPage1.Controls.Add(this.lblObjectClass);
            this.tabPage1.Controls.Add(this.ctlUpdate);
            this.tabPage1.Controls.Add(this.lblOverwrite);
            this.tabPage1.Controls.Add(this.ctlRename);
            this.tabPage1.Controls.Add(this.ctlIgnore);
            this.tabPage1.Controls.Add(this.ctlNever);
            this.tabPage1.Controls.Add(this.btnBrowse);
            this.tabPage1.Controls.Add(this.ctlPath);
            this.tabPage1.Controls.Add(this.lblPath);
            this.tabPage1.Controls.Add(this.ctlName);
            this.tabPage1.Controls.Add(this.lblName);
            this.tabPage1.Controls.Add(this.ctlObjectTypes);
            this.tabPage1.Controls.Add(this.lblObjectType);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(4);
            this.tabPage1.Size = new System.Drawing.Size(484, 269);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Generalities";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // ctlReplace
            // 
            this.ctlReplace.AutoSize = true;
            this.ctlReplace.Location = new System.Drawing.Point(114, 236);
            this.ctlReplace.Name = "ctlReplace";
            this.ctlReplace.Size = new System.Drawing.Size(65, 17);
            this.ctlReplace.TabIndex = 38;
            this.ctlReplace.TabStop = true;
            this.ctlReplace.Text = "Replace";
            this.ctlReplace.UseVisualStyleBackColor = true;
            // 
            // ctlObjectClasses
            // 
            this.ctlObjectClasses.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctlObjectClasses.FormattingEnabled = true;
            this.ctlObjectClasses.Location = new System.Drawing.Point(114, 97);
            this.ctlObjectClasses.Margin = new System.Windows.Forms.Padding(4);
            this.ctlObjectClasses.Name = "ctlObjectClasses";
            this.ctlObjectClasses.Size = new System.Drawing.Size(222, 21);
            this.ctlObjectClasses.TabIndex = 37;
            this.ctlObjectClasses.SelectionChangeCommitted += new System.EventHandler(this.ctlObjectClasses_SelectionChangeCommitted);
            // 
            // lblObjectClass
            // 
            this.lblObjectClass.Location = new System.Drawing.Point(26, 100);
            this.lblObjectClass.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblObjectClass.Name = "lblObjectClass";
            this.lblObjectClass.Size = new System.Drawing.Size(161, 16);
            this.lblObjectClass.TabIndex = 36;
            this.lblObjectClass.Text = "Template";
            // 
            // ctlUpdate
            // 
            this.ctlUpdate.AutoSize = true;
            this.ctlUpdate.Location = new System.Drawing.Point(114, 209);
            this.ctlUpdate.Name = "ctlUpdate";
            this.ctlUpdate.Size = new System.Drawing.Size(60, 17);
            this.ctlUpdate.TabIndex = 35;
            this.ctlUpdate.TabStop = true;
            this.ctlUpdate.Text = "Update";
            this.ctlUpdate.UseVisualStyleBackColor = true;
            // 
            // lblOverwrite
            // 
            this.lblOverwrite.Location = new System.Drawing.Point(26, 132);
            this.lblOverwrite.Name = "lblOverwrite";
            this.lblOverwrite.Size = new System.Drawing.Size(82, 17);
            this.lblOverwrite.TabIndex = 34;
            this.lblOverwrite.Text = "Overwrite";
            // 
            // ctlRename
            // 
            this.ctlRename.AutoSize = true;
            this.ctlRename.Location = new System.Drawing.Point(114, 182);
            this.ctlRename.Name = "ctlRename";
            this.ctlRename.Size = new System.Drawing.Size(65, 17);
            this.ctlRename.TabIndex = 33;
            this.ctlRename.TabStop = true;
            this.ctlRename.Text = "Rename";
            this.ctlRename.UseVisualStyleBackColor = true;
            // 
            // ctlIgnore
            // 
            this.ctlIgnore.AutoSize = true;
            this.ctlIgnore.Location = new System.Drawing.Point(114, 155);
            this.ctlIgnore.Name = "ctlIgnore";
            this.ctlIgnore.Size = new System.Drawing.Size(55, 17);
            this.ctlIgnore.TabIndex = 32;
            this.ctlIgnore.TabStop = true;
            this.ctlIgnore.Text = "Ignore";
            this.ctlIgnore.UseVisualStyleBackColor = true;
            // 
            // ctlNever
            // 
            this.ctlNever.AutoSize = true;
            this.ctlNever.Location = new System.Drawing.Point(114, 128);
            this.ctlNever.Name = "ctlNever";
            this.ctlNever.Size = new System.Drawing.Size(54, 17);
            this.ctlNever.TabIndex = 31;
            this.ctlNever.TabStop = true;
            this.ctlNever.Text = "Never";
            this.ctlNever.UseVisualStyleBackColor = true;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(402, 7);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 24);
            this.btnBrowse.TabIndex = 19;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // ctlPath
            // 
            this.ctlPath.Location = new System.Drawing.Point(114, 9);
            this.ctlPath.Name = "ctlPath";
            this.ctlPath.ReadOnly = true;
            this.ctlPath.Size = new System.Drawing.Size(282, 20);
            this.ctlPath.TabIndex = 18;
            // 
            // lblPath
            // 
            this.lblPath.Location = new System.Drawing.Point(26, 10);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(67, 17);
            this.lblPath.TabIndex = 17;
            this.lblPath.Text = "Path";
            // 
            // ctlName
            // 
            this.ctlName.FormattingEnabled = true;
            this.ctlName.Location = new System.Drawing.Point(114, 36);
            this.ctlName.Margin = new System.Windows.Forms.Padding(4);
            this.ctlName.Name = "ctlName";
            this.ctlName.Size = new System.Drawing.Size(222, 21);
            this.ctlName.TabIndex = 16;
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(26, 39);
            this.lblName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(161, 16);
            this.lblName.TabIndex = 11;
            this.lblName.Text = "Name";
            // 
            // ctlObjectTypes
            // 
            this.ctlObjectTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctlObjectTypes.FormattingEnabled = true;
            this.ctlObjectTypes.Location = new System.Drawing.Point(114, 65);
            this.ctlObjectTypes.Margin = new System.Windows.Forms.Padding(4);
            this.ctlObjectTypes.Name = "ctlObjectTypes";
            this.ctlObjectTypes.Size = new System.Drawing.Size(222, 21);
            this.ctlObjectTypes.TabIndex = 10;
            this.ctlObjectTypes.SelectionChangeCommitted += new System.EventHandler(this.ctlObjectTypes_SelectionChangeCommitted);
            // 
            // lblObjectType
            // 
            this.lblObjectType.Location = new System.Drawing.Point(26, 68);
            this.lblObjectType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblObjectType.Name = "lblObjectType";
            this.lblObjectType.Size = new System.Drawing.Size(161, 16);
            this.lblObjectType.TabIndex = 9;
            this.lblObjectType.Text = "Entry name";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(16, 15);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(492, 295);
            this.tabControl1.TabIndex = 12;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.ctlIndexFields);
            this.tabPage2.Controls.Add(this.btnClear);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(484, 269);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Fields";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // ctlIndexFields
            // 
            this.ctlIndexFields.FullRowSelect = true;
            this.ctlIndexFields.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ctlIndexFields.Location = new System.Drawing.Point(6, 6);
            this.ctlIndexFields.MultiSelect = false;
            this.ctlIndexFields.Name = "ctlIndexFields";
            this.ctlIndexFields.Size = new System.Drawing.Size(472, 223);
            this.ctlIndexFields.SmallImageList = this.imageList1;
            this.ctlIndexFields.TabIndex = 3;
            this.ctlIndexFields.UseCompatibleStateImageBehavior = false;
            this.ctlIndexFields.View = System.Windows.Forms.View.Details;
            this.ctlIndexFields.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ctlIndexFields_MouseUp);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(401, 235);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(77, 28);
            this.btnClear.TabIndex = 4;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.btnDelete);
            this.tabPage3.Controls.Add(this.btnAdd);
            this.tabPage3.Controls.Add(this.ctlTags);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(484, 269);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Tags";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(87, 240);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 18;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(6, 240);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 17;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // ctlTags
            // 
            this.ctlTags.FullRowSelect = true;
            this.ctlTags.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ctlTags.HideSelection = false;
            this.ctlTags.Location = new System.Drawing.Point(6, 6);
            this.ctlTags.MultiSelect = false;
            this.ctlTags.Name = "ctlTags";
            this.ctlTags.Size = new System.Drawing.Size(472, 228);
            this.ctlTags.SmallImageList = this.imageList1;
            this.ctlTags.TabIndex = 16;
            this.ctlTags.UseCompatibleStateImageBehavior = false;
            this.ctlTags.View = System.Windows.Forms.View.Details;
            this.ctlTags.SelectedIndexChanged += new System.EventHandler(this.ctlTags_SelectedIndexChanged);
            // 
            // DlgRule
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(521, 359);
            this.ControlBox = false;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(798, 731);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(131, 115);
            this.Name = "DlgRule";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Object Mapping";
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
