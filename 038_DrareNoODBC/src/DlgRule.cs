using System;
using System.Windows.Forms;
using DrareNo.Base;

namespace DrareNo.ODBC
{
    /// <summary>
    /// Edits an fs:folder or fs:file rule: the name expression of the folder or file, the path
    /// expression it goes under (empty: the current folder) and the overwrite code the connection
    /// offers for the rule's type.
    /// </summary>
    internal class DlgRule : DlgBase
    {
        private readonly TextBox ctlName = new TextBox { Dock = DockStyle.Fill };
        private readonly TextBox ctlPath = new TextBox { Dock = DockStyle.Fill };
        private readonly ComboBox ctlOverwrite = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };

        private Config _config;
        private Config.Rule _rule;

        public DlgRule()
        {
            Text = "Rule";
            Height = 200;
            var table = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 3 };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40));
            AddRow(table, GlobalResources.Name, ctlName, true);
            AddRow(table, GlobalResources.Path, ctlPath, true);
            AddRow(table, "Overwrite", ctlOverwrite, false);
            Body.Controls.Add(table);
        }

        /// <summary>A row of label, box and, for expressions, a button that opens the expression editor on the box.</summary>
        private void AddRow(TableLayoutPanel table, string label, Control control, bool expression)
        {
            table.Controls.Add(new Label { Text = label, Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleRight });
            table.Controls.Add(control);
            if (!expression)
            {
                table.Controls.Add(new Label());
                return;
            }
            var button = new Button { Text = "...", Dock = DockStyle.Fill };
            button.Click += (s, e) =>
            {
                var dlg = new DlgScripting();
                dlg.Init(_config, control.Text);
                if (dlg.ShowDialog() == DialogResult.OK) control.Text = dlg.Value;
            };
            table.Controls.Add(button);
        }

        public void Init(Config config, Config.Connection connection, Config.RuleSet ruleSet, Config.Rule rule)
        {
            _config = config;
            _rule = rule;
            Text = rule.ObjectType.Equals("fs:folder") ? "Folder" : "File";
            ctlName.Text = rule.Name;
            ctlPath.Text = rule.Path;
            ctlOverwrite.Items.Clear();
            foreach (var code in connection.Target.GetParameter("overwrite." + rule.ObjectType).Split(new[] {';'}, StringSplitOptions.RemoveEmptyEntries))
                ctlOverwrite.Items.Add(code);
            ctlOverwrite.SelectedItem = ((int)rule.Overwrite).ToString();
        }

        protected override bool Accept()
        {
            if (ctlName.Text.Trim().Length == 0) return false;
            _rule.Name = ctlName.Text.Trim();
            _rule.Path = ctlPath.Text.Trim();
            if (ctlOverwrite.SelectedItem != null) _rule.SetAttribute("overwrite", (string)ctlOverwrite.SelectedItem);
            return true;
        }
    }
}
