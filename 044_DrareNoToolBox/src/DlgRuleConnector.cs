/*
 * Edits one connector rule. The Generalities tab holds a path chosen through a file dialog. The
 * Fields tab is shown only for rules whose object type is "signal", and it edits one text for each
 * fragment defined in the config. Init loads each fragment's text from the rule into _fragments in
 * config order, and the Event combo box switches the shared rich-text editor between a single
 * fragment and the concatenation of all of them. The editor is refilled by parsing its text and
 * appending colored tokens through Colorize, and a right-click inserts variable or field
 * references at the caret. OK writes the list back to the rule under the same labels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DrareNo.Base;
using Type = DrareNo.Base.Type;

namespace DrareNo.ToolBox
{
    /// <summary>
    /// Summary description for DlgRuleConnector.
    /// </summary>
    internal class DlgRuleConnector : Form
    {
        #region Private Fields

        /// <summary>
        /// Working copy of each fragment's text, in the same order as config.Fragments; entry i
        /// belongs to Event combo item i+1.
        /// </summary>
        private readonly List<string> _fragments = new List<string>();

		/// <summary>
		/// Index into _fragments of the fragment currently in the editor, or -1 while the "(all)"
		/// view is shown. Editor text is stored back only when this is not -1.
		/// </summary>
		private int _fragment = -1;

        private Config _config;

        private Config.Rule _rule;

        private Config.RuleSet _ruleSet;

        private IContainer components;

        private Button btnOk;

        private Button btnCancel;

        private ContextMenu contextMenu;

        private TabControl tabControl1;

        private TabPage tabPage1;

        private TabPage tabPage2;

        private Button btnBrowse;

        private TextBox ctlFolder;

        private Label label5;

        private Label label1;

        private ComboBox ctlName;

        private RichTextBox ctlFragments;

        private Label label2;

        private ComboBox ctlEvent;

        private Label lblStatus;

        #endregion

        public DlgRuleConnector()
        {
            InitializeComponent();
            tabControl1.AutoSize = false;
        }

        public void Init(Config config, Config.Connection connection, Config.RuleSet ruleSet, Config.Rule rule)
        {
            _config = config;
            _ruleSet = ruleSet;
            _rule = rule;

            // Generalities
            ctlFolder.Text = rule.Path;
            ctlName.Items.Add("name");
            foreach (Type type in config.Types)
            {
                // An empty rule-set type lists the fields of all types; otherwise only the exactly
                // matching type name (ordinal) contributes.
                if(ruleSet.Type.Length > 0 && string.CompareOrdinal(ruleSet.Type, type.Name) != 0)
                    continue;
                foreach (Field field in type.Fields)
                    ctlName.Items.Add("fields[\"" + type.Name + "." + field.Label + "\"]");
            }
            ctlName.Text = rule.Name;

            // Variables
            string variables = "";

            // Fragments
            ctlEvent.Items.Add("(all)");
            // Item 0 of ctlEvent is "(all)", so each fragment's combo index is its list index plus
            // one.
            foreach (Fragment fragment in config.Fragments)
            {
                ctlEvent.Items.Add(fragment.Label);
                string text = "";
                // A label missing from the rule is added with empty text here, so the rule's
                // dictionary already changes during Init, before OK or Cancel.
                if (rule.Fragments.ContainsKey(fragment.Label))
                    text = rule.Fragments[fragment.Label];
                else
                    rule.Fragments.Add(fragment.Label, text);
                _fragments.Add(text);
                // The initial view is the concatenation of all fragments with no separator, e.g.
                // "a" and "b" show as "ab".
                variables += text;
            }

            // General part
            ctlFragments.Text = "";
            Token parent = Parser.Parse(variables);
            Colorize(parent);
            // Starts in the "(all)" view. SelectionChangeCommitted is raised only by a user
            // choice, so setting SelectedIndex here does not run the switch handler.
            _fragment = -1;
            ctlEvent.SelectedIndex = 0;
            RefreshTabControl();
        }

        #region Events

        /// <summary>
        /// Rebuilt on each right-click; Tag 0 is the name variable and Tag 1 a type field, and
        /// menuItem_Click reads the tag.
        /// </summary>
        private void ctlFragments_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button != MouseButtons.Right)
                    return;
                Point p = new Point(e.X, e.Y);
                contextMenu.MenuItems.Clear();
                MenuItem item = new MenuItem("name") { Tag = 0, Enabled = true };
                contextMenu.MenuItems.Add(item);
                item.Click += menuItem_Click;
                foreach (Type type in _config.Types)
                {
                    if (_ruleSet.Type.Length > 0 && string.CompareOrdinal(_ruleSet.Type, type.Name) != 0)
                        continue;
                    foreach (Field field in type.Fields)
                    {
                        item = new MenuItem(type.Name + "." + field.Label) { Tag = 1, Enabled = true };
                        contextMenu.MenuItems.Add(item);
                        item.Click += menuItem_Click;
                    }
                }
                contextMenu.Show(ctlFragments, p);
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        private void menuItem_Click(object sender, EventArgs e)
        {
            try
            {
                MenuItem item = (MenuItem)sender;
                string fragment;
                if ((int)item.Tag > 0)
                    fragment = Parser.GetFieldRefExpr(item.Text);
                else
                    fragment = Parser.GetVariableRefExpr(item.Text);
                string text = ctlFragments.Text;
                int index = ctlFragments.SelectionStart;
                int length = ctlFragments.SelectionLength;
                // The selection is replaced by the fragment, the whole text is re-parsed and
                // recolored, and the inserted fragment is left selected.
                if (index > -1)
                {
                    if (length > 0)
                        text = text.Remove(index, length);
                    text = text.Insert(index, fragment);
                    ctlFragments.Text = "";
                    Token parent = Parser.Parse(text);
                    Colorize(parent);
                    ctlFragments.Select(index, fragment.Length);
                }
                else
                {
                    index = text.Length - 1;
                    ctlFragments.Text = "";
                    Token parent = Parser.Parse(text + fragment);
                    Colorize(parent);
                    ctlFragments.Select(index, fragment.Length);
                }
            }
            catch (Exception ex)
            {
                Logger.TraceException(ex);
            }
        }

        /// <summary>
        /// Closes without setting DialogResult; empty fragments added to the rule in Init remain in
        /// it.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        /// <summary>
        /// Only the name and fragment texts are written here; the path reaches the rule directly in
        /// btnBrowse_Click.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // General Part
            _rule.Name = ctlName.Text;

            // Variables Part
            if (_fragment > -1)
                _fragments[_fragment] = ctlFragments.Text;

            // Texts are written back by position, so this relies on config.Fragments having the
            // same order and count as in Init.
            int index = 0;
            foreach (Fragment fragment in _config.Fragments)
            {
              	string variables = _fragments[index++];
				_rule.Fragments[fragment.Label] = variables;
            }

            // OK, Save
            DialogResult = DialogResult.OK;
            Dispose();
        }

        /// <summary>
        /// Opens at the root of the drive holding the entry assembly, e.g. "C:\" for an application
        /// under C:\Tools. It stores the chosen file as a verbatim string literal such as
        /// @"C:\x.xml" in both the rule and the text box at once.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Select file
            OpenFileDialog dialog = new OpenFileDialog
            {
                Title = GlobalResources.OpenImageFiles,
                Filter = GlobalResources.ConfigFilesXml,
                InitialDirectory = Path.GetPathRoot(Assembly.GetEntryAssembly().Location)
            };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                _rule.Path = "@\"" + dialog.FileName + "\"";
                ctlFolder.Text = _rule.Path;
            }
        }
        #endregion

        /// <summary>
        /// Depth-first walk that appends each token value in its color; tokens with a null value
        /// only group their children.
        /// </summary>
        private void Colorize(Token parent)
        {
            if (parent.Value != null)
            {
                ctlFragments.SelectionColor = parent.Color;
                ctlFragments.AppendText(parent.Value);
            }
            foreach (Token child in parent.Tokens)
                Colorize(child);
        }

        /// <summary>
        /// Saves the editor into the slot of the fragment shown so far, then loads the new choice.
        /// Combo index k maps to _fragments[k-1], and index 0 gives -1, the concatenation of all
        /// fragments. E.g. with fragments "a" and "b", choosing item 2 shows "b" and sets _fragment
        /// to 1.
        /// </summary>
        private void ctlEvent_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                if (_fragment > -1)
                    _fragments[_fragment] = ctlFragments.Text;
                string text = "";
                int index = ctlEvent.SelectedIndex - 1;
                if (index > -1)
                {
                    text = _fragments[index];
                }
                else
                {
                    foreach (string variable in _fragments)
                        text += variable;
                }
                ctlFragments.Text = "";
                Token parent = Parser.Parse(text);
                Colorize(parent);
                _fragment = index;
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, leaving the editor as far as it got.
                Logger.TraceException(ex);
            }
        }

        /// <summary>
        /// The Fields tab appears only when the rule's object type equals "signal", ignoring case
        /// under the invariant culture; otherwise only Generalities is shown.
        /// </summary>
        private void RefreshTabControl()
        {
            tabControl1.TabPages.Clear();
            tabControl1.TabPages.Add(tabPage1);
            if (_rule.ObjectType.Equals("signal", StringComparison.InvariantCultureIgnoreCase))
                tabControl1.TabPages.Add(tabPage2);
        }

        #region Implementation

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer-created components before the form itself.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			btnOk = new System.Windows.Forms.Button();
			btnCancel = new System.Windows.Forms.Button();
			contextMenu = new System.Windows.Forms.ContextMenu();
			tabControl1 = new System.Windows.Forms.TabControl();
			tabPage1 = new System.Windows.Forms.TabPage();
			ctlName = new System.Windows.Forms.ComboBox();
			label1 = new System.Windows.Forms.Label();
			btnBrowse = new System.Windows.Forms.Button();
			ctlFolder = new System.Windows.Forms.TextBox();
			label5 = new System.Windows.Forms.Label();
			tabPage2 = new System.Windows.Forms.TabPage();
			label2 = new System.Windows.Forms.Label();
			ctlEvent = new System.Windows.Forms.ComboBox();
			lblStatus = new System.Windows.Forms.Label();
			ctlFragments = new System.Windows.Forms.RichTextBox();
			tabControl1.SuspendLayout();
			tabPage1.SuspendLayout();
			tabPage2.SuspendLayout();
			SuspendLayout();
			// 
			// btnOk
			// 
			btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			btnOk.Location = new System.Drawing.Point(225, 304);
			btnOk.Name = "btnOk";
			btnOk.Size = new System.Drawing.Size(75, 23);
			btnOk.TabIndex = 7;
			btnOk.Text = "OK";
			btnOk.UseVisualStyleBackColor = true;
			btnOk.Click += btnOk_Click;
			// 
			// btnCancel
			// 
			btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			btnCancel.Location = new System.Drawing.Point(306, 304);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(75, 23);
			btnCancel.TabIndex = 8;
			btnCancel.Text = "Cancel";
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += btnCancel_Click;
			// 
			// tabControl1
			// 
			tabControl1.Controls.Add(tabPage1);
			tabControl1.Controls.Add(tabPage2);
			tabControl1.Location = new System.Drawing.Point(12, 12);
			tabControl1.Name = "tabControl1";
			tabControl1.SelectedIndex = 0;
			tabControl1.Size = new System.Drawing.Size(369, 275);
			tabControl1.TabIndex = 12;
			// 
			// tabPage1
			// 
			tabPage1.Controls.Add(ctlName);
			tabPage1.Controls.Add(label1);
			tabPage1.Controls.Add(btnBrowse);
			tabPage1.Controls.Add(ctlFolder);
			tabPage1.Controls.Add(label5);
			tabPage1.Location = new System.Drawing.Point(4, 22);
			tabPage1.Name = "tabPage1";
			tabPage1.Padding = new System.Windows.Forms.Padding(3);
			tabPage1.Size = new System.Drawing.Size(361, 249);
			tabPage1.TabIndex = 0;
			tabPage1.Text = "Generalities";
			tabPage1.UseVisualStyleBackColor = true;
			// 
			// ctlName
			// 
			ctlName.FormattingEnabled = true;
			ctlName.Location = new System.Drawing.Point(133, 36);
			ctlName.Name = "ctlName";
			ctlName.Size = new System.Drawing.Size(140, 21);
			ctlName.TabIndex = 16;
			ctlName.Visible = false;
			// 
			// label1
			// 
			label1.Location = new System.Drawing.Point(6, 36);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(121, 13);
			label1.TabIndex = 11;
			label1.Text = "Name";
			label1.Visible = false;
			// 
			// btnBrowse
			// 
			btnBrowse.Location = new System.Drawing.Point(280, 9);
			btnBrowse.Name = "btnBrowse";
			btnBrowse.Size = new System.Drawing.Size(75, 23);
			btnBrowse.TabIndex = 8;
			btnBrowse.Text = "Browse...";
			btnBrowse.UseVisualStyleBackColor = true;
			btnBrowse.Click += btnBrowse_Click;
			// 
			// ctlFolder
			// 
			ctlFolder.Location = new System.Drawing.Point(133, 9);
			ctlFolder.Name = "ctlFolder";
			ctlFolder.Size = new System.Drawing.Size(140, 20);
			ctlFolder.TabIndex = 3;
			// 
			// label5
			// 
			label5.Location = new System.Drawing.Point(6, 9);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(121, 17);
			label5.TabIndex = 2;
			label5.Text = "Path";
			// 
			// tabPage2
			// 
			tabPage2.Controls.Add(label2);
			tabPage2.Controls.Add(ctlEvent);
			tabPage2.Controls.Add(lblStatus);
			tabPage2.Controls.Add(ctlFragments);
			tabPage2.Location = new System.Drawing.Point(4, 22);
			tabPage2.Name = "tabPage2";
			tabPage2.Padding = new System.Windows.Forms.Padding(3);
			tabPage2.Size = new System.Drawing.Size(361, 249);
			tabPage2.TabIndex = 1;
			tabPage2.Text = "Fields";
			tabPage2.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			label2.Location = new System.Drawing.Point(3, 11);
			label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(202, 19);
			label2.TabIndex = 6;
			label2.Text = "Event:";
			label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// ctlEvent
			// 
			ctlEvent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			ctlEvent.FormattingEnabled = true;
			ctlEvent.Location = new System.Drawing.Point(210, 11);
			ctlEvent.Margin = new System.Windows.Forms.Padding(2);
			ctlEvent.Name = "ctlEvent";
			ctlEvent.Size = new System.Drawing.Size(146, 21);
			ctlEvent.TabIndex = 5;
			ctlEvent.SelectionChangeCommitted += ctlEvent_SelectionChangeCommitted;
			// 
			// lblStatus
			// 
			lblStatus.Location = new System.Drawing.Point(6, 221);
			lblStatus.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			lblStatus.Name = "lblStatus";
			lblStatus.Size = new System.Drawing.Size(349, 19);
			lblStatus.TabIndex = 4;
			lblStatus.Text = "lblStatus";
			lblStatus.Visible = false;
			// 
			// ctlFragments
			// 
			ctlFragments.Location = new System.Drawing.Point(5, 38);
			ctlFragments.Margin = new System.Windows.Forms.Padding(2);
			ctlFragments.Name = "ctlFragments";
			ctlFragments.Size = new System.Drawing.Size(350, 176);
			ctlFragments.TabIndex = 3;
			ctlFragments.Text = "";
			ctlFragments.MouseUp += ctlFragments_MouseUp;
			// 
			// DlgRuleConnector
			// 
			AcceptButton = btnOk;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			AutoSize = true;
			ClientSize = new System.Drawing.Size(391, 332);
			Controls.Add(tabControl1);
			Controls.Add(btnCancel);
			Controls.Add(btnOk);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MaximumSize = new System.Drawing.Size(600, 599);
			MinimizeBox = false;
			MinimumSize = new System.Drawing.Size(100, 99);
			Name = "DlgRuleConnector";
			ShowIcon = false;
			SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			Text = "Object Mapping";
			tabControl1.ResumeLayout(false);
			tabPage1.ResumeLayout(false);
			tabPage1.PerformLayout();
			tabPage2.ResumeLayout(false);
			ResumeLayout(false);

		}
        #endregion
    }
}
