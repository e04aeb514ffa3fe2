/*
 * Edits one mapping rule in a modal dialog: the user picks a folder path, then an object type
 * found under that path, then a value expression for each index field of that type. Init keeps the
 * caller's rule and edits a copy, so all edits go to _rule and only the OK handler writes
 * ObjectType, Path and Fields back into the caller's instance, while Cancel leaves it untouched.
 * Changing the folder lists the object types again, and changing the type lists its index fields
 * again. Each context-menu edit replaces one list row and then rebuilds _rule.Fields from every
 * row's Name, which holds the mapping expression.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DrareNo.Base;

namespace DrareNo.Therefore
{
    internal class DlgRule : Form
    {
        private Config _config;
        /// <summary>
        /// Working copy built in Init; every handler edits this one, never the caller's rule.
        /// </summary>
        private Config.Rule _rule;
        /// <summary>
        /// The caller's rule instance, written to only by btnOk_Click.
        /// </summary>
        private Config.Rule _ruleB;
        private Config.Connection _connection;

        /// <summary>
        /// Index fields of the selected object type, used to find a row's List and Multiple
        /// settings through the row Tag, which holds the field Id.
        /// </summary>
        private List<IndexField> _indexFields;
        /// <summary>
        /// Kept in the same order as the combo items, so a combo index is also an index into this
        /// list.
        /// </summary>
        private List<ObjectType> _objectTypes;

        private Button btnOk;
        private Button btnCancel;
        private ContextMenu contextMenu;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private ListView ctlIndexFields;
        private Button btnClear;
        private ComboBox ctlObjectTypes;
        private Label lblObjectType;
        private ImageList imageList1;
        private Button btnBrowse;
        private TextBox ctlFolder;
        private Label lblPath;
        private System.ComponentModel.IContainer components = null;

        public DlgRule()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before the dialog is shown. Setting ctlFolder.Text can raise TextChanged and
        /// list the types, but a TextBox raises no event when the text is unchanged, so the
        /// explicit EnumObjectTypes call makes sure the list is filled either way.
        /// </summary>
        public void Init( Config config, Config.Connection connection, Config.Rule rule)
        {
            _config = config;
            _connection = connection;
            _rule = new Config.Rule( rule);
            _ruleB = rule;

            ctlIndexFields.Columns.Add( GlobalResources.Label, 100, HorizontalAlignment.Left);
            ctlIndexFields.Columns.Add( GlobalResources.Type, 80, HorizontalAlignment.Left);
            ctlIndexFields.Columns.Add( GlobalResources.Value, -2, HorizontalAlignment.Left);

            ctlFolder.Text = connection.GetPath( _rule.Path);
            EnumObjectTypes();
        }

        /// <summary>
        /// Fills the combo with the object types under _rule.Path and selects the one whose Id
        /// matches the rule. If no type matches, the first one is selected, and the rule's fields
        /// are dropped when its type changes, because they belong to the old type. With no types at
        /// all, the rule's type becomes null and UpdateControls later disables OK.
        /// </summary>
        private void EnumObjectTypes()
        {
            ctlObjectTypes.Items.Clear();
            ctlObjectTypes.SelectedIndex = -1;

            _objectTypes = _connection.GetObjectTypes( _rule.Path);
            foreach( ObjectType objectType in _objectTypes)
            {
                int i = ctlObjectTypes.Items.Add( objectType.Name);
                if( objectType.Id == _rule.ObjectType)
                {
                    ctlObjectTypes.SelectedIndex = i;
                }
            }

            if( _objectTypes.Count > 0)
            {
                if( ctlObjectTypes.SelectedIndex < 0 || ctlObjectTypes.SelectedIndex > _objectTypes.Count)
                {
                    ctlObjectTypes.SelectedIndex = 0;
                    if( _rule.ObjectType != _objectTypes[ 0].Id)
                    {
                        _rule.ObjectType = _objectTypes[ 0].Id;
                        _rule.Fields.Clear();
                    }
                }
            }
            else
            {
                _rule.ObjectType = null;
            }

            EnumIndexFields();
        }

        private void EnumIndexFields()
        {
            ctlIndexFields.Items.Clear();
            ListIndexFields( false);
            UpdateControls();
        }

        /// <summary>
        /// Lists the fields before emptying the rule, so rows that had a mapping are shown with an
        /// empty value column; after this the rule has no fields.
        /// </summary>
        private void ClearIndexFields()
        {
            ctlIndexFields.Items.Clear();
            ListIndexFields( true);
            _rule.Fields.Clear();
            UpdateControls();
        }

        /// <summary>
        /// Builds one row per index field of the selected type. The row text is the name, with "*"
        /// when the field is required and " -&gt; [name]" when it is dependent. The Tag holds the
        /// field Id, the first subitem the type, and the second subitem and Name the mapped value,
        /// if any. With clear set, mapped values are shown as empty. Errors are logged and the list
        /// stays as far as it got.
        /// </summary>
        private void ListIndexFields( bool clear)
        {
            try
            {
                int i = ctlObjectTypes.SelectedIndex;
                if( i < 0 || i > _objectTypes.Count)
                {
                    UpdateControls();
                    return;
                }

                _indexFields = new List<IndexField>();
                _indexFields = _connection.GetIndexFields( _objectTypes[ i].Id);

                List<IndexField> table = new List<IndexField>();
                table.AddRange( _indexFields);

                // Looks up the Model of the rule's object type; a dependent field that is not
                // external resolves its Link among the model's index fields instead of the type's
                // own.
                string model = null;
                foreach( ObjectType item in _connection.GetObjectTypes( _rule.Path))
                {
                    if( item.Id == _rule.ObjectType)
                        model = item.Model;
                }

                List<IndexField> fields = !string.IsNullOrEmpty( model) ? _connection.GetIndexFields( model) : new List<IndexField>();

                bool lookup;
                foreach( IndexField indexField in _indexFields)
                {
                    lookup = false;
                    string field = indexField.Name;
                    if( indexField.Required)
                        field += "*";

                    if( indexField.Dependent)
                    {
                        if( indexField.External)
                        {
                            // External links point to another field of the same object type, so
                            // they are resolved in the copy of that type's own fields.
                            IndexField lookupField = table.FirstOrDefault( f => f.Id == indexField.Link);
                            if( lookupField != null)
                                field += " -> [" + lookupField.Name + "]";
                        }
                        else
                        {
                            IndexField lookupField = fields.FirstOrDefault( f => f.Id == indexField.Link);
                            if( lookupField != null)
                                field += " -> [" + lookupField.Name + "]";
                            // Marks the row as a lookup even when the linked field is not found.
                            lookup = true;
                        }
                    }

                    ListViewItem item = new ListViewItem( field)
                    {
                        ImageIndex = indexField.Required ? 7 : 6   // field_special_16x16, field_16x16
                    };
                    // Later checks override earlier ones: a required field that is forbidden shows
                    // 8, and a forbidden field that is unique or a lookup shows 9.
                    item.ImageIndex = indexField.Forbidden ? 8 : item.ImageIndex;  // field_readonly_16x16
                    item.ImageIndex = lookup || indexField.Unique ? 9 : item.ImageIndex;  // field_lookup_16x16
                    item.Tag = indexField.Id;
                    item.SubItems.Add( indexField.Type);

                    // A rule field matches a row when its Label equals the index field Id; only
                    // the first match is used, and rows with no match get no value subitem.
                    foreach( DrareNo.Base.Field f in _rule.Fields)
                    {
                        if( indexField.Id.Equals( f.Label))
                        {
                            string value = clear ? "" : f.Value;
                            item.SubItems.Add( value);
                            item.Name = value;
                            break;
                        }
                    }

                    ctlIndexFields.Items.Add( item);
                }
            }
            catch( Exception ex)
            {
                Logger.TraceException( ex);
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            ClearItems();
        }

        /// <summary>
        /// Opens a context menu on right-click, unless the focused row shows the read-only icon.
        /// The menu offers the scripting editor, the plain "name" entry (Tag 0), one entry per
        /// field of every configured type (Tag 1), a list picker that is enabled only when the
        /// field has a List, and Clear.
        /// </summary>
        private void ctlIndexFields_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if( e.Button != MouseButtons.Right)
                    return;

                ListView source = sender as ListView;
                if( source != null)
                {
                    ListViewItem item = source.FocusedItem;
                    if( item != null)
                    {
                        if( item.ImageIndex == 8)  // field_readonly_16x16
                            return;
                    }
                }

                Point point = new Point( e.X, e.Y);
                contextMenu.MenuItems.Clear();

                MenuItem menu = new MenuItem( GlobalResources.OpenEllipsis, new EventHandler( menuItem_Open));
                contextMenu.MenuItems.Add( menu);

                menu = new MenuItem( "-");
                contextMenu.MenuItems.Add( menu);

                menu = new MenuItem( "name")
                {
                    Tag = 0,
                    Enabled = true
                };
                contextMenu.MenuItems.Add( menu);
                menu.Click += new EventHandler( menuItem_Click);

                foreach( DrareNo.Base.Type type in _config.Types)
                {
                    foreach( DrareNo.Base.Field field in type.Fields)
                    {
                        menu = new MenuItem( type.Name + "." + field.Label)
                        {
                            Tag = 1,
                            Enabled = true
                        };

                        contextMenu.MenuItems.Add( menu);
                        menu.Click += new EventHandler( menuItem_Click);
                    }
                }

                if( source != null)
                {
                    // The field is found through the row Tag so the picker entry can be enabled
                    // only when a value list exists.
                    IndexField indexField = _indexFields.Find( f => f.Id == source.FocusedItem.Tag.ToString());

                    menu = new MenuItem( "-");
                    contextMenu.MenuItems.Add( menu);

                    menu = new MenuItem( "Choose from list")
                    {
                        Enabled = !string.IsNullOrEmpty( indexField.List)
                    };

                    contextMenu.MenuItems.Add( menu);
                    menu.Click += new EventHandler( menuItem_Choose);
                }

                menu = new MenuItem( "-");
                contextMenu.MenuItems.Add( menu);

                menu = new MenuItem( GlobalResources.ClearEllipsis, new EventHandler( menuItem_Clear));
                contextMenu.MenuItems.Add( menu);

                contextMenu.Show( ctlIndexFields, point);
            }
            catch( Exception ex)
            {
                Logger.TraceException( ex);
            }
        }

        /// <summary>
        /// Opens the scripting dialog with the row's current expression; on OK the row is rebuilt
        /// in place with the new value, and the rule's fields are rebuilt from every row.
        /// </summary>
        private void menuItem_Open(object sender, EventArgs e)
        {
            try
            {
                if( ctlIndexFields.SelectedItems.Count < 1)
                    return;

                int index = ctlIndexFields.SelectedItems[ 0].Index;
                string text = ctlIndexFields.SelectedItems[ 0].Name;

                DlgScripting script = new DlgScripting();
                script.Init( _config, text);
                if( script.ShowDialog() == DialogResult.OK)
                {
                    // A new item is inserted at the same index rather than edited, so the row
                    // keeps its position, text, icon and Tag.
                    ListViewItem item = new ListViewItem()
                    {
                        Tag = ctlIndexFields.SelectedItems[ 0].Tag,
                        Text = ctlIndexFields.SelectedItems[ 0].Text,
                        Name = script.Value,
                        ImageIndex = ctlIndexFields.SelectedItems[ 0].ImageIndex
                    };

                    item.SubItems.Add( ctlIndexFields.SelectedItems[ 0].SubItems[ 1].Text);
                    item.SubItems.Add( script.Value);
                    ctlIndexFields.Items.RemoveAt( index);
                    ctlIndexFields.Items.Insert( index, item);

                    // Every row with a non-empty Name becomes one rule field, with the Tag as
                    // label; rows without a mapping are left out.
                    _rule.Fields.Clear();
                    foreach( ListViewItem fields in ctlIndexFields.Items)
                    {
                        string label = (string)fields.Tag;
                        string map = fields.Name;
                        if( map.Length > 0)
                            _rule.Fields.Add( new DrareNo.Base.Field( label, map));
                    }
                }
            }
            catch( Exception ex)
            {
                Logger.TraceException( ex);
            }
        }

        /// <summary>
        /// Loads the values of the field's List from the connection and lets the user pick one, or
        /// several when the field allows Multiple. The result is stored in double quotes, so a pick
        /// A is stored as "A".
        /// </summary>
        private void menuItem_Choose(object sender, EventArgs e)
        {
            try
            {
                if( ctlIndexFields.SelectedItems.Count < 1)
                    return;

                int index = ctlIndexFields.SelectedItems[ 0].Index;

                IndexField indexField = _indexFields.Find( f => f.Id == ctlIndexFields.SelectedItems[ 0].Tag.ToString());
                List<string> values = _connection.GetList( indexField.List);

                DlgList list = new DlgList();
                list.Init( values, indexField.Multiple);
                
                if( list.ShowDialog() == DialogResult.OK)
                {
                    ListViewItem item = new ListViewItem()
                    {
                        Tag = ctlIndexFields.SelectedItems[ 0].Tag,
                        Text = ctlIndexFields.SelectedItems[ 0].Text,
                        Name = "\"" + list.Value + "\"",
                        ImageIndex = ctlIndexFields.SelectedItems[ 0].ImageIndex
                    };

                    item.SubItems.Add( ctlIndexFields.SelectedItems[ 0].SubItems[ 1].Text);
                    item.SubItems.Add( "\"" + list.Value + "\"");
                    ctlIndexFields.Items.RemoveAt( index);
                    ctlIndexFields.Items.Insert( index, item);

                    _rule.Fields.Clear();
                    foreach( ListViewItem fields in ctlIndexFields.Items)
                    {
                        string label = (string)fields.Tag;
                        string map = fields.Name;
                        if( map.Length > 0)
                            _rule.Fields.Add( new DrareNo.Base.Field( label, map));
                    }
                }
            }
            catch( Exception ex)
            {
                Logger.TraceException( ex);
            }
        }

        /// <summary>
        /// Maps the selected row to the clicked menu entry. Tag 0 keeps the entry text, so the row
        /// gets name. Any other tag wraps it: the entry Invoice.Number becomes
        /// fields["Invoice.Number"].
        /// </summary>
        private void menuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if( ctlIndexFields.SelectedItems.Count < 1)
                    return;

                int index = ctlIndexFields.SelectedItems[ 0].Index;

                MenuItem item = (MenuItem)sender;
                string text = item.Text;

                if( (int)item.Tag > 0)
                {
                    text = "fields[\"" + item.Text + "\"]";
                }

                ListViewItem listViewItem = new ListViewItem()
                {
                    Tag = ctlIndexFields.SelectedItems[ 0].Tag,
                    Text = ctlIndexFields.SelectedItems[ 0].Text,
                    Name = text,
                    ImageIndex = ctlIndexFields.SelectedItems[ 0].ImageIndex
                };

                listViewItem.SubItems.Add( ctlIndexFields.SelectedItems[ 0].SubItems[ 1].Text);
                listViewItem.SubItems.Add( text);
                ctlIndexFields.Items.RemoveAt( index);
                ctlIndexFields.Items.Insert( index, listViewItem);

                _rule.Fields.Clear();
                foreach( ListViewItem fields in ctlIndexFields.Items)
                {
                    string label = (string)fields.Tag;
                    string map = fields.Name;
                    if( map.Length > 0)
                        _rule.Fields.Add( new DrareNo.Base.Field( label, map));
                }
            }
            catch( Exception ex)
            {
                Logger.TraceException( ex);
            }
        }

        /// <summary>
        /// Rebuilds the row with an empty Name and no value subitem, so the rebuild that follows
        /// drops this field from the rule.
        /// </summary>
        private void menuItem_Clear(object sender, EventArgs e)
        {
            try
            {
                if( ctlIndexFields.SelectedItems.Count < 1)
                    return;

                int index = ctlIndexFields.SelectedItems[ 0].Index;

                ListViewItem listViewItem = new ListViewItem()
                {
                    Tag = ctlIndexFields.SelectedItems[ 0].Tag,
                    Text = ctlIndexFields.SelectedItems[ 0].Text,
                    Name = "",
                    ImageIndex = ctlIndexFields.SelectedItems[ 0].ImageIndex
                };

                listViewItem.SubItems.Add( ctlIndexFields.SelectedItems[ 0].SubItems[ 1].Text);
                ctlIndexFields.Items.RemoveAt( index);
                ctlIndexFields.Items.Insert( index, listViewItem);

                _rule.Fields.Clear();
                foreach( ListViewItem fields in ctlIndexFields.Items)
                {
                    string label = (string)fields.Tag;
                    string map = fields.Name;
                    if( map.Length > 0)
                        _rule.Fields.Add( new DrareNo.Base.Field( label, map));
                }
            }
            catch( Exception ex)
            {
                Logger.TraceException( ex);
            }
        }

        /// <summary>
        /// Closes without setting DialogResult and without touching the caller's rule.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        /// <summary>
        /// Copies the edited fields, type and path into the caller's rule and sets DialogResult
        /// before closing, so the caller sees OK.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            _ruleB.Fields.Clear();
            foreach( DrareNo.Base.Field field in _rule.Fields)
            {
                _ruleB.Fields.Add( field);
            }

            _ruleB.ObjectType = _rule.ObjectType;
            _ruleB.Path = _rule.Path;

            DialogResult = DialogResult.OK;
            Dispose();
        }

        private void ClearItems()
        {
            ClearIndexFields();
        }

        /// <summary>
        /// Acts only when the chosen type differs from the rule's; the old field mappings are
        /// dropped because they belong to the previous type's fields.
        /// </summary>
        private void ctlObjectTypes_SelectionChangeCommitted( object sender, EventArgs e)
        {
            try
            {
                int i = ctlObjectTypes.SelectedIndex;
                if( i >= 0)
                {
                    if( _rule.ObjectType != _objectTypes[ i].Id)
                    {
                        _rule.ObjectType = _objectTypes[ i].Id;
                        _rule.Fields.Clear();
                        EnumIndexFields();
                    }
                }
                else
                {
                    _rule.ObjectType = null;
                    EnumIndexFields();
                }
            }
            catch( Exception ex)
            {
                Logger.TraceException( ex);
            }
        }

        /// <summary>
        /// Stores the chosen folder and shows its path. The new text raises TextChanged, which
        /// lists the object types again, but only when the shown path differs from the old one.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            DlgBrowse dlg = new DlgBrowse();
            dlg.Init( _connection);
            if( dlg.ShowDialog() == DialogResult.OK)
            {
                _rule.Path = dlg.GetFolder();
                ctlFolder.Text = _connection.GetPath( _rule.Path);
            }
        }

        private void ctlFolder_TextChanged(object sender, EventArgs e)
        {
            EnumObjectTypes();
        }

        /// <summary>
        /// The combo needs at least one type, and OK also needs a selected type, so a rule is never
        /// saved without one.
        /// </summary>
        private void UpdateControls()
        {
            ctlObjectTypes.Enabled = _objectTypes != null && _objectTypes.Count > 0;
            btnOk.Enabled = ctlObjectTypes.Enabled && ctlObjectTypes.SelectedIndex >= 0;
        }

        protected override void Dispose( bool disposing)
        {
            if( disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose( disposing);
        }

        /// <summary>
        /// Builds the two tabs and the buttons and wires the event handlers. Images 6 to 9 in the
        /// image list are the row icons chosen in ListIndexFields and checked in the mouse handler,
        /// so their order must stay as it is.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( DlgRule));
            btnOk = new Button();
            btnCancel = new Button();
            contextMenu = new ContextMenu();
            tabControl1 = new TabControl();
            tabPage1 = new TabPage();
            btnBrowse = new Button();
            ctlFolder = new TextBox();
            lblPath = new Label();
            ctlObjectTypes = new ComboBox();
            lblObjectType = new Label();
            tabPage2 = new TabPage();
            ctlIndexFields = new ListView();
            imageList1 = new ImageList( components);
            btnClear = new Button();
            tabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            tabPage2.SuspendLayout();
            SuspendLayout();
            // 
            // btnOk
            // 
            btnOk.Location = new Point( 300, 374);
            btnOk.Margin = new Padding( 4);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size( 100, 28);
            btnOk.TabIndex = 7;
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new EventHandler( btnOk_Click);
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point( 408, 374);
            btnCancel.Margin = new Padding( 4);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size( 100, 28);
            btnCancel.TabIndex = 8;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler( btnCancel_Click);
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add( tabPage1);
            tabControl1.Controls.Add( tabPage2);
            tabControl1.Location = new Point( 16, 15);
            tabControl1.Margin = new Padding( 4);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size( 492, 338);
            tabControl1.TabIndex = 12;
            // 
            // tabPage1
            // 
            tabPage1.Controls.Add( btnBrowse);
            tabPage1.Controls.Add( ctlFolder);
            tabPage1.Controls.Add( lblPath);
            tabPage1.Controls.Add( ctlObjectTypes);
            tabPage1.Controls.Add( lblObjectType);
            tabPage1.Location = new Point( 4, 22);
            tabPage1.Margin = new Padding( 4);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new Padding( 4);
            tabPage1.Size = new Size( 484, 312);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "Generalities";
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // btnBrowse
            // 
            btnBrowse.Location = new Point( 376, 8);
            btnBrowse.Margin = new Padding( 4);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new Size( 100, 28);
            btnBrowse.TabIndex = 23;
            btnBrowse.Text = "Browse...";
            btnBrowse.UseVisualStyleBackColor = true;
            btnBrowse.Click += new EventHandler( btnBrowse_Click);
            // 
            // ctlFolder
            // 
            ctlFolder.Location = new Point( 97, 12);
            ctlFolder.Margin = new Padding( 4);
            ctlFolder.Name = "ctlFolder";
            ctlFolder.ReadOnly = true;
            ctlFolder.Size = new Size( 271, 20);
            ctlFolder.TabIndex = 22;
            ctlFolder.TextChanged += new EventHandler( ctlFolder_TextChanged);
            // 
            // lblPath
            // 
            lblPath.Location = new Point( 8, 15);
            lblPath.Margin = new Padding( 4, 0, 4, 0);
            lblPath.Name = "lblPath";
            lblPath.Size = new Size( 70, 21);
            lblPath.TabIndex = 21;
            lblPath.Text = "Path";
            // 
            // ctlObjectTypes
            // 
            ctlObjectTypes.DropDownStyle = ComboBoxStyle.DropDownList;
            ctlObjectTypes.FormattingEnabled = true;
            ctlObjectTypes.Location = new Point( 97, 40);
            ctlObjectTypes.Margin = new Padding( 4);
            ctlObjectTypes.Name = "ctlObjectTypes";
            ctlObjectTypes.Size = new Size( 185, 21);
            ctlObjectTypes.TabIndex = 10;
            ctlObjectTypes.SelectionChangeCommitted += new EventHandler( ctlObjectTypes_SelectionChangeCommitted);
            // 
            // lblObjectType
            // 
            lblObjectType.Location = new Point( 8, 43);
            lblObjectType.Margin = new Padding( 4, 0, 4, 0);
            lblObjectType.Name = "lblObjectType";
            lblObjectType.Size = new Size( 70, 16);
            lblObjectType.TabIndex = 9;
            lblObjectType.Text = "Object type";
            // 
            // tabPage2
            // 
            tabPage2.Controls.Add( ctlIndexFields);
            tabPage2.Controls.Add( btnClear);
            tabPage2.Location = new Point( 4, 22);
            tabPage2.Margin = new Padding( 4);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new Padding( 4);
            tabPage2.Size = new Size( 484, 312);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "Fields";
            tabPage2.UseVisualStyleBackColor = true;
            // 
            // ctlIndexFields
            // 
            ctlIndexFields.FullRowSelect = true;
            ctlIndexFields.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            ctlIndexFields.Location = new Point( 13, 7);
            ctlIndexFields.Margin = new Padding( 4);
            ctlIndexFields.MultiSelect = false;
            ctlIndexFields.Name = "ctlIndexFields";
            ctlIndexFields.Size = new Size( 459, 255);
            ctlIndexFields.SmallImageList = imageList1;
            ctlIndexFields.TabIndex = 0;
            ctlIndexFields.UseCompatibleStateImageBehavior = false;
            ctlIndexFields.View = View.Details;
            ctlIndexFields.MouseUp += new MouseEventHandler( ctlIndexFields_MouseUp);
            // 
            // imageList1
            // 
            imageList1.ImageStream = (ImageListStreamer)resources.GetObject( "imageList1.ImageStream");
            imageList1.TransparentColor = Color.Lime;
            imageList1.Images.SetKeyName( 0, "ruleset_16x16.bmp");
            imageList1.Images.SetKeyName( 1, "cabinet_16x16.bmp");
            imageList1.Images.SetKeyName( 2, "folder_closed_16x16.bmp");
            imageList1.Images.SetKeyName( 3, "folder_open_16x16.bmp");
            imageList1.Images.SetKeyName( 4, "document_16x16.bmp");
            imageList1.Images.SetKeyName( 5, "file_16x16.bmp");
            imageList1.Images.SetKeyName( 6, "field_16x16.bmp");
            imageList1.Images.SetKeyName( 7, "field_special_16x16.bmp");
            imageList1.Images.SetKeyName( 8, "field_readonly_16x16.bmp");
            imageList1.Images.SetKeyName( 9, "field_lookup_16x16.bmp");
            // 
            // btnClear
            // 
            btnClear.Location = new Point( 373, 271);
            btnClear.Margin = new Padding( 4);
            btnClear.Name = "btnClear";
            btnClear.Size = new Size( 100, 28);
            btnClear.TabIndex = 2;
            btnClear.Text = "Clear";
            btnClear.UseVisualStyleBackColor = true;
            btnClear.Click += new EventHandler( btnClear_Click);
            // 
            // DlgRule
            // 
            AcceptButton = btnOk;
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size( 521, 409);
            Controls.Add( tabControl1);
            Controls.Add( btnCancel);
            Controls.Add( btnOk);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Margin = new Padding( 4);
            MaximizeBox = false;
            MaximumSize = new Size( 798, 731);
            MinimizeBox = false;
            MinimumSize = new Size( 131, 115);
            Name = "DlgRule";
            ShowIcon = false;
            SizeGripStyle = SizeGripStyle.Hide;
            Text = "Object Mapping";
            tabControl1.ResumeLayout( false);
            tabPage1.ResumeLayout( false);
            tabPage1.PerformLayout();
            tabPage2.ResumeLayout( false);
            ResumeLayout( false);
        }
    }
}
