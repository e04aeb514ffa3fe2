using System;
using System.Linq;
using System.Windows.Forms;
using DrareNo.Base;

namespace DrareNo.ODBC
{
    /// <summary>
    /// What the insert, SQL insert and select rule dialogs share: the table (picked from the
    /// connection's tables), the field list (label and value expression, in the order the "?"
    /// parameters take them) and, where the kind uses them, the SQL command and the variable the
    /// result goes to. The value menu offers "name", "file" (the file's bytes) and the fields of
    /// the rule set's type, as the other rule dialogs do.
    /// </summary>
    internal abstract class DlgRuleOdbc : DlgBase
    {
        protected readonly ComboBox ctlObjectType = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDown };
        protected readonly TextBox ctlVariable = new TextBox { Dock = DockStyle.Fill };
        protected readonly TextBox ctlCommand = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true };
        protected readonly ListView ctlIndexFields = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false, LabelEdit = true };
        private readonly ContextMenu contextMenu = new ContextMenu();

        protected Config _config;
        protected Config.Connection _connection;
        protected Config.RuleSet _ruleSet;
        protected Config.Rule _rule;

        /// <summary>The class the rule is saved with.</summary>
        protected abstract string ObjectClass { get; }

        protected DlgRuleOdbc(bool variable, bool command)
        {
            Width = 520;
            Height = 460;
            var top = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, Height = variable ? 56 : 28 };
            top.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90));
            top.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            top.Controls.Add(new Label { Text = "Table", Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleRight });
            top.Controls.Add(ctlObjectType);
            if (variable)
            {
                top.Controls.Add(new Label { Text = "Variable", Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleRight });
                top.Controls.Add(ctlVariable);
            }

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32 };
            AddButton(buttons, "Columns", (s, e) => AddColumns());
            AddButton(buttons, "Add", (s, e) => AddItem("new item", ""));
            AddButton(buttons, "Delete", (s, e) => { if (Selected >= 0) ctlIndexFields.Items.RemoveAt(Selected); });
            AddButton(buttons, "Up", (s, e) => Move(-1));
            AddButton(buttons, "Down", (s, e) => Move(1));

            ctlIndexFields.Columns.Add(GlobalResources.Label, 140, HorizontalAlignment.Left);
            ctlIndexFields.Columns.Add(GlobalResources.Value, -2, HorizontalAlignment.Left);
            ctlIndexFields.MouseUp += ctlIndexFields_MouseUp;
            ctlIndexFields.MouseDoubleClick += (s, e) => OpenValue();

            if (command)
            {
                var split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
                split.Panel1.Controls.Add(ctlIndexFields);
                split.Panel1.Controls.Add(buttons);
                split.Panel2.Controls.Add(ctlCommand);
                split.Panel2.Controls.Add(new Label { Text = "SQL command:", Dock = DockStyle.Top, Height = 18 });
                Body.Controls.Add(split);
            }
            else
            {
                Body.Controls.Add(ctlIndexFields);
                Body.Controls.Add(buttons);
            }
            Body.Controls.Add(top);
        }

        private static void AddButton(FlowLayoutPanel panel, string text, EventHandler click)
        {
            var button = new Button { Text = text, Width = 70 };
            button.Click += click;
            panel.Controls.Add(button);
        }

        private int Selected => ctlIndexFields.SelectedItems.Count > 0 ? ctlIndexFields.SelectedItems[0].Index : -1;

        public void Init(Config config, Config.Connection connection, Config.RuleSet ruleSet, Config.Rule rule)
        {
            _config = config;
            _connection = connection;
            _ruleSet = ruleSet;
            _rule = rule;
            ctlObjectType.Items.Clear();
            try
            {
                // Tables follow the two file system types in the connection's list.
                foreach (var type in connection.GetObjectTypes().Where(t => !t.Id.StartsWith("fs:")))
                    ctlObjectType.Items.Add(type.Id);
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
            ctlObjectType.Text = rule.ObjectType;
            ctlVariable.Text = rule.Variable;
            ctlCommand.Text = rule.Command;
            foreach (var field in rule.Fields)
                AddItem(field.Label, field.Value);
        }

        private void AddItem(string label, string value)
        {
            var item = new ListViewItem(label) { Name = value };
            item.SubItems.Add(value);
            ctlIndexFields.Items.Add(item);
        }

        private void SetValue(int index, string value)
        {
            ctlIndexFields.Items[index].Name = value;
            ctlIndexFields.Items[index].SubItems[1].Text = value;
        }

        /// <summary>Adds the table's columns that the list does not hold yet, with no value.</summary>
        private void AddColumns()
        {
            try
            {
                foreach (var field in _connection.GetIndexFields(ctlObjectType.Text))
                    if (ctlIndexFields.Items.Cast<ListViewItem>().All(i => i.Text != field.Id))
                        AddItem(field.Id, "");
            }
            catch (Exception ex)
            {
                _config.Err(ErrorCode.OperationFail, "Columns", ex);
                _config.DisplayLog();
            }
        }

        private void Move(int offset)
        {
            var index = Selected;
            if (index < 0 || index + offset < 0 || index + offset >= ctlIndexFields.Items.Count) return;
            var item = ctlIndexFields.Items[index];
            ctlIndexFields.Items.RemoveAt(index);
            ctlIndexFields.Items.Insert(index + offset, item);
            item.Selected = true;
        }

        private void OpenValue()
        {
            var index = Selected;
            if (index < 0) return;
            var dlg = new DlgScripting();
            dlg.Init(_config, ctlIndexFields.Items[index].Name);
            if (dlg.ShowDialog() == DialogResult.OK) SetValue(index, dlg.Value);
        }

        private void ctlIndexFields_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right || Selected < 0) return;
            contextMenu.MenuItems.Clear();
            contextMenu.MenuItems.Add(new MenuItem(GlobalResources.OpenEllipsis, (s, a) => OpenValue()));
            contextMenu.MenuItems.Add(new MenuItem("-"));
            foreach (var literal in new[] {"name", "file"})
                contextMenu.MenuItems.Add(new MenuItem(literal, (s, a) => SetValue(Selected, ((MenuItem)s).Text)));
            foreach (var type in _config.Types)
            {
                // An empty rule-set type offers the fields of every type.
                if (_ruleSet.Type.Length > 0 && string.CompareOrdinal(_ruleSet.Type, type.Name) != 0) continue;
                foreach (var field in type.Fields)
                    contextMenu.MenuItems.Add(new MenuItem(type.Name + "." + field.Label, (s, a) => SetValue(Selected, "fields[\"" + ((MenuItem)s).Text + "\"]")));
            }
            contextMenu.MenuItems.Add(new MenuItem("-"));
            contextMenu.MenuItems.Add(new MenuItem(GlobalResources.ClearEllipsis, (s, a) => SetValue(Selected, "")));
            contextMenu.Show(ctlIndexFields, e.Location);
        }

        /// <summary>Saves table, class, command, variable and the fields that have a value, in list order.</summary>
        protected override bool Accept()
        {
            if (ctlObjectType.Text.Trim().Length == 0) return false;
            _rule.ObjectType = ctlObjectType.Text.Trim();
            _rule.ObjectClass = ObjectClass;
            _rule.Command = ctlCommand.Text;
            _rule.Variable = ctlVariable.Text.Trim();
            _rule.Fields.Clear();
            foreach (ListViewItem item in ctlIndexFields.Items)
                if (item.Name.Length > 0) _rule.Fields.Add(new Field(item.Text, item.Name));
            return true;
        }
    }

    /// <summary>Inserts a row into the table: each field whose label is one of the table's columns gives its value.</summary>
    internal class DlgRuleOdbcInsert : DlgRuleOdbc
    {
        public DlgRuleOdbcInsert() : base(false, false) { Text = "Insert row"; }
        protected override string ObjectClass => "odbc:insert";
    }

    /// <summary>Inserts with the SQL command given; the fields fill its "?" parameters in order.</summary>
    internal class DlgRuleOdbcInsertSql : DlgRuleOdbc
    {
        public DlgRuleOdbcInsertSql() : base(false, true) { Text = "Insert row (SQL)"; }
        protected override string ObjectClass => "odbc:insert:sql";
    }

    /// <summary>Looks for a row matching the fields (or the SQL command given) and sets the variable to whether one exists.</summary>
    internal class DlgRuleOdbcSelect : DlgRuleOdbc
    {
        public DlgRuleOdbcSelect() : base(true, true) { Text = "Select row"; }
        protected override string ObjectClass => "odbc:select";
    }
}
