/*
 * Edits one mapping rule in a modal Windows Forms dialog. Init copies the rule's path, object
 * type, naming expressions, anchor and overwrite mode into the controls, then lists the index
 * fields of the rule's folder. The user sets a value expression per index field through a context
 * menu or a scripting dialog. The list row's Name carries that expression and its Tag carries the
 * field id. On OK, btnOK_Click writes everything back into the same Config.Rule object. Init must
 * run before the dialog is shown, because every handler reads the fields it sets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DrareNo.Base;

namespace DrareNo.ContentServer
{
    internal class DlgRule : Form
    {
        #region Properties

        /// <summary>
        /// Set only by Init. _rule is edited in place: Browse changes its path at once, and the
        /// other values change on OK.
        /// </summary>
        private Config _config;
        private Config.Connection _connection;
        private Config.Rule _rule;

        private List<ObjectType> _objectTypes;
        /// <summary>
        /// Rebuilt on each ListIndexFields call. It is empty when the rule has no path.
        /// </summary>
        private List<IndexField> _indexFields;

        /// <summary>
        /// One menu reused for the list. Its items are cleared and rebuilt on every right-click.
        /// </summary>
        private readonly ContextMenu _ctxMenu = new ContextMenu();

        internal ImageList ImgList;

        internal Button btnClear;
        internal TabPage TabPage2;
        internal ListView lstIndexFields;
        internal Panel Panel2;
        internal RadioButton rdoYes;
        internal RadioButton rdoNo;
        internal ComboBox cboAnchor;
        internal Label lblAnchor;
        internal Label lblOverwrite;
        internal Button btnCancel;
        internal Button btnOK;
        internal TabControl tabControl;
        internal TabPage TabPage1;
        internal ComboBox cboNickname;
        internal Label lblNickname;
        internal ComboBox cboComment;
        internal Label lblComment;
        internal Button btnBrowse;
        internal ComboBox cboObject;
        internal ComboBox cboName;
        internal Label lblName;
        internal Label lblObject;
        internal TextBox txtPath;
        internal Label lblPath;

        private IContainer components = null;

        #endregion

        #region Constructors

        public DlgRule()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        #region Init

        /// <summary>
        /// cboObject is filled before the EnumCbo calls, because EnumCbo offers the document-only
        /// entries by checking cboObject.Text. If rule.ObjectType matches no type name, nothing is
        /// selected and that text stays empty.
        /// </summary>
        public void Init(Config config, Config.Connection connection, Config.RuleSet ruleSet, Config.Rule rule)
        {
            _config = config;
            _connection = connection;
            _rule = rule;

            txtPath.Text = connection.GetPath(rule.Path);

            _objectTypes = connection.GetObjectTypes(rule.Path);
            foreach (var destType in _objectTypes)
            {
                var i = cboObject.Items.Add(destType.Name);
                if (destType.Name == rule.ObjectType) cboObject.SelectedIndex = i;
            }

            EnumCbo(ref cboName, rule.Name);
            EnumCbo(ref cboComment, rule.Comment);
            EnumCbo(ref cboNickname, rule.Nickname);

            // Anchor
            cboAnchor.Items.Add("");
            cboAnchor.Items.Add("ObjectId");
            cboAnchor.Items.Add("Nickname");

            // Any anchor other than "ObjectId" or "Nickname", including null, selects the blank
            // first entry. btnOK_Click then saves it back as "".
            switch (rule.Anchor)
            {
                case "ObjectId":
                    cboAnchor.SelectedIndex = 1;
                    break;
                case "Nickname":
                    cboAnchor.SelectedIndex = 2;
                    break;
                default:
                    cboAnchor.SelectedIndex = 0;
                    break;
            }

            // Sets the overwrite label for the current type. Types other than Folder and Document
            // keep the designer's "Update" text.
            if (cboObject.Text == "Folder")
                rdoYes.Text = GlobalResources.Update;
            else if (cboObject.Text == "Document")
                rdoYes.Text = GlobalResources.AddVersion;

            // Every mode other than Always, whatever its value, checks the "No" button.
            rdoYes.Checked = rule.Overwrite == ConfigBase.OverWrite.Always;
            rdoNo.Checked = !(rule.Overwrite == ConfigBase.OverWrite.Always);

            lstIndexFields.Columns.Add(GlobalResources.Label, 250, HorizontalAlignment.Left);
            lstIndexFields.Columns.Add(GlobalResources.Type, 80, HorizontalAlignment.Left);
            // A width of -2 makes the last column size itself to the remaining width of the list.
            lstIndexFields.Columns.Add(GlobalResources.Value, -2, HorizontalAlignment.Left);

            // Passes false, so values already stored in the rule are shown rather than blanked.
            EnumIndexFields();
        }

        #endregion

        #region "00 - Generalities" related

        private void ClearIndexFields()
        {
            ListIndexFields(true);
        }

        private void EnumIndexFields()
        {
            ListIndexFields(false);
        }

        /// <summary>
        /// Fills a naming combo with two fixed expressions, two more for documents, then one entry
        /// per field of every configured type. For example, type "Invoice" with field "Number" adds
        /// fields["Invoice.Number"]. The combo is editable, so the stored value is shown even when
        /// it is not in the list.
        /// </summary>
        private void EnumCbo(ref ComboBox cbo, string value)
        {
            cbo.Items.Clear();

            cbo.Items.Add("name");
            cbo.Items.Add("name + \"_\" + counter");

            if (cboObject.Text == "Document")
            {
                cbo.Items.Add("name + extension");
                cbo.Items.Add("filename");
            }

            foreach (var type in _config.Types)
                foreach (var field in type.Fields)
                    cbo.Items.Add("fields[\"" + type.Name + "." + field.Label + "\"]");

            cbo.Text = value;
        }

        #endregion

        #region "01 - Fields" related

        /// <summary>
        /// For each index field of the rule's folder, it shows the name, with "*" if the field is
        /// required, and the type. A rule field whose Label equals the field id supplies the value
        /// column and the row's Name, which btnOK_Click reads. With clear set, matched rows get "".
        /// Unmatched rows get no value column and an empty Name. Errors go to _config.Err and may
        /// leave the list partly filled.
        /// </summary>
        private void ListIndexFields(bool clear)
        {
            lstIndexFields.Items.Clear();
            try
            {
                _indexFields = new List<IndexField>();

                var path = _rule.Path;
                if (path.Length > 0)
                {
                    _indexFields = _connection.GetIndexFields(path);
                    foreach (var field in _indexFields)
                    {
                        var label = field.Name;
                        if (field.Required)
                            label += "*";

                        var li = new ListViewItem(label)
                        {
                            Tag = field.Id,
                            ImageIndex = GetIcon(field)
                        };

                        li.SubItems.Add(field.Type);

                        foreach (var ruleField in _rule.Fields)
                            if (field.Id.Equals(ruleField.Label))
                            {
                                var value = clear ? "" : ruleField.Value;

                                li.SubItems.Add(value);
                                li.Name = value;

                                break;
                            }

                        lstIndexFields.Items.Add(li);
                    }
                }
            }
            catch (Exception e)
            {
                _config.Err(ErrorCode.GenericError, "DrareNo.ContentServer.DlgRule.ListIndexFields", e);
            }
        }

        private int GetIcon(IndexField field)
        {
            // The indexes point into ImgList: 3 is "field-req.png" and 2 is "field.png".
            if (field.Required) return 3;

            return 2;
        }

        #endregion

        #region Events

        #region 01 - Fields related

        /// <summary>
        /// Replaces the rule's field list with one Field per row that has a non-empty Name. Rows
        /// that were cleared or never matched are dropped from the rule.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            _rule.Name = cboName.Text;
            _rule.ObjectType = cboObject.Text;
            _rule.Comment = cboComment.Text;
            _rule.Nickname = cboNickname.Text;
            _rule.Overwrite = rdoYes.Checked ? ConfigBase.OverWrite.Always : ConfigBase.OverWrite.Never;
            _rule.Anchor = cboAnchor.Text;

            _rule.Fields.Clear();
            foreach (ListViewItem li in lstIndexFields.Items)
            {
                // Tag holds the field id stored by ListIndexFields, and it becomes the saved
                // Field's label.
                var label = (string)li.Tag;
                var value = li.Name;

                if (value.Length <= 0)
                    continue;

                _rule.Fields.Add(new Field(label, value));
            }

            DialogResult = DialogResult.OK;
            Dispose();
        }

        /// <summary>
        /// The new folder is written to _rule before OK, and its index fields are listed with blank
        /// values. Any earlier field values are therefore lost from the list.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            var dlg = new DlgBrowse();
            dlg.Init(_connection);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _rule.Path = dlg.GetFolder();
                _rule.DisplayPath = _connection.GetPath(_rule.Path);
                txtPath.Text = _rule.DisplayPath;

                ClearIndexFields();
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            ClearIndexFields();
        }

        /// <summary>
        /// Double-clicking a row behaves like the Open menu item.
        /// </summary>
        private void lstIndexFields_DoubleClick(object sender, EventArgs e)
        {
            menuItem_Open(sender, e);
        }

        /// <summary>
        /// Builds the menu as: Open, separator, "name" (Tag 0), one item per configured type field
        /// (Tag 1), separator, Clear. menuItem_Click uses the Tag to decide the format of the
        /// inserted expression.
        /// </summary>
        private void lstIndexFields_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    var loc = new Point(e.X, e.Y);

                    // Execute Menu

                    _ctxMenu.MenuItems.Clear();

                    var itm_ = new MenuItem(GlobalResources.OpenEllipsis, menuItem_Open);
                    _ctxMenu.MenuItems.Add(itm_);

                    itm_ = new MenuItem("-");
                    _ctxMenu.MenuItems.Add(itm_);

                    itm_ = new MenuItem("name")
                    {
                        Tag = 0,
                        Enabled = true
                    };
                    _ctxMenu.MenuItems.Add(itm_);
                    itm_.Click += menuItem_Click;

                    foreach (var type in _config.Types)
                        foreach (var field in type.Fields)
                        {
                            itm_ = new MenuItem(type.Name + "." + field.Label)
                            {
                                Tag = 1,
                                Enabled = true
                            };
                            _ctxMenu.MenuItems.Add(itm_);
                            itm_.Click += menuItem_Click;
                        }

                    itm_ = new MenuItem("-");
                    _ctxMenu.MenuItems.Add(itm_);

                    itm_ = new MenuItem(GlobalResources.ClearEllipsis, menuItem_Clear);
                    _ctxMenu.MenuItems.Add(itm_);

                    _ctxMenu.Show(lstIndexFields, loc);
                }
            }
            catch (Exception ex)
            {
                _config.Err(ErrorCode.GenericError, "DrareNo.ContentServer.DlgRule.lstIndexFields_MouseUp", ex);
            }
        }

        /// <summary>
        /// Opens the scripting dialog with the selected row's current expression. On OK it swaps in
        /// a new row at the same index, keeping the id, label, icon and type. The new row carries
        /// dlg.Value both in Name and in the value column.
        /// </summary>
        private void menuItem_Open(object sender, EventArgs e)
        {
            try
            {
                if (lstIndexFields.SelectedItems.Count < 1) return;
                var index = lstIndexFields.SelectedItems[0].Index;
                var value = lstIndexFields.SelectedItems[0].Name;

                var dlg = new DlgScripting
                {
                    StartPosition = FormStartPosition.CenterParent
                };
                dlg.Init(_config, value);
                if (dlg.ShowDialog() != DialogResult.OK) return;

                // The row is replaced rather than edited because the value sub-item may not exist
                // on unmatched rows.
                var li = new ListViewItem
                {
                    Tag = lstIndexFields.SelectedItems[0].Tag, Text = lstIndexFields.SelectedItems[0].Text, Name = dlg.Value,
                    ImageIndex = lstIndexFields.SelectedItems[0].ImageIndex
                };
                li.SubItems.Add(lstIndexFields.SelectedItems[0].SubItems[1].Text);
                li.SubItems.Add(dlg.Value);

                lstIndexFields.Items.RemoveAt(index);
                lstIndexFields.Items.Insert(index, li);
            }
            catch (Exception ex)
            {
                _config.Err(ErrorCode.GenericError, "DrareNo.ContentServer.DlgRule.menuItem_Open", ex);
            }
        }

        private void menuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstIndexFields.SelectedItems.Count < 1) return;
                var index = lstIndexFields.SelectedItems[0].Index;

                var mnuItem = (MenuItem)sender;

                var value = mnuItem.Text;
                // Tag 0 keeps the plain text, so "name" stays "name". Tag 1 wraps the text, so
                // Invoice.Number becomes fields["Invoice.Number"], the same form that EnumCbo
                // offers.
                if ((int)mnuItem.Tag > 0)
                    value = "fields[\"" + mnuItem.Text + "\"]";

                var li = new ListViewItem
                {
                    Tag = lstIndexFields.SelectedItems[0].Tag, Text = lstIndexFields.SelectedItems[0].Text, Name = value,
                    ImageIndex = lstIndexFields.SelectedItems[0].ImageIndex
                };
                li.SubItems.Add(lstIndexFields.SelectedItems[0].SubItems[1].Text);
                li.SubItems.Add(value);

                lstIndexFields.Items.RemoveAt(index);
                lstIndexFields.Items.Insert(index, li);
            }
            catch (Exception ex)
            {
                _config.Err(ErrorCode.GenericError, "DrareNo.ContentServer.DlgRule.menuItem_Click", ex);
            }
        }

        /// <summary>
        /// Replaces the selected row with one that has an empty Name and no value column, so
        /// btnOK_Click leaves that field out of the rule.
        /// </summary>
        private void menuItem_Clear(object sender, EventArgs e)
        {
            try
            {
                if (lstIndexFields.SelectedItems.Count < 1) return;
                var index = lstIndexFields.SelectedItems[0].Index;

                var li = new ListViewItem
                {
                    Tag = lstIndexFields.SelectedItems[0].Tag, Text = lstIndexFields.SelectedItems[0].Text, Name = "",
                    ImageIndex = lstIndexFields.SelectedItems[0].ImageIndex
                };
                li.SubItems.Add(lstIndexFields.SelectedItems[0].SubItems[1].Text);

                lstIndexFields.Items.RemoveAt(index);
                lstIndexFields.Items.Insert(index, li);
            }
            catch (Exception ex)
            {
                _config.Err(ErrorCode.GenericError, "DrareNo.WorkSite.DlgRule.menuItem_Click", ex);
            }
        }

        #endregion

        /// <summary>
        /// Switches the overwrite label to match the chosen type. The naming combos are not
        /// refilled, so their document-only entries stay as Init built them.
        /// </summary>
        private void cboObject_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboObject.Text == "Folder")
                rdoYes.Text = GlobalResources.Update;
            else if (cboObject.Text == "Document")
                rdoYes.Text = GlobalResources.AddVersion;
        }

        #endregion

        /// <summary>
        /// Disposes the designer container before the base form cleanup.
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
        /// Designer layout. ImgList keys 2 and 3 are the icons chosen by GetIcon. The Comment and
        /// Nickname controls are hidden but are still filled by Init and saved on OK. cboObject and
        /// cboAnchor are drop-down lists, so only listed values can be chosen. Cancel closes the
        /// dialog through its DialogResult without writing the rule.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgRule));
            this.ImgList = new System.Windows.Forms.ImageList();
            this.btnClear = new System.Windows.Forms.Button();
            this.TabPage2 = new System.Windows.Forms.TabPage();
            this.lstIndexFields = new System.Windows.Forms.ListView();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.rdoYes = new System.Windows.Forms.RadioButton();
            this.rdoNo = new System.Windows.Forms.RadioButton();
            this.cboAnchor = new System.Windows.Forms.ComboBox();
            this.lblAnchor = new System.Windows.Forms.Label();
            this.lblOverwrite = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.cboNickname = new System.Windows.Forms.ComboBox();
            this.lblNickname = new System.Windows.Forms.Label();
            this.cboComment = new System.Windows.Forms.ComboBox();
            this.lblComment = new System.Windows.Forms.Label();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.cboObject = new System.Windows.Forms.ComboBox();
            this.cboName = new System.Windows.Forms.ComboBox();
            this.lblName = new System.Windows.Forms.Label();
            this.lblObject = new System.Windows.Forms.Label();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.lblPath = new System.Windows.Forms.Label();
            this.TabPage2.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.TabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ImgList
            // 
            this.ImgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImgList.ImageStream")));
            this.ImgList.TransparentColor = System.Drawing.Color.Transparent;
            this.ImgList.Images.SetKeyName(0, "folder-closed.png");
            this.ImgList.Images.SetKeyName(1, "folder-open.png");
            this.ImgList.Images.SetKeyName(2, "field.png");
            this.ImgList.Images.SetKeyName(3, "field-req.png");
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(6, 285);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(100, 28);
            this.btnClear.TabIndex = 14;
            this.btnClear.Text = "Clear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // TabPage2
            // 
            this.TabPage2.Controls.Add(this.btnClear);
            this.TabPage2.Controls.Add(this.lstIndexFields);
            this.TabPage2.Location = new System.Drawing.Point(4, 22);
            this.TabPage2.Name = "TabPage2";
            this.TabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage2.Size = new System.Drawing.Size(582, 319);
            this.TabPage2.TabIndex = 1;
            this.TabPage2.Text = "Fields";
            this.TabPage2.UseVisualStyleBackColor = true;
            // 
            // lstIndexFields
            // 
            this.lstIndexFields.FullRowSelect = true;
            this.lstIndexFields.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstIndexFields.Location = new System.Drawing.Point(6, 6);
            this.lstIndexFields.MultiSelect = false;
            this.lstIndexFields.Name = "lstIndexFields";
            this.lstIndexFields.Size = new System.Drawing.Size(570, 273);
            this.lstIndexFields.SmallImageList = this.ImgList;
            this.lstIndexFields.TabIndex = 0;
            this.lstIndexFields.UseCompatibleStateImageBehavior = false;
            this.lstIndexFields.View = System.Windows.Forms.View.Details;
            this.lstIndexFields.DoubleClick += new System.EventHandler(this.lstIndexFields_DoubleClick);
            this.lstIndexFields.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstIndexFields_MouseUp);
            // 
            // Panel2
            // 
            this.Panel2.Controls.Add(this.rdoYes);
            this.Panel2.Controls.Add(this.rdoNo);
            this.Panel2.Location = new System.Drawing.Point(97, 174);
            this.Panel2.Name = "Panel2";
            this.Panel2.Size = new System.Drawing.Size(98, 57);
            this.Panel2.TabIndex = 22;
            // 
            // rdoYes
            // 
            this.rdoYes.AutoSize = true;
            this.rdoYes.Checked = true;
            this.rdoYes.Location = new System.Drawing.Point(3, 26);
            this.rdoYes.Name = "rdoYes";
            this.rdoYes.Size = new System.Drawing.Size(60, 17);
            this.rdoYes.TabIndex = 20;
            this.rdoYes.TabStop = true;
            this.rdoYes.Text = "Update";
            this.rdoYes.UseVisualStyleBackColor = true;
            // 
            // rdoNo
            // 
            this.rdoNo.AutoSize = true;
            this.rdoNo.Location = new System.Drawing.Point(3, 5);
            this.rdoNo.Name = "rdoNo";
            this.rdoNo.Size = new System.Drawing.Size(54, 17);
            this.rdoNo.TabIndex = 19;
            this.rdoNo.Text = "Never";
            this.rdoNo.UseVisualStyleBackColor = true;
            // 
            // cboAnchor
            // 
            this.cboAnchor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAnchor.FormattingEnabled = true;
            this.cboAnchor.Location = new System.Drawing.Point(97, 93);
            this.cboAnchor.Name = "cboAnchor";
            this.cboAnchor.Size = new System.Drawing.Size(98, 21);
            this.cboAnchor.TabIndex = 14;
            // 
            // lblAnchor
            // 
            this.lblAnchor.AutoSize = true;
            this.lblAnchor.Location = new System.Drawing.Point(8, 96);
            this.lblAnchor.Name = "lblAnchor";
            this.lblAnchor.Size = new System.Drawing.Size(44, 13);
            this.lblAnchor.TabIndex = 6;
            this.lblAnchor.Text = "Anchor:";
            // 
            // lblOverwrite
            // 
            this.lblOverwrite.AutoSize = true;
            this.lblOverwrite.Location = new System.Drawing.Point(8, 181);
            this.lblOverwrite.Name = "lblOverwrite";
            this.lblOverwrite.Size = new System.Drawing.Size(55, 13);
            this.lblOverwrite.TabIndex = 18;
            this.lblOverwrite.Text = "Overwrite:";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(487, 359);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 28);
            this.btnCancel.TabIndex = 29;
            this.btnCancel.Text = "Cancel";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(381, 359);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 28);
            this.btnOK.TabIndex = 28;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.TabPage1);
            this.tabControl.Controls.Add(this.TabPage2);
            this.tabControl.Location = new System.Drawing.Point(6, 8);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(590, 345);
            this.tabControl.TabIndex = 30;
            // 
            // TabPage1
            // 
            this.TabPage1.Controls.Add(this.Panel2);
            this.TabPage1.Controls.Add(this.cboAnchor);
            this.TabPage1.Controls.Add(this.lblAnchor);
            this.TabPage1.Controls.Add(this.lblOverwrite);
            this.TabPage1.Controls.Add(this.cboNickname);
            this.TabPage1.Controls.Add(this.lblNickname);
            this.TabPage1.Controls.Add(this.cboComment);
            this.TabPage1.Controls.Add(this.lblComment);
            this.TabPage1.Controls.Add(this.btnBrowse);
            this.TabPage1.Controls.Add(this.cboObject);
            this.TabPage1.Controls.Add(this.cboName);
            this.TabPage1.Controls.Add(this.lblName);
            this.TabPage1.Controls.Add(this.lblObject);
            this.TabPage1.Controls.Add(this.txtPath);
            this.TabPage1.Controls.Add(this.lblPath);
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Margin = new System.Windows.Forms.Padding(10);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Padding = new System.Windows.Forms.Padding(5);
            this.TabPage1.Size = new System.Drawing.Size(582, 319);
            this.TabPage1.TabIndex = 0;
            this.TabPage1.Text = "Generalities";
            this.TabPage1.UseVisualStyleBackColor = true;
            // 
            // cboNickname
            // 
            this.cboNickname.FormattingEnabled = true;
            this.cboNickname.Location = new System.Drawing.Point(97, 147);
            this.cboNickname.Name = "cboNickname";
            this.cboNickname.Size = new System.Drawing.Size(200, 21);
            this.cboNickname.TabIndex = 17;
            this.cboNickname.Visible = false;
            // 
            // lblNickname
            // 
            this.lblNickname.AutoSize = true;
            this.lblNickname.Location = new System.Drawing.Point(8, 150);
            this.lblNickname.Name = "lblNickname";
            this.lblNickname.Size = new System.Drawing.Size(58, 13);
            this.lblNickname.TabIndex = 16;
            this.lblNickname.Text = "Nickname:";
            this.lblNickname.Visible = false;
            // 
            // cboComment
            // 
            this.cboComment.FormattingEnabled = true;
            this.cboComment.Location = new System.Drawing.Point(97, 120);
            this.cboComment.Name = "cboComment";
            this.cboComment.Size = new System.Drawing.Size(200, 21);
            this.cboComment.TabIndex = 15;
            this.cboComment.Visible = false;
            // 
            // lblComment
            // 
            this.lblComment.AutoSize = true;
            this.lblComment.Location = new System.Drawing.Point(8, 123);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(54, 13);
            this.lblComment.TabIndex = 14;
            this.lblComment.Text = "Comment:";
            this.lblComment.Visible = false;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(478, 8);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(77, 28);
            this.btnBrowse.TabIndex = 5;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // cboObject
            // 
            this.cboObject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboObject.FormattingEnabled = true;
            this.cboObject.Location = new System.Drawing.Point(97, 66);
            this.cboObject.Name = "cboObject";
            this.cboObject.Size = new System.Drawing.Size(200, 21);
            this.cboObject.TabIndex = 2;
            this.cboObject.SelectedIndexChanged += new System.EventHandler(this.cboObject_SelectedIndexChanged);
            // 
            // cboName
            // 
            this.cboName.FormattingEnabled = true;
            this.cboName.Location = new System.Drawing.Point(97, 39);
            this.cboName.Name = "cboName";
            this.cboName.Size = new System.Drawing.Size(200, 21);
            this.cboName.TabIndex = 13;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(8, 42);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(38, 13);
            this.lblName.TabIndex = 12;
            this.lblName.Text = "Name:";
            // 
            // lblObject
            // 
            this.lblObject.AutoSize = true;
            this.lblObject.Location = new System.Drawing.Point(8, 69);
            this.lblObject.Name = "lblObject";
            this.lblObject.Size = new System.Drawing.Size(64, 13);
            this.lblObject.TabIndex = 1;
            this.lblObject.Text = "Object type:";
            // 
            // txtPath
            // 
            this.txtPath.Location = new System.Drawing.Point(97, 13);
            this.txtPath.Name = "txtPath";
            this.txtPath.ReadOnly = true;
            this.txtPath.Size = new System.Drawing.Size(361, 20);
            this.txtPath.TabIndex = 4;
            // 
            // lblPath
            // 
            this.lblPath.AutoSize = true;
            this.lblPath.Location = new System.Drawing.Point(8, 16);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(32, 13);
            this.lblPath.TabIndex = 3;
            this.lblPath.Text = "Path:";
            // 
            // DlgRule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(601, 395);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tabControl);
            this.Name = "DlgRule";
            this.Text = "Object Mapping";
            this.TabPage2.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.Panel2.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.TabPage1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
