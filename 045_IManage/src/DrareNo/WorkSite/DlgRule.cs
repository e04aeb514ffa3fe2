using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DrareNo.Base;

namespace DrareNo.WorkSite
{
    /// <summary>
    /// Edits a rule: its name and description expressions, object type and class, overwrite mode,
    /// and where it files: a folder (path), the folder of an earlier rule (rule), or a workspace
    /// searched by two attribute=value pairs (search).
    /// </summary>
    internal class DlgRule : Form
    {
        private static readonly string[] OverwriteNames = { "Never", "Always", "Newer", "Older", "Larger", "Smaller" };
        private static readonly string[] Locations = { WorkSite.Location.Path, WorkSite.Location.Rule, WorkSite.Location.Search };

        private Config _config;
        private Config.Connection _connection;
        private Config.Rule _rule;
        private string _path;

        private readonly TableLayoutPanel ctlLayout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, Padding = new Padding(8) };
        private readonly ComboBox cboName = new ComboBox { Dock = DockStyle.Fill };
        private readonly TextBox txtDescription = new TextBox { Dock = DockStyle.Fill };
        private readonly ComboBox cboObject = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cboClass = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cboOverwrite = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cboLocation = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox txtPath = new TextBox { Dock = DockStyle.Fill, ReadOnly = true };
        private readonly Button btnBrowse = new Button { Text = "...", Width = 30 };
        private readonly ComboBox cboAttribute1 = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name" };
        private readonly TextBox txtValue1 = new TextBox { Dock = DockStyle.Fill };
        private readonly ComboBox cboAttribute2 = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name" };
        private readonly TextBox txtValue2 = new TextBox { Dock = DockStyle.Fill };
        private readonly Button btnOK = new Button { Text = "OK" };
        private readonly Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        public DlgRule()
        {
            InitializeComponent();
        }

        public void Init(Config config, Config.Connection connection, Config.RuleSet ruleSet, Config.Rule rule)
        {
            _config = config;
            _connection = connection;
            _rule = rule;
            _path = rule.Path;

            cboName.Items.AddRange(new object[] { "name", "filename" });
            cboName.Text = rule.Name;
            txtDescription.Text = rule.Description;

            foreach (ObjectType type in connection.GetObjectTypes(rule.Path))
            {
                int i = cboObject.Items.Add(type.Id);
                if (type.Id == rule.ObjectType)
                    cboObject.SelectedIndex = i;
            }
            // A new rule has no type yet: it files documents, as a rule read without a type does.
            if (cboObject.SelectedIndex < 0)
                cboObject.SelectedItem = WsType.Document;

            cboClass.Items.Add("");
            cboClass.SelectedIndex = 0;
            foreach (ObjectClass objectClass in connection.GetObjectClasses(rule.Path))
            {
                int i = cboClass.Items.Add(objectClass.Id);
                if (objectClass.Id == rule.ObjectClass)
                    cboClass.SelectedIndex = i;
            }

            cboOverwrite.Items.AddRange(OverwriteNames);
            // The mode's number is its entry (several of the enum's names share a number).
            int overwrite = (int) rule.Overwrite;
            cboOverwrite.SelectedIndex = overwrite >= 0 && overwrite < OverwriteNames.Length ? overwrite : 0;
            cboLocation.Items.AddRange(Locations);
            cboLocation.SelectedIndex = Math.Max(0, Array.IndexOf(Locations, rule.Location));
            txtPath.Text = connection.GetPath(rule.Path);

            // The search pairs name profile attributes; the blank entry leaves a pair unused.
            List<IndexField> attributes = connection.GetIndexFields(WsType.Document);
            FillAttributes(cboAttribute1, attributes, rule.Searchfor[0].Name);
            FillAttributes(cboAttribute2, attributes, rule.Searchfor[1].Name);
            txtValue1.Text = rule.Searchfor[0].Value;
            txtValue2.Text = rule.Searchfor[1].Value;
            UpdateControls();
        }

        private static void FillAttributes(ComboBox combo, List<IndexField> attributes, string id)
        {
            combo.Items.Add(new IndexField { Id = "", Name = "" });
            combo.SelectedIndex = 0;
            foreach (IndexField attribute in attributes)
            {
                int i = combo.Items.Add(attribute);
                if (attribute.Id == id)
                    combo.SelectedIndex = i;
            }
        }

        private void UpdateControls()
        {
            bool search = cboLocation.Text == WorkSite.Location.Search;
            cboAttribute1.Enabled = txtValue1.Enabled = cboAttribute2.Enabled = txtValue2.Enabled = search;
            // A path rule needs its folder; a search rule needs at least one attribute.
            btnOK.Enabled = cboObject.SelectedIndex > -1
                            && (cboLocation.Text != WorkSite.Location.Path || !string.IsNullOrEmpty(_path))
                            && (!search || Chosen(cboAttribute1) || Chosen(cboAttribute2));
        }

        private static bool Chosen(ComboBox combo) => combo.SelectedItem is IndexField field && field.Id.Length > 0;

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            var dlg = new DlgBrowse();
            dlg.Init(_connection);
            if (dlg.ShowDialog() != DialogResult.OK)
                return;
            _path = dlg.GetFolderId();
            txtPath.Text = _connection.GetPath(_path);
            UpdateControls();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            _rule.SetAttribute("name", cboName.Text);
            _rule.Description = txtDescription.Text;
            _rule.ObjectType = cboObject.Text;
            _rule.ObjectClass = cboClass.Text;
            _rule.SetAttribute("overwrite", cboOverwrite.SelectedIndex.ToString());
            _rule.Location = cboLocation.Text;
            _rule.Path = _path;
            _rule.DisplayPath = "";
            _rule.Searchfor[0].Name = ((IndexField) cboAttribute1.SelectedItem).Id;
            _rule.Searchfor[0].Value = txtValue1.Text;
            _rule.Searchfor[1].Name = ((IndexField) cboAttribute2.SelectedItem).Id;
            _rule.Searchfor[1].Value = txtValue2.Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void AddRow(string label, Control control, Control extra = null)
        {
            int row = ctlLayout.RowCount++;
            ctlLayout.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            ctlLayout.Controls.Add(control, 1, row);
            if (extra != null)
                ctlLayout.Controls.Add(extra, 2, row);
        }

        private void InitializeComponent()
        {
            ctlLayout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            ctlLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            ctlLayout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            AddRow("Name:", cboName);
            AddRow("Description:", txtDescription);
            AddRow("Object:", cboObject);
            AddRow("Class:", cboClass);
            AddRow("Overwrite:", cboOverwrite);
            AddRow("Location:", cboLocation);
            AddRow("Path:", txtPath, btnBrowse);
            AddRow("Attribute 1:", cboAttribute1);
            AddRow("Value 1:", txtValue1);
            AddRow("Attribute 2:", cboAttribute2);
            AddRow("Value 2:", txtValue2);

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40, Padding = new Padding(4) };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOK);

            btnBrowse.Click += btnBrowse_Click;
            btnOK.Click += btnOK_Click;
            cboObject.SelectedIndexChanged += (s, e) => UpdateControls();
            cboLocation.SelectedIndexChanged += (s, e) => UpdateControls();
            cboAttribute1.SelectedIndexChanged += (s, e) => UpdateControls();
            cboAttribute2.SelectedIndexChanged += (s, e) => UpdateControls();

            Controls.Add(ctlLayout);
            Controls.Add(buttons);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(460, 360);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Rule";
        }
    }
}
