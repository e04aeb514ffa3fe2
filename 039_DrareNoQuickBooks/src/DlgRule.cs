using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DrareNo.Base;

namespace DrareNo.QuickBooks
{
    /// <summary>
    /// Edits one rule: its name, the transaction it posts (the object types the connection lists)
    /// and the value expression of each field of that transaction (GetIndexFields: header first,
    /// then lines; required ones marked "*"). Double-click opens the expression editor; a
    /// right-click on a field with a value list (the terms) offers the company's values.
    /// </summary>
    internal class DlgRule : DlgBase
    {
        private readonly TextBox ctlName = new TextBox { Dock = DockStyle.Fill };
        private readonly ComboBox ctlObjectType = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ListView ctlIndexFields = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
        private readonly ContextMenu contextMenu = new ContextMenu();

        private Config _config;
        private Config.Connection _connection;
        private Config.Rule _rule;
        private List<ObjectType> _types = new List<ObjectType>();

        public DlgRule()
        {
            Text = "Rule";
            Width = 520;
            Height = 460;
            var top = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, Height = 56 };
            top.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90));
            top.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            top.Controls.Add(new Label { Text = GlobalResources.Name, Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleRight });
            top.Controls.Add(ctlName);
            top.Controls.Add(new Label { Text = GlobalResources.Type, Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleRight });
            top.Controls.Add(ctlObjectType);
            ctlIndexFields.Columns.Add(GlobalResources.Label, 180, HorizontalAlignment.Left);
            ctlIndexFields.Columns.Add(GlobalResources.Value, -2, HorizontalAlignment.Left);
            ctlIndexFields.MouseDoubleClick += (s, e) => OpenValue();
            ctlIndexFields.MouseUp += ctlIndexFields_MouseUp;
            ctlObjectType.SelectedIndexChanged += (s, e) => FillFields();
            Body.Controls.Add(ctlIndexFields);
            Body.Controls.Add(top);
        }

        public void Init(Config config, Config.Connection connection, Config.Rule rule)
        {
            _config = config;
            _connection = connection;
            _rule = rule;
            ctlName.Text = rule.Name;
            try
            {
                _types = connection.GetObjectTypes();
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
            ctlObjectType.Items.Clear();
            foreach (var type in _types)
                ctlObjectType.Items.Add(type.Name);
            // The rule's fields are shown under its type; FillFields keeps them while the type changes.
            foreach (var field in rule.Fields)
                AddItem(new IndexField { Id = field.Label, Name = field.Label }, field.Value);
            ctlObjectType.SelectedIndex = _types.FindIndex(t => t.Id == rule.ObjectType);
        }

        private ObjectType SelectedType => ctlObjectType.SelectedIndex >= 0 ? _types[ctlObjectType.SelectedIndex] : null;

        private ListViewItem Selected => ctlIndexFields.SelectedItems.Count > 0 ? ctlIndexFields.SelectedItems[0] : null;

        private void AddItem(IndexField field, string value)
        {
            var item = new ListViewItem(field.Required ? field.Name + " *" : field.Name) { Name = value ?? "", Tag = field };
            item.SubItems.Add(value ?? "");
            ctlIndexFields.Items.Add(item);
        }

        /// <summary>Lists the fields of the selected type with the values they had in the list.</summary>
        private void FillFields()
        {
            var values = new Dictionary<string, string>();
            foreach (ListViewItem item in ctlIndexFields.Items)
                values[((IndexField) item.Tag).Id] = item.Name;
            ctlIndexFields.Items.Clear();
            if (SelectedType == null) return;
            try
            {
                foreach (var field in _connection.GetIndexFields(SelectedType.Id))
                    AddItem(field, values.TryGetValue(field.Id, out var value) ? value : "");
            }
            catch (Exception ex)
            {
                _config.Err(ErrorCode.OperationFail, "Fields", ex);
                _config.DisplayLog();
            }
        }

        private void SetValue(ListViewItem item, string value)
        {
            item.Name = value;
            item.SubItems[1].Text = value;
        }

        private void OpenValue()
        {
            var item = Selected;
            if (item == null) return;
            var dlg = new DlgScripting();
            dlg.Init(_config, item.Name);
            if (dlg.ShowDialog() == DialogResult.OK) SetValue(item, dlg.Value);
        }

        private void ctlIndexFields_MouseUp(object sender, MouseEventArgs e)
        {
            var item = Selected;
            if (e.Button != MouseButtons.Right || item == null) return;
            contextMenu.MenuItems.Clear();
            contextMenu.MenuItems.Add(new MenuItem(GlobalResources.OpenEllipsis, (s, a) => OpenValue()));
            var list = ((IndexField) item.Tag).List;
            if (!string.IsNullOrEmpty(list))
            {
                contextMenu.MenuItems.Add(new MenuItem("-"));
                try
                {
                    foreach (var value in _connection.GetList(list))
                        contextMenu.MenuItems.Add(new MenuItem(value, (s, a) => SetValue(item, "\"" + ((MenuItem) s).Text + "\"")));
                }
                catch (Exception ex)
                {
                    _config.Err(ErrorCode.OperationFail, list, ex);
                }
            }
            contextMenu.MenuItems.Add(new MenuItem("-"));
            contextMenu.MenuItems.Add(new MenuItem(GlobalResources.ClearEllipsis, (s, a) => SetValue(item, "")));
            contextMenu.Show(ctlIndexFields, e.Location);
        }

        /// <summary>Saves name, type and the fields that have a value, labelled with their ids.</summary>
        protected override bool Accept()
        {
            if (SelectedType == null) return false;
            _rule.Name = ctlName.Text.Trim();
            _rule.ObjectType = SelectedType.Id;
            _rule.Fields.Clear();
            foreach (ListViewItem item in ctlIndexFields.Items)
                if (item.Name.Length > 0) _rule.Fields.Add(new Field(((IndexField) item.Tag).Id, item.Name));
            return true;
        }
    }
}
