using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DrareNo.Base
{
    /// <summary>Texts the connectors' dialogs share.</summary>
    public static class GlobalResources
    {
        public const string Label = "Label";
        public const string Value = "Value";
        public const string Name = "Name";
        public const string Type = "Type";
        public const string Path = "Path";
        public const string Filter = "Filter";
        public const string Update = "Update";
        public const string AddVersion = "Add version";
        public const string OpenEllipsis = "Open...";
        public const string ClearEllipsis = "Clear";
        public const string SaveAsEllipsis = "Save as...";
        public const string NotConnected = "Not connected";
        public const string PleaseSelectDatabase = "Please select a database";
        public const string OpenImageFiles = "Open";
        public const string OpenTemplateFile = "Open template file";
        public const string ConfigFilesXml = "Configuration files (*.xml)|*.xml|All files (*.*)|*.*";
        public const string TemplateFilesTxt = "Template files (*.txt)|*.txt|All files (*.*)|*.*";
    }

    /// <summary>A rich text box whose repainting can be held while the text is recoloured.</summary>
    public class ExtendedRichTextBox : RichTextBox
    {
        const int WM_SETREDRAW = 0x0b;
        int _updating;

        [DllImport("user32.dll")]
        static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        static bool IsWindows => Environment.OSVersion.Platform == PlatformID.Win32NT;

        public void BeginUpdate()
        {
            if (_updating++ == 0 && IsWindows && IsHandleCreated)
                SendMessage(Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
        }

        public void EndUpdate()
        {
            if (_updating == 0 || --_updating > 0)
                return;
            if (IsWindows && IsHandleCreated)
                SendMessage(Handle, WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);
            Invalidate();
        }
    }

    /// <summary>The frame the shared dialogs use: a content area and OK / Cancel buttons.</summary>
    public class DlgBase : Form
    {
        protected readonly Panel Body = new Panel { Dock = DockStyle.Fill, Padding = new Padding(8) };

        public DlgBase()
        {
            Width = 480;
            Height = 360;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40, Padding = new Padding(4) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "OK" };
            ok.Click += (s, e) =>
            {
                if (Accept())
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(Body);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>Applies the dialog's values; false keeps the dialog open.</summary>
        protected virtual bool Accept() => true;
    }

    /// <summary>Edits an expression, offering the host's fields and the evaluator's variables to insert.</summary>
    public class DlgScripting : DlgBase
    {
        static readonly string[] Variables = {"name", "type", "counter", "filename", "filepath", "extension", "mimetype"};
        readonly TextBox _text = new TextBox { Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical, Font = new Font(FontFamily.GenericMonospace, 9) };
        readonly ListBox _items = new ListBox { Dock = DockStyle.Right, Width = 180 };

        public string Value { get; private set; }

        public DlgScripting()
        {
            Text = "Expression";
            Body.Controls.Add(_text);
            Body.Controls.Add(_items);
            _items.DoubleClick += (s, e) =>
            {
                if (_items.SelectedItem is string item)
                {
                    var insert = item.Contains(".") ? "fields[\"" + item + "\"]" : item;
                    _text.SelectedText = _text.SelectionStart > 0 && !String.IsNullOrEmpty(_text.Text) ? " + " + insert : insert;
                }
            };
        }

        public void Init(Config config, string value)
        {
            Value = value ?? "";
            _text.Text = Value;
            _items.Items.Clear();
            foreach (var v in Variables)
                _items.Items.Add(v);
            if (config != null)
                foreach (var type in config.Types)
                    foreach (var field in type.Fields)
                        _items.Items.Add(type.Name + "." + field.Label);
        }

        protected override bool Accept()
        {
            Value = _text.Text.Trim();
            return true;
        }
    }

    /// <summary>Edits a rule set's name and the host type it runs for (empty: every type).</summary>
    public class DlgRuleSet : DlgBase
    {
        readonly TextBox _name = new TextBox { Dock = DockStyle.Top };
        readonly ComboBox _type = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDown };
        RuleSetBase _ruleSet;

        public DlgRuleSet()
        {
            Text = "Rule set";
            Height = 180;
            Body.Controls.Add(_type);
            Body.Controls.Add(new Label { Text = GlobalResources.Type, Dock = DockStyle.Top, Height = 18 });
            Body.Controls.Add(_name);
            Body.Controls.Add(new Label { Text = GlobalResources.Name, Dock = DockStyle.Top, Height = 18 });
        }

        public void Init(Config config, RuleSetBase ruleSet)
        {
            _ruleSet = ruleSet;
            _name.Text = ruleSet.Name;
            _type.Items.Clear();
            _type.Items.Add("");
            foreach (var type in config.Types)
                _type.Items.Add(type.Name);
            _type.Text = ruleSet.Type ?? "";
        }

        protected override bool Accept()
        {
            if (String.IsNullOrWhiteSpace(_name.Text))
                return false;
            _ruleSet.Name = _name.Text.Trim();
            _ruleSet.Type = _type.Text.Trim();
            return true;
        }
    }

    /// <summary>Edits the host types and their fields, one "Type.Field" (or "Type") per line.</summary>
    public class DlgTypes : DlgBase
    {
        readonly TextBox _text = new TextBox { Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true };
        Config _config;

        public DlgTypes()
        {
            Text = "Types";
            Body.Controls.Add(_text);
        }

        public void Init(Config config)
        {
            _config = config;
            var lines = new List<string>();
            foreach (var type in config.Types)
            {
                if (type.Fields.Count == 0)
                    lines.Add(type.Name);
                lines.AddRange(type.Fields.Select(f => type.Name + "." + f.Label));
            }
            _text.Text = String.Join(Environment.NewLine, lines);
        }

        protected override bool Accept()
        {
            _config.Types.Clear();
            foreach (var line in _text.Lines.Select(l => l.Trim()).Where(l => l.Length > 0))
            {
                var dot = line.IndexOf('.');
                var name = dot < 0 ? line : line.Substring(0, dot);
                var type = _config.Types.FirstOrDefault(t => t.Name == name);
                if (type == null)
                    _config.Types.Add(type = new Type(name));
                if (dot > 0 && dot < line.Length - 1)
                    type.Fields.Add(new Field(line.Substring(dot + 1), ""));
            }
            return true;
        }
    }

    /// <summary>Picks one value, or several (joined with ';'), from a list.</summary>
    public class DlgList : DlgBase
    {
        readonly CheckedListBox _multi = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, Visible = false };
        readonly ListBox _single = new ListBox { Dock = DockStyle.Fill };
        bool _multiple;

        public string Value { get; private set; } = "";

        public DlgList()
        {
            Text = "List";
            Body.Controls.Add(_multi);
            Body.Controls.Add(_single);
            _single.DoubleClick += (s, e) =>
            {
                if (Accept())
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            };
        }

        public void Init(IEnumerable<string> values, bool multiple)
        {
            Init(Text, values, multiple);
        }

        public void Init(string title, IEnumerable<string> values, bool multiple)
        {
            Text = title;
            _multiple = multiple;
            _multi.Visible = multiple;
            _single.Visible = !multiple;
            _multi.Items.Clear();
            _single.Items.Clear();
            foreach (var value in values ?? Enumerable.Empty<string>())
            {
                _multi.Items.Add(value);
                _single.Items.Add(value);
            }
        }

        protected override bool Accept()
        {
            Value = _multiple
                ? String.Join(";", _multi.CheckedItems.Cast<object>().Select(o => o.ToString()))
                : _single.SelectedItem?.ToString() ?? "";
            return true;
        }
    }

    /// <summary>Browses the folders of a connection's target (GetNodes) and picks one.</summary>
    public class DlgBrowse : DlgBase
    {
        readonly TreeView _tree = new TreeView { Dock = DockStyle.Fill };
        ConnectionBase _connection;

        public DlgBrowse()
        {
            Text = "Browse";
            Body.Controls.Add(_tree);
            _tree.BeforeExpand += (s, e) => Fill(e.Node.Nodes, ((Node) e.Node.Tag).Id);
        }

        public void Init(ConnectionBase connection)
        {
            _connection = connection;
            _tree.Nodes.Clear();
            Fill(_tree.Nodes, null);
        }

        void Fill(TreeNodeCollection nodes, string id)
        {
            nodes.Clear();
            try
            {
                foreach (var node in _connection.GetNodes(id))
                {
                    var item = new TreeNode(node.Name) { Tag = node };
                    item.Nodes.Add(new TreeNode("..."));
                    nodes.Add(item);
                }
            }
            catch (Exception exception)
            {
                Logger.TraceException(exception);
            }
        }

        protected Node Selected => _tree.SelectedNode?.Tag as Node;

        /// <summary>The chosen folder as a path expression (a quoted string).</summary>
        public string GetFolder()
        {
            var node = Selected;
            if (node == null)
                return "";
            var path = node.Path ?? _connection.GetPath(node.Id) ?? node.Name;
            return "\"" + path.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        public string GetFolderId() => Selected?.Id ?? "";

        protected override bool Accept() => Selected != null;
    }
}
