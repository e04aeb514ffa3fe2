/*
 * Shows a modal editor for one mapping rule: its object type, its object class, its overwrite
 * mode, and the values assigned to the class's index fields. Init must be called after
 * construction. It loads the types from the connection, and these cascade into the class list and
 * then into the field list, each reload keyed by the current combo selection. The combo handlers
 * write the chosen type and class Ids straight into the rule. The field values live in the list
 * items (Tag holds the field Id, Name holds the value) until OK copies the non-empty ones into the
 * rule's Fields. The right-click menu and the scripting dialog fill those item values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DrareNo.Base;

namespace DrareNo.MFiles
{
    /// <summary>
    /// Edits the Config.Rule passed to Init in place rather than working on a copy.
    /// </summary>
    internal class DlgRule : Form
    {
        private Config _config;
        private Config.Rule _rule;
        private Config.Connection _connection;
        /// <summary>
        /// Kept in the same order as the items of ctlObjectTypes, so a combo index is used directly
        /// as a list index.
        /// </summary>
        private List<ObjectType> _objectTypes;
        /// <summary>
        /// Kept in the same order as the items of ctlObjectClasses, for the same direct indexing.
        /// </summary>
        private List<ObjectClass> _objectClasses;
        /// <summary>
        /// Replaced on every listing and reset to an empty list first, so a skipped or failed fetch
        /// leaves no fields from an earlier class.
        /// </summary>
        private List<IndexField> _indexFields;

        /// <summary>
        /// Designer-created controls. button1 and button2 duplicate OK and Cancel and are wired to
        /// the same handlers.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ContextMenu contextMenu;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ListView ctlIndexFields;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label lblOverwrite;
        private System.Windows.Forms.ComboBox ctlObjectClasses;
        private System.Windows.Forms.Label lblObjectClass;
        private System.Windows.Forms.ComboBox ctlObjectTypes;
        private System.Windows.Forms.Label lblObjectType;
        private System.Windows.Forms.RadioButton ctlOverwriteUpdate;
        private System.Windows.Forms.RadioButton ctlOverwriteRename;
        private System.Windows.Forms.RadioButton ctlOverwriteIgnore;
        private System.Windows.Forms.RadioButton ctlOverwriteNever;

        public DlgRule()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before the dialog is shown, because all lists stay empty until then. Setting
        /// SelectedIndex in code does not raise SelectionChangeCommitted, so the rule's type and
        /// class are not rewritten here. If no type Id matches, nothing is selected.
        /// </summary>
        public void Init(Config config, Config.Connection connection, Config.Rule rule)
        {
            _config        = config;
            _connection    = connection;
            _rule          = rule;

            _objectTypes = connection.GetObjectTypes();
            foreach (ObjectType objectType in _objectTypes)
            {
                int i = ctlObjectTypes.Items.Add(objectType.Name);
                if (objectType.Id == rule.ObjectType)
                {
                    ctlObjectTypes.SelectedIndex = i;
                }
            }
            EnumObjectClasses();

            // Column order fixes the subitem indices used elsewhere: 0 is the label, 1 is the type
            // and 2 is the value. Width -2 lets the list view auto-size the value column.
            ctlIndexFields.Columns.Add(GlobalResources.Label, 100, HorizontalAlignment.Left);
            ctlIndexFields.Columns.Add(GlobalResources.Type, 80, HorizontalAlignment.Left);
            ctlIndexFields.Columns.Add(GlobalResources.Value, -2, HorizontalAlignment.Left);
            EnumIndexFields();

            // At most one of these becomes true. For an Overwrite value outside the four, none is
            // checked, and btnOk_Click then leaves Overwrite unchanged.
            ctlOverwriteNever.Checked = rule.Overwrite == ConfigBase.OverWrite.NEVER;
            ctlOverwriteIgnore.Checked = rule.Overwrite == ConfigBase.OverWrite.IGNORE;
            ctlOverwriteRename.Checked = rule.Overwrite == ConfigBase.OverWrite.RENAME;
            ctlOverwriteUpdate.Checked = rule.Overwrite == ConfigBase.OverWrite.UPDATE;
        }

        /// <summary>
        /// Reloads the class combo for the selected type. With no type selected, an empty parent Id
        /// is passed to GetObjectClasses.
        /// </summary>
        private void EnumObjectClasses()
        {
            int i = ctlObjectTypes.SelectedIndex;
            string parentId = "";
            if (i > -1 && i < _objectTypes.Count)
            {
                parentId = _objectTypes[i].Id;
            }

            _objectClasses = _connection.GetObjectClasses(parentId);

            ctlObjectClasses.Items.Clear();
            foreach (ObjectClass objectClass in _objectClasses)
            {
                i = ctlObjectClasses.Items.Add(objectClass.Name);
                // The class is reselected by Id from _rule. After a type change with no matching
                // class, nothing is selected here and the type handler picks the first class.
                if (objectClass.Id == _rule.ObjectClass)
                {
                    ctlObjectClasses.SelectedIndex = i;
                }
            }            
        }

        /// <summary>
        /// Redisplays the fields with the values stored in the rule.
        /// </summary>
        private void EnumIndexFields()
        {
            ListIndexFields(false);
        }

        /// <summary>
        /// Redisplays the fields with blank values. The rule itself is not touched until OK, which
        /// then stores no fields because every Name is empty.
        /// </summary>
        private void ClearIndexFields()
        {
            ListIndexFields(true);
        }

        /// <summary>
        /// Rebuilds the field list for the selected class. With no class selected the list stays
        /// empty. Exceptions from the connection are logged and swallowed, leaving whatever rows
        /// were already added.
        /// </summary>
        private void ListIndexFields(bool clear)
        {
            ctlIndexFields.Items.Clear();
            try
            {
                _indexFields = new List<IndexField>();

                int i = ctlObjectClasses.SelectedIndex;
                if (i < 0)
                {
                    return;
                }

                _indexFields = _connection.GetIndexFields(_objectClasses[i].Id);

                foreach (IndexField indexField in _indexFields)
                {
                    string label = indexField.Name;
                    if (indexField.Required)
                    {
                        // Required fields get a trailing star, e.g. Amount becomes Amount*.
                        label += "*";
                    }
                    ListViewItem item = new ListViewItem(label);
                    item.Tag = indexField.Id;
                    // Indices 6 and 7 are the field and special-field images in imageList1.
                    item.ImageIndex = indexField.Required ? 7 : 6; 
                    item.SubItems.Add(indexField.Type);
                    // A rule field matches when its Label equals the index field Id, and the first
                    // match wins. Rows with no match get no value subitem and keep an empty Name.
                    foreach (DrareNo.Base.Field field in _rule.Fields)
                    {
                        if (indexField.Id.Equals(field.Label))
                        {
                            string value = clear ? "" : field.Value;

                            item.SubItems.Add(value);
                            // Name carries the raw value that btnOk_Click and menuItem_Clear read
                            // back. The subitem is only for display.
                            item.Name = value;
                            break;
                        }
                    }                    
                    ctlIndexFields.Items.Add(item);
                }
            }
            catch (Exception e)
            {
                Logger.TraceException(e);
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            ClearItems();
        }

        /// <summary>
        /// The menu is rebuilt on every right-click so it reflects the current config types. Open,
        /// the value entries and Clear all act on the first selected row, and with none selected
        /// they do nothing.
        /// </summary>
        private void ctlIndexFields_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button != MouseButtons.Right)
                {
                    return;
                }
                // Mouse coordinates are relative to ctlIndexFields, which matches the control
                // passed to Show.
                Point p = new System.Drawing.Point(e.X, e.Y);
                contextMenu.MenuItems.Clear();

                MenuItem mItem = new MenuItem(GlobalResources.OpenEllipsis, new System.EventHandler(menuItem_Open));
                contextMenu.MenuItems.Add(mItem); 

                mItem = new MenuItem("-");
                contextMenu.MenuItems.Add(mItem); 

                // Tag 0 marks the literal entry. Tag 1 marks config fields, which menuItem_Click
                // wraps in a fields[...] expression.
                mItem = new MenuItem("name");
                mItem.Tag = 0;
                mItem.Enabled = true;
                contextMenu.MenuItems.Add(mItem); 
                mItem.Click += new System.EventHandler(this.menuItem_Click);

                foreach (DrareNo.Base.Type type in _config.Types)
                {
                    foreach (Field field in type.Fields)
                    {
                        mItem = new MenuItem(type.Name + "." + field.Label);
                        mItem.Tag = 1;
                        mItem.Enabled = true;
                        contextMenu.MenuItems.Add(mItem);
                        mItem.Click += new System.EventHandler(this.menuItem_Click);
                    }
                }

                mItem = new MenuItem("-");
                contextMenu.MenuItems.Add(mItem); 

                mItem = new MenuItem(GlobalResources.ClearEllipsis, new System.EventHandler(menuItem_Clear));
                contextMenu.MenuItems.Add(mItem); 

                contextMenu.Show(ctlIndexFields, p);
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        /// <summary>
        /// Passes the row's current value to the scripting dialog and, on OK, puts dlg.Value into
        /// the row. The rule changes only later, when OK is pressed on this dialog.
        /// </summary>
        private void menuItem_Open(object sender, System.EventArgs e)
        {
            try
            {
                if (ctlIndexFields.SelectedItems.Count < 1)
                {
                    return;
                }
                int Index = ctlIndexFields.SelectedItems[0].Index;
                string question = ctlIndexFields.SelectedItems[0].Name;

                DlgScripting dlg = new DlgScripting();
                dlg.Init(_config, question);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // clear and add the new one
                    ListViewItem matchingItem = new ListViewItem();
                    // A new item is built instead of editing the old one because a row without a
                    // stored value has no third subitem to overwrite. SubItems[1] is the type
                    // column.
                    matchingItem.Tag = ctlIndexFields.SelectedItems[0].Tag;
                    matchingItem.Text = ctlIndexFields.SelectedItems[0].Text;
                    matchingItem.Name = dlg.Value;
                    matchingItem.ImageIndex = ctlIndexFields.SelectedItems[0].ImageIndex;
                    matchingItem.SubItems.Add(ctlIndexFields.SelectedItems[0].SubItems[1].Text);
                    matchingItem.SubItems.Add(dlg.Value); 
                    ctlIndexFields.Items.RemoveAt(Index);
                    ctlIndexFields.Items.Insert(Index, matchingItem); 
                }
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        /// <summary>
        /// Sets the row value from the clicked menu text. Example: the Tag 1 entry Invoice.Number
        /// gives fields["Invoice.Number"], while the Tag 0 entry gives the plain text name.
        /// </summary>
        private void menuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (ctlIndexFields.SelectedItems.Count < 1)
                {
                    return;
                }
                int Index = ctlIndexFields.SelectedItems[0].Index;

                MenuItem mItem = (MenuItem)sender;
                string value = mItem.Text;
                if ((int)mItem.Tag > 0)
                {
                    value = "fields[\"" + mItem.Text + "\"]";
                }

                // clear and add the new one
                ListViewItem matchingItem = new ListViewItem();
                matchingItem.Tag = ctlIndexFields.SelectedItems[0].Tag;
                matchingItem.Text = ctlIndexFields.SelectedItems[0].Text;
                matchingItem.Name = value;
                matchingItem.ImageIndex = ctlIndexFields.SelectedItems[0].ImageIndex;
                matchingItem.SubItems.Add(ctlIndexFields.SelectedItems[0].SubItems[1].Text);
                matchingItem.SubItems.Add(value);
                ctlIndexFields.Items.RemoveAt(Index);
                ctlIndexFields.Items.Insert(Index, matchingItem);
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        /// <summary>
        /// Blanks the selected row and, unlike Open and the value entries, writes the whole list
        /// back into the rule's Fields at once. The cleared value is therefore gone from the rule
        /// even if the dialog is then cancelled.
        /// </summary>
        private void menuItem_Clear(object sender, System.EventArgs e)
        {
            try
            {
                if (ctlIndexFields.SelectedItems.Count < 1)
                {
                    return;
                }
                int Index = ctlIndexFields.SelectedItems[0].Index;

                // clear and add the new one
                ListViewItem matchingItem = new ListViewItem();
                matchingItem.Tag = ctlIndexFields.SelectedItems[0].Tag;
                matchingItem.Text = ctlIndexFields.SelectedItems[0].Text;
                matchingItem.Name = "";
                matchingItem.ImageIndex = ctlIndexFields.SelectedItems[0].ImageIndex;
                matchingItem.SubItems.Add(ctlIndexFields.SelectedItems[0].SubItems[1].Text);
                ctlIndexFields.Items.RemoveAt(Index);
                ctlIndexFields.Items.Insert(Index, matchingItem);

                // Only rows with a non-empty Name become rule fields, keyed by the field Id held
                // in Tag.
                _rule.Fields.Clear();
                foreach (ListViewItem item in ctlIndexFields.Items)
                {
                    string fieldLabel = (string)item.Tag;
                    string fieldValue = item.Name;
                    if (fieldValue.Length > 0) 
                    {
                        DrareNo.Base.Field field = 
                            new DrareNo.Base.Field(fieldLabel, fieldValue);
                        _rule.Fields.Add(field);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        /// <summary>
        /// Closes by disposing the form without writing Overwrite or Fields. Type and class changes
        /// already made in the combo handlers stay in the rule.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        /// <summary>
        /// Fields is rebuilt from scratch, so rows left blank drop their previous value from the
        /// rule. If no radio button is checked, Overwrite keeps its old value.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            _rule.Fields.Clear();
            if (ctlOverwriteNever.Checked == true)
            {
                _rule.Overwrite = ConfigBase.OverWrite.NEVER;
            }
            else if (ctlOverwriteIgnore.Checked == true)
            {
                _rule.Overwrite = ConfigBase.OverWrite.IGNORE;
            }
            else if (ctlOverwriteRename.Checked == true)
            {
                _rule.Overwrite = ConfigBase.OverWrite.RENAME;
            }
            else if (ctlOverwriteUpdate.Checked == true)
            {
                _rule.Overwrite = ConfigBase.OverWrite.UPDATE;
            }

            // Every row is read, including rows filled by the menu or the scripting dialog since
            // the last listing.
            foreach (ListViewItem item in ctlIndexFields.Items)
            {
                string fieldLabel = (string)item.Tag;
                string fieldValue = item.Name;
                if (fieldValue.Length > 0)
                {
                    DrareNo.Base.Field field =
                        new DrareNo.Base.Field(fieldLabel, fieldValue);
                    _rule.Fields.Add(field);
                }
            }

            DialogResult = DialogResult.OK;
            Dispose();
        }

        private void ClearItems()
        {
            ClearIndexFields();
        }

        /// <summary>
        /// Runs only on a user pick. Example: picking the third type stores _objectTypes[2].Id in
        /// the rule and reloads the classes. If the rule's class is not among them, the first class
        /// is selected and its Id stored. If the new type has no classes, ObjectClass keeps its old
        /// Id while the field list comes up empty.
        /// </summary>
        private void ctlObjectTypes_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                int i = ctlObjectTypes.SelectedIndex;
                _rule.ObjectType = _objectTypes[i].Id;

                EnumObjectClasses();
                if (ctlObjectClasses.SelectedIndex < 0 && _objectClasses.Count > 0)
                {
                    ctlObjectClasses.SelectedIndex = 0;
                }
                if (ctlObjectClasses.SelectedIndex > -1)
                {
                    _rule.ObjectClass = _objectClasses[ctlObjectClasses.SelectedIndex].Id;
                }
                EnumIndexFields();
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        /// <summary>
        /// Stores the picked class Id and reloads the fields, showing values from rule fields whose
        /// Labels match the new class's field Ids.
        /// </summary>
        private void ctlObjectClasses_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                int i = ctlObjectClasses.SelectedIndex;
                _rule.ObjectClass = _objectClasses[i].Id;

                EnumIndexFields();
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns imageList1, before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two tab pages, the overwrite radio group and the buttons, and wires the
        /// combo, list and button events to the handlers above. Both OK buttons share one handler,
        /// as do both Cancel buttons, and imageList1 supplies the field icons by index.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgRule));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.contextMenu = new System.Windows.Forms.ContextMenu();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.ctlOverwriteUpdate = new System.Windows.Forms.RadioButton();
            this.ctlOverwriteRename = new System.Windows.Forms.RadioButton();
            this.ctlOverwriteIgnore = new System.Windows.Forms.RadioButton();
            this.ctlOverwriteNever = new System.Windows.Forms.RadioButton();
            this.lblOverwrite = new System.Windows.Forms.Label();
            this.ctlObjectClasses = new System.Windows.Forms.ComboBox();
            this.lblObjectClass = new System.Windows.Forms.Label();
            this.ctlObjectTypes = new System.Windows.Forms.ComboBox();
            this.lblObjectType = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.ctlIndexFields = new System.Windows.Forms.ListView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnClear = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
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
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(16, 15);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(492, 295);
            this.tabControl1.TabIndex = 12;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.ctlOverwriteUpdate);
            this.tabPage1.Controls.Add(this.ctlOverwriteRename);
            this.tabPage1.Controls.Add(this.ctlOverwriteIgnore);
            this.tabPage1.Controls.Add(this.ctlOverwriteNever);
            this.tabPage1.Controls.Add(this.lblOverwrite);
            this.tabPage1.Controls.Add(this.ctlObjectClasses);
            this.tabPage1.Controls.Add(this.lblObjectClass);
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
            // ctlOverwriteUpdate
            // 
            this.ctlOverwriteUpdate.AutoSize = true;
            this.ctlOverwriteUpdate.Location = new System.Drawing.Point(175, 132);
            this.ctlOverwriteUpdate.Name = "ctlOverwriteUpdate";
            this.ctlOverwriteUpdate.Size = new System.Drawing.Size(81, 17);
            this.ctlOverwriteUpdate.TabIndex = 36;
            this.ctlOverwriteUpdate.TabStop = true;
            this.ctlOverwriteUpdate.Text = "Add version";
            this.ctlOverwriteUpdate.UseVisualStyleBackColor = true;
            // 
            // ctlOverwriteRename
            // 
            this.ctlOverwriteRename.AutoSize = true;
            this.ctlOverwriteRename.Location = new System.Drawing.Point(175, 109);
            this.ctlOverwriteRename.Name = "ctlOverwriteRename";
            this.ctlOverwriteRename.Size = new System.Drawing.Size(65, 17);
            this.ctlOverwriteRename.TabIndex = 35;
            this.ctlOverwriteRename.TabStop = true;
            this.ctlOverwriteRename.Text = "Rename";
            this.ctlOverwriteRename.UseVisualStyleBackColor = true;
            // 
            // ctlOverwriteIgnore
            // 
            this.ctlOverwriteIgnore.AutoSize = true;
            this.ctlOverwriteIgnore.Location = new System.Drawing.Point(175, 86);
            this.ctlOverwriteIgnore.Name = "ctlOverwriteIgnore";
            this.ctlOverwriteIgnore.Size = new System.Drawing.Size(55, 17);
            this.ctlOverwriteIgnore.TabIndex = 34;
            this.ctlOverwriteIgnore.TabStop = true;
            this.ctlOverwriteIgnore.Text = "Ignore";
            this.ctlOverwriteIgnore.UseVisualStyleBackColor = true;
            // 
            // ctlOverwriteNever
            // 
            this.ctlOverwriteNever.AutoSize = true;
            this.ctlOverwriteNever.Location = new System.Drawing.Point(175, 63);
            this.ctlOverwriteNever.Name = "ctlOverwriteNever";
            this.ctlOverwriteNever.Size = new System.Drawing.Size(54, 17);
            this.ctlOverwriteNever.TabIndex = 33;
            this.ctlOverwriteNever.TabStop = true;
            this.ctlOverwriteNever.Text = "Never";
            this.ctlOverwriteNever.UseVisualStyleBackColor = true;
            // 
            // lblOverwrite
            // 
            this.lblOverwrite.AutoSize = true;
            this.lblOverwrite.Location = new System.Drawing.Point(6, 65);
            this.lblOverwrite.Name = "lblOverwrite";
            this.lblOverwrite.Size = new System.Drawing.Size(52, 13);
            this.lblOverwrite.TabIndex = 32;
            this.lblOverwrite.Text = "Overwrite";
            // 
            // ctlObjectClasses
            // 
            this.ctlObjectClasses.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctlObjectClasses.FormattingEnabled = true;
            this.ctlObjectClasses.Location = new System.Drawing.Point(175, 36);
            this.ctlObjectClasses.Name = "ctlObjectClasses";
            this.ctlObjectClasses.Size = new System.Drawing.Size(185, 21);
            this.ctlObjectClasses.TabIndex = 31;
            this.ctlObjectClasses.SelectionChangeCommitted += new System.EventHandler(this.ctlObjectClasses_SelectionChangeCommitted);
            // 
            // lblObjectClass
            // 
            this.lblObjectClass.Location = new System.Drawing.Point(6, 39);
            this.lblObjectClass.Name = "lblObjectClass";
            this.lblObjectClass.Size = new System.Drawing.Size(121, 13);
            this.lblObjectClass.TabIndex = 30;
            this.lblObjectClass.Text = "Object class";
            // 
            // ctlObjectTypes
            // 
            this.ctlObjectTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctlObjectTypes.FormattingEnabled = true;
            this.ctlObjectTypes.Location = new System.Drawing.Point(175, 8);
            this.ctlObjectTypes.Margin = new System.Windows.Forms.Padding(4);
            this.ctlObjectTypes.Name = "ctlObjectTypes";
            this.ctlObjectTypes.Size = new System.Drawing.Size(185, 21);
            this.ctlObjectTypes.TabIndex = 10;
            this.ctlObjectTypes.SelectionChangeCommitted += new System.EventHandler(this.ctlObjectTypes_SelectionChangeCommitted);
            // 
            // lblObjectType
            // 
            this.lblObjectType.Location = new System.Drawing.Point(6, 11);
            this.lblObjectType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblObjectType.Name = "lblObjectType";
            this.lblObjectType.Size = new System.Drawing.Size(161, 16);
            this.lblObjectType.TabIndex = 9;
            this.lblObjectType.Text = "Object type";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.ctlIndexFields);
            this.tabPage2.Controls.Add(this.btnClear);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(4);
            this.tabPage2.Size = new System.Drawing.Size(484, 269);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Fields";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // ctlIndexFields
            // 
            this.ctlIndexFields.FullRowSelect = true;
            this.ctlIndexFields.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ctlIndexFields.Location = new System.Drawing.Point(13, 7);
            this.ctlIndexFields.Margin = new System.Windows.Forms.Padding(4);
            this.ctlIndexFields.MultiSelect = false;
            this.ctlIndexFields.Name = "ctlIndexFields";
            this.ctlIndexFields.Size = new System.Drawing.Size(459, 255);
            this.ctlIndexFields.SmallImageList = this.imageList1;
            this.ctlIndexFields.TabIndex = 0;
            this.ctlIndexFields.UseCompatibleStateImageBehavior = false;
            this.ctlIndexFields.View = System.Windows.Forms.View.Details;
            this.ctlIndexFields.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ctlIndexFields_MouseUp);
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
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(373, 271);
            this.btnClear.Margin = new System.Windows.Forms.Padding(4);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(100, 28);
            this.btnClear.TabIndex = 2;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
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
            // DlgRule
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(521, 359);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(798, 731);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(131, 115);
            this.Name = "DlgRule";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Object Mapping";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
