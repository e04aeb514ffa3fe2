/*
 * Implements a modal Windows Forms dialog that edits one mapping rule: the table name, an SQL
 * command and a list of label/value field pairs. Init copies the rule into the controls and must
 * run before the dialog is shown, because every handler relies on the fields it sets. The list
 * rows carry each mapping value in ListViewItem.Name, and the third column only displays it. The
 * context menu, the scripting dialog and label editing change rows in place. Only the OK button
 * writes the rows back into the rule.
 */
using DrareNo.Base;
using System;
using System.Windows.Forms;

namespace DrareNo.ODBC
{
    class DlgRuleOdbcBob50 : Form
    {
        /// <summary>
        /// Supplies the document types whose fields are offered in the context menu.
        /// </summary>
        Config _config;
        /// <summary>
        /// The caller's rule object. OK mutates it directly and Cancel leaves it untouched.
        /// </summary>
        Config.Rule _rule;
        /// <summary>
        /// Its Type restricts which document types' fields the context menu lists.
        /// </summary>
        Config.RuleSet _ruleSet;
        private System.ComponentModel.IContainer components;
        private Button btnOk;
        private Button btnCancel;
        private ContextMenu contextMenu;
        private ImageList imageList1;
        private TabPage tabPage1;
        private ListView ctlIndexFields;
        private Button btnClear;
        private Label label6;
        private TabControl tabControl1;
        private TextBox ctlObjectType;
        private Button btnDelete;
        private Button btnAdd;
        private TabPage tabPage2;
        private Label label1;
        private TextBox ctlCommand;

        public DlgRuleOdbcBob50()
        {
            InitializeComponent();
        }

        public void Init(Config config, Config.Connection connection, Config.RuleSet ruleSet, Config.Rule rule)
        {
            _config = config;
            _ruleSet = ruleSet;
            _rule = rule;
            ctlCommand.Text = rule.Command;
            ctlObjectType.Text = rule.ObjectType;
            // Initialize component for the mapping table
            ctlIndexFields.View = View.Details;
            // A width of -2 makes the Value column size itself to its header.
            ctlIndexFields.Columns.Add(GlobalResources.Label, 100, HorizontalAlignment.Left);
            ctlIndexFields.Columns.Add(GlobalResources.Type, 80, HorizontalAlignment.Left);
            ctlIndexFields.Columns.Add(GlobalResources.Value, -2, HorizontalAlignment.Left);
            // ImageIndex 6 is the field icon in imageList1. The Type column always shows the
            // placeholder "unknown", and later row replacements carry it over unchanged.
            foreach (Field field in rule.Fields)
            {
                ListViewItem item = new ListViewItem(field.Label)
                {
                    ImageIndex = 6
                };
                item.SubItems.Add("unknown");
                item.SubItems.Add(field.Value);
                // Name is the value OK saves. The subitem only mirrors it for display.
                item.Name = field.Value;
                ctlIndexFields.Items.Add(item);
            }
            ctlIndexFields.LabelEdit = true;
        }

        private void ctlIndexFields_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Only a right-click opens the menu. The menu acts on the currently selected row,
                // not necessarily the row under the cursor.
                if (e.Button != MouseButtons.Right) return;
                System.Drawing.Point point = new System.Drawing.Point(e.X, e.Y);
                // Populate the context menu
                contextMenu.MenuItems.Clear();
                MenuItem item = new MenuItem(GlobalResources.OpenEllipsis, new EventHandler(menuItem_Open));
                contextMenu.MenuItems.Add(item);
                item = new MenuItem("-");
                contextMenu.MenuItems.Add(item);
                // Tag 0 marks a literal value. Clicking it stores the plain text "name".
                item = new MenuItem("name")
                {
                    Tag = 0,
                    Enabled = true
                };
                contextMenu.MenuItems.Add(item);
                item.Click += new EventHandler(menuItem_Click);
                // Add document type fields
                foreach (DrareNo.Base.Type type in _config.Types)
                {
                    // An empty rule-set type offers the fields of every type. Otherwise only the
                    // type whose name matches exactly (ordinal comparison) is listed.
                    if ((_ruleSet.Type.Length == 0) || (string.CompareOrdinal(_ruleSet.Type, type.Name) == 0))
                    {
                        foreach (Field field in type.Fields)
                        {
                            // Tag 1 marks a document-type field. For type "Invoice" and field
                            // "Number" the menu shows "Invoice.Number".
                            item = new MenuItem(type.Name + "." + field.Label)
                            {
                                Tag = 1,
                                Enabled = true
                            };
                            contextMenu.MenuItems.Add(item);
                            item.Click += new EventHandler(menuItem_Click);
                        }
                    }
                }
                contextMenu.Show(ctlIndexFields, point);
            }
            catch (Exception exception)
            {
                Logger.TraceException(exception);
            }
        }

        private void menuItem_Open(object sender, EventArgs e)
        {
            try
            {
                // With no row selected there is nothing to edit, so the handler does nothing.
                if (ctlIndexFields.SelectedItems.Count < 1)
                {
                    return;
                }
                int Index = ctlIndexFields.SelectedItems[0].Index;
                string Value = ctlIndexFields.SelectedItems[0].Name;
                DlgScripting dlg = new DlgScripting();
                // The scripting dialog starts from the row's current value, and its Value becomes
                // the new mapping when the user accepts.
                dlg.Init(_config, Value);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    ListViewItem item = new ListViewItem()
                    {
                        Tag = ctlIndexFields.SelectedItems[0].Tag,
                        Text = ctlIndexFields.SelectedItems[0].Text,
                        Name = dlg.Value,
                        ImageIndex = ctlIndexFields.SelectedItems[0].ImageIndex
                    };
                    item.SubItems.Add(ctlIndexFields.SelectedItems[0].SubItems[1].Text);
                    item.SubItems.Add(dlg.Value);
                    // The row is rebuilt at the same index rather than edited, which keeps its
                    // label, icon, Tag and Type text. The new row is not selected afterwards.
                    ctlIndexFields.Items.RemoveAt(Index);
                    ctlIndexFields.Items.Insert(Index, item);
                }
            }
            catch (Exception exception)
            {
                Logger.TraceException(exception);
            }
        }

        private void menuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (ctlIndexFields.SelectedItems.Count < 1)
                {
                    return;
                }
                int Index = ctlIndexFields.SelectedItems[0].Index;
                MenuItem item = (MenuItem)sender;
                string Value = item.Text;
                // Type fields are wrapped as an indexer expression, so "Invoice.Number" is stored
                // as fields["Invoice.Number"]. The "name" entry is stored as-is.
                if (((int)item.Tag) > 0)
                {
                    Value = "fields[\"" + item.Text + "\"]";
                }
                ListViewItem fieldItem = new ListViewItem()
                {
                    Tag = ctlIndexFields.SelectedItems[0].Tag,
                    Text = ctlIndexFields.SelectedItems[0].Text,
                    Name = Value,
                    ImageIndex = ctlIndexFields.SelectedItems[0].ImageIndex
                };
                fieldItem.SubItems.Add(ctlIndexFields.SelectedItems[0].SubItems[1].Text);
                fieldItem.SubItems.Add(Value);
                ctlIndexFields.Items.RemoveAt(Index);
                ctlIndexFields.Items.Insert(Index, fieldItem);
            }
            catch (Exception exception)
            {
                Logger.TraceException(exception);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without copying anything back, so the rule keeps its original contents.
            Dispose();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            _rule.ObjectType = ctlObjectType.Text;
            // Every rule saved by this dialog gets this fixed object class, whatever it held
            // before.
            _rule.ObjectClass = "sage:bob50";
            _rule.Command = ctlCommand.Text;
            // Fields are rebuilt from scratch in list order, so deletions and reordering carry
            // through to the rule.
            _rule.Fields.Clear();
            for(int i = 0; i < ctlIndexFields.Items.Count; i++)
            {
                string label = ctlIndexFields.Items[i].Text;
                string value = ctlIndexFields.Items[i].Name;
                // Rows with an empty value are dropped. A row added with Add and never assigned a
                // value is therefore discarded on OK.
                if ((value.Length > 0))
                {
                    _rule.Fields.Add(new Field(label, value));
                }
            }
            DialogResult = DialogResult.OK;
            Dispose();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The new row has an empty Name, so it is not saved until a value is picked from the
            // menu or the scripting dialog.
            ListViewItem item = new ListViewItem("new item")
            {
                ImageIndex = 6
            };
            item.SubItems.Add("unknown");
            item.SubItems.Add("");
            item.Name = "";
            ctlIndexFields.Items.Add(item);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            int Index;
            // MultiSelect is off, so at most one row is selected and only that row is removed.
            Index = ctlIndexFields.SelectedIndices.Count;
            if (Index < 1) { return; }
            Index = ctlIndexFields.SelectedIndices[0];
            ctlIndexFields.Items.RemoveAt(Index);
        }

        private void ctlIndexFields_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            // Leaves editing allowed. The edited text becomes the row's label, which OK saves as
            // the field label.
            e.CancelEdit = false;
        }

        private void ctlIndexFields_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
        }

        private void ctlIndexFields_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (ctlIndexFields.SelectedItems.Count < 1)
            {
                return;
            }
            int Index = ctlIndexFields.SelectedItems[0].Index;
            // Double-clicking starts in-place editing of the selected row's label.
            ctlIndexFields.Items[Index].BeginEdit();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // components owns imageList1, so disposing it releases the row icons.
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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgRuleOdbcBob50));
            btnOk = new Button();
            btnCancel = new Button();
            contextMenu = new ContextMenu();
            imageList1 = new ImageList(components);
            tabPage1 = new TabPage();
            btnDelete = new Button();
            btnAdd = new Button();
            ctlObjectType = new TextBox();
            ctlIndexFields = new ListView();
            btnClear = new Button();
            label6 = new Label();
            tabControl1 = new TabControl();
            tabPage2 = new TabPage();
            ctlCommand = new TextBox();
            label1 = new Label();
            tabPage1.SuspendLayout();
            tabControl1.SuspendLayout();
            tabPage2.SuspendLayout();
            SuspendLayout();
            // 
            // btnOk
            // 
            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOk.Location = new System.Drawing.Point(300, 374);
            btnOk.Margin = new Padding(4);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(100, 28);
            btnOk.TabIndex = 7;
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new EventHandler(btnOk_Click);
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Location = new System.Drawing.Point(408, 374);
            btnCancel.Margin = new Padding(4);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(100, 28);
            btnCancel.TabIndex = 8;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // imageList1
            // 
            imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            imageList1.TransparentColor = System.Drawing.Color.Lime;
            imageList1.Images.SetKeyName(0, "ruleset_16x16.bmp");
            imageList1.Images.SetKeyName(1, "cabinet_16x16.bmp");
            imageList1.Images.SetKeyName(2, "folder_closed_16x16.bmp");
            imageList1.Images.SetKeyName(3, "folder_open_16x16.bmp");
            imageList1.Images.SetKeyName(4, "document_16x16.bmp");
            imageList1.Images.SetKeyName(5, "file_16x16.bmp");
            imageList1.Images.SetKeyName(6, "field_16x16.bmp");
            imageList1.Images.SetKeyName(7, "field_special_16x16.bmp");
            // 
            // tabPage1
            // 
            tabPage1.Controls.Add(btnDelete);
            tabPage1.Controls.Add(btnAdd);
            tabPage1.Controls.Add(ctlObjectType);
            tabPage1.Controls.Add(ctlIndexFields);
            tabPage1.Controls.Add(btnClear);
            tabPage1.Controls.Add(label6);
            tabPage1.Location = new System.Drawing.Point(4, 25);
            tabPage1.Margin = new Padding(4);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new Padding(4);
            tabPage1.Size = new System.Drawing.Size(484, 309);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "Generalities";
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // btnDelete
            // 
            btnDelete.Location = new System.Drawing.Point(120, 271);
            btnDelete.Margin = new Padding(4);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new System.Drawing.Size(100, 28);
            btnDelete.TabIndex = 15;
            btnDelete.Text = "Delete";
            btnDelete.UseVisualStyleBackColor = true;
            btnDelete.Click += new EventHandler(btnDelete_Click);
            // 
            // btnAdd
            // 
            btnAdd.Location = new System.Drawing.Point(12, 271);
            btnAdd.Margin = new Padding(4);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new System.Drawing.Size(100, 28);
            btnAdd.TabIndex = 14;
            btnAdd.Text = "Add";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += new EventHandler(btnAdd_Click);
            // 
            // ctlObjectType
            // 
            ctlObjectType.Location = new System.Drawing.Point(290, 20);
            ctlObjectType.Name = "ctlObjectType";
            ctlObjectType.Size = new System.Drawing.Size(181, 22);
            ctlObjectType.TabIndex = 13;
            // 
            // ctlIndexFields
            // 
            ctlIndexFields.FullRowSelect = true;
            ctlIndexFields.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            ctlIndexFields.LabelEdit = true;
            ctlIndexFields.Location = new System.Drawing.Point(12, 51);
            ctlIndexFields.Margin = new Padding(4);
            ctlIndexFields.MultiSelect = false;
            ctlIndexFields.Name = "ctlIndexFields";
            ctlIndexFields.Size = new System.Drawing.Size(459, 212);
            ctlIndexFields.SmallImageList = imageList1;
            ctlIndexFields.TabIndex = 11;
            ctlIndexFields.UseCompatibleStateImageBehavior = false;
            ctlIndexFields.View = View.Details;
            ctlIndexFields.MouseDoubleClick += ctlIndexFields_MouseDoubleClick;
            ctlIndexFields.AfterLabelEdit += ctlIndexFields_AfterLabelEdit;
            ctlIndexFields.MouseUp += ctlIndexFields_MouseUp;
            ctlIndexFields.BeforeLabelEdit += new LabelEditEventHandler(ctlIndexFields_BeforeLabelEdit);
            // 
            // btnClear
            // 
            btnClear.Location = new System.Drawing.Point(372, 272);
            btnClear.Margin = new Padding(4);
            btnClear.Name = "btnClear";
            btnClear.Size = new System.Drawing.Size(100, 28);
            btnClear.TabIndex = 12;
            btnClear.Text = "Clear";
            btnClear.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            label6.Location = new System.Drawing.Point(111, 19);
            label6.Margin = new Padding(4, 0, 4, 0);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(161, 24);
            label6.TabIndex = 9;
            label6.Text = "Table";
            label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Location = new System.Drawing.Point(16, 15);
            tabControl1.Margin = new Padding(4);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(492, 338);
            tabControl1.TabIndex = 12;
            // 
            // tabPage2
            // 
            tabPage2.Controls.Add(label1);
            tabPage2.Controls.Add(ctlCommand);
            tabPage2.Location = new System.Drawing.Point(4, 25);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new Padding(3);
            tabPage2.Size = new System.Drawing.Size(484, 309);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "Advanced";
            tabPage2.UseVisualStyleBackColor = true;
            // 
            // ctlCommand
            // 
            ctlCommand.Location = new System.Drawing.Point(6, 33);
            ctlCommand.Multiline = true;
            ctlCommand.Name = "ctlCommand";
            ctlCommand.Size = new System.Drawing.Size(472, 270);
            ctlCommand.TabIndex = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(6, 8);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(105, 17);
            label1.TabIndex = 1;
            label1.Text = "SQL command:";
            // 
            // DlgRuleSQL
            // 
            AcceptButton = btnOk;
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            ClientSize = new System.Drawing.Size(521, 409);
            Controls.Add(tabControl1);
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Margin = new Padding(4);
            MaximizeBox = false;
            MaximumSize = new System.Drawing.Size(798, 731);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(131, 115);
            Name = "DlgRuleSQL";
            ShowIcon = false;
            SizeGripStyle = SizeGripStyle.Hide;
            Text = "Object Mapping";
            tabPage1.ResumeLayout(false);
            tabPage1.PerformLayout();
            tabControl1.ResumeLayout(false);
            tabPage2.ResumeLayout(false);
            tabPage2.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
