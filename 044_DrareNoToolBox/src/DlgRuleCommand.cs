/*
 * Edits one command rule in a dialog. Init copies the rule's path, name, synchronous flag and
 * command text into the controls, and OK copies them back onto the same rule object before
 * disposing the form. The command editor is a rich text box whose content is rebuilt by parsing
 * the plain text with Parser and appending each token's value in its color through Colorize. A
 * right-click on the editor lists the name variable and the fields of the rule set's type; picking
 * one inserts a reference expression at the caret and recolors the whole text. Init must run
 * before the dialog is shown, because the handlers read the stored config, rule set and rule.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DrareNo.Base;
using Type = DrareNo.Base.Type;

namespace DrareNo.ToolBox
{
	/// <summary>
	/// Summary description for DlgRuleCommand.
	/// </summary>
	internal class DlgRuleCommand : Form
	{
		#region Private Fields 

		/// <summary>
		/// Back color of the command editor, captured in Init before the text is rebuilt and
		/// applied again afterwards.
		/// </summary>
		private Color _color;
        private Config _config;
		private Config.Rule _rule;
        private Config.RuleSet _ruleSet;
        private IContainer components;
		private Button btnOk;
		private Button btnCancel;
		private ContextMenu contextMenu;
		private TabPage tabPage1;
		private RichTextBox ctlFragments;
        private TextBox ctlFolder;
        private Label label3;
		private ComboBox ctlName;
		private Label label1;
		private Button btnBrowse;
		private Label label5;
		private TabControl tabControl1;
        private CheckBox ctlSynchronous;
		#endregion

		public DlgRuleCommand()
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
            // The plain name variable is always the first suggestion; field entries follow in
            // config order.
            ctlName.Items.Add("name");
            foreach (Type type in config.Types)
            {
                // An empty rule-set type lists the fields of every type; otherwise only the type
                // whose name matches exactly (ordinal, case-sensitive) contributes, e.g. type
                // "Order" yields entries like fields["Order.Id"] and a type "Customer" is skipped.
                if(ruleSet.Type.Length > 0 && string.CompareOrdinal(ruleSet.Type, type.Name) != 0)
                    continue;
                foreach (Field field in type.Fields)
                    ctlName.Items.Add("fields[\"" + type.Name + "." + field.Label + "\"]");
            }
            // The combo box keeps its default editable style, so a stored name that matches no
            // suggestion is still shown.
            ctlName.Text = rule.Name;            
            ctlSynchronous.Checked = rule.Synchronous;

            // Variables
            string command = rule.Command;

			// General part
			_color = Color.FromArgb(ctlFragments.BackColor.ToArgb());
			// Cleared first because Colorize only appends.
			ctlFragments.Text = "";
			Token parent = Parser.Parse(command);
			Colorize(parent);
			ctlFragments.BackColor = _color;
			ctlFragments.Invalidate();
            RefreshTabControl();
		}

		#region Events

		/// <summary>
		/// The menu is rebuilt on every right-click. Tag 0 marks the name variable and Tag 1 a
		/// field, and menuItem_Click reads the tag to pick the expression builder.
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
				// Errors are logged and swallowed; the menu is then not shown.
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
				// The selected text is replaced by the fragment, the result is re-parsed and
				// recolored, and the inserted fragment is left selected; e.g. text "ab" with the
				// caret at 1 and no selection becomes "a", fragment, "b", with the fragment
				// highlighted.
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
		/// Closes without setting DialogResult; the rule is only written in btnOk_Click.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			Dispose();
		}

		/// <summary>
		/// Stores the editor's plain text, so token colors are not kept. DialogResult is set before
		/// Dispose so that the caller can read OK.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
			// General Part
			_rule.Name = ctlName.Text;
            _rule.Path = ctlFolder.Text;
			_rule.Synchronous = ctlSynchronous.Checked;
			_rule.Command = ctlFragments.Text;

			// OK, Save
			DialogResult = DialogResult.OK;
			Dispose();
		}

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Select folder
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The path is stored as a verbatim string literal, e.g. C:\Data becomes
                // @"C:\Data". The rule itself is changed only on OK.
                ctlFolder.Text = "@\"" + dialog.SelectedPath + "\"";
            }
        }
		#endregion

 		/// <summary>
 		/// Depth-first walk: a token with a value is appended in its own color, then its children
 		/// are visited in order. Tokens with a null value only group their children.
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
		/// This dialog only ever shows the Generalities tab.
		/// </summary>
		private void RefreshTabControl()
		{
			tabControl1.TabPages.Clear();
            tabControl1.TabPages.Add(tabPage1);
		}

		#region Implementation

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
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
			tabPage1 = new System.Windows.Forms.TabPage();
			ctlSynchronous = new System.Windows.Forms.CheckBox();
			ctlFragments = new System.Windows.Forms.RichTextBox();
			ctlFolder = new System.Windows.Forms.TextBox();
			label3 = new System.Windows.Forms.Label();
			ctlName = new System.Windows.Forms.ComboBox();
			label1 = new System.Windows.Forms.Label();
			btnBrowse = new System.Windows.Forms.Button();
			label5 = new System.Windows.Forms.Label();
			tabControl1 = new System.Windows.Forms.TabControl();
			tabPage1.SuspendLayout();
			tabControl1.SuspendLayout();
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
			// tabPage1
			// 
			tabPage1.Controls.Add(ctlSynchronous);
			tabPage1.Controls.Add(ctlFragments);
			tabPage1.Controls.Add(ctlFolder);
			tabPage1.Controls.Add(label3);
			tabPage1.Controls.Add(ctlName);
			tabPage1.Controls.Add(label1);
			tabPage1.Controls.Add(btnBrowse);
			tabPage1.Controls.Add(label5);
			tabPage1.Location = new System.Drawing.Point(4, 22);
			tabPage1.Name = "tabPage1";
			tabPage1.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
			tabPage1.Size = new System.Drawing.Size(361, 249);
			tabPage1.TabIndex = 0;
			tabPage1.Text = "Generalities";
			tabPage1.UseVisualStyleBackColor = true;
			// 
			// ctlSynchronous
			// 
			ctlSynchronous.AutoSize = true;
			ctlSynchronous.Location = new System.Drawing.Point(133, 62);
			ctlSynchronous.Margin = new System.Windows.Forms.Padding(2);
			ctlSynchronous.Name = "ctlSynchronous";
			ctlSynchronous.Size = new System.Drawing.Size(88, 17);
			ctlSynchronous.TabIndex = 19;
			ctlSynchronous.Text = "Synchronous";
			ctlSynchronous.UseVisualStyleBackColor = true;
			// 
			// ctlFragments
			// 
			ctlFragments.Location = new System.Drawing.Point(5, 104);
			ctlFragments.Margin = new System.Windows.Forms.Padding(2);
			ctlFragments.Name = "ctlFragments";
			ctlFragments.Size = new System.Drawing.Size(350, 142);
			ctlFragments.TabIndex = 18;
			ctlFragments.Text = "";
			ctlFragments.MouseUp += ctlFragments_MouseUp;
			// 
			// ctlFolder
			// 
			ctlFolder.Location = new System.Drawing.Point(133, 9);
			ctlFolder.Name = "ctlFolder";
			ctlFolder.Size = new System.Drawing.Size(140, 20);
			ctlFolder.TabIndex = 3;
			// 
			// label3
			// 
			label3.Location = new System.Drawing.Point(6, 84);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(121, 17);
			label3.TabIndex = 17;
			label3.Text = "Parameter(s)";
			// 
			// ctlName
			// 
			ctlName.FormattingEnabled = true;
			ctlName.Location = new System.Drawing.Point(133, 36);
			ctlName.Name = "ctlName";
			ctlName.Size = new System.Drawing.Size(140, 21);
			ctlName.TabIndex = 16;
			// 
			// label1
			// 
			label1.Location = new System.Drawing.Point(6, 36);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(121, 13);
			label1.TabIndex = 11;
			label1.Text = "Name";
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
			// label5
			// 
			label5.Location = new System.Drawing.Point(6, 9);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(121, 17);
			label5.TabIndex = 2;
			label5.Text = "Path";
			// 
			// tabControl1
			// 
			tabControl1.Controls.Add(tabPage1);
			tabControl1.Location = new System.Drawing.Point(12, 12);
			tabControl1.Name = "tabControl1";
			tabControl1.SelectedIndex = 0;
			tabControl1.Size = new System.Drawing.Size(369, 275);
			tabControl1.TabIndex = 12;
			// 
			// DlgRuleCommand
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
			MaximumSize = new System.Drawing.Size(602, 601);
			MinimizeBox = false;
			MinimumSize = new System.Drawing.Size(102, 101);
			Name = "DlgRuleCommand";
			ShowIcon = false;
			SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			Text = "Object Mapping";
			tabPage1.ResumeLayout(false);
			tabPage1.PerformLayout();
			tabControl1.ResumeLayout(false);
			ResumeLayout(false);

		}
		#endregion
    }
}
