/*
 * A modal dialog that edits one mapping rule: its path, its name expression, its overwrite
 * behaviour with an optional batch or document timing, and one text fragment per configured event.
 * Init must run after construction and before the form is shown. It fills the controls from the
 * rule and config and caches every fragment in _fragments, in the same order as config.Fragments.
 * The editor shows either all fragments joined and read-only, or one fragment that can be edited;
 * OK copies the controls and that cache back into the rule. Parser tokens colour the text, rebuilt
 * in full by Colorize or patched by Diff in TextChanged, and _handleTextChanged stops programmatic
 * edits from going through that diff path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DrareNo;
using DrareNo.Base;

using Application = System.Windows.Forms.Application;
using Color = System.Drawing.Color;
using Control = System.Windows.Forms.Control;
using Font = System.Drawing.Font;
using MenuItem = System.Windows.Forms.MenuItem;
using Type = DrareNo.Base.Type;

namespace DrareNo.ToolBox {
	internal class DlgRule : Form {
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ContextMenu contextMenu;
		/// <summary>
		/// Background of the fragment editor, captured in Init and reapplied after every ReadOnly
		/// change so the read-only and editable views look the same.
		/// </summary>
		private Color _color;
		/// <summary>
		/// One cached text per entry of _config.Fragments, indexed the same way; btnOk, btnSave and
		/// btnOpen all rely on that alignment.
		/// </summary>
		private readonly List<string> _fragments = new List<string>();
		/// <summary>
		/// Index into _fragments of the fragment currently open for editing; -1 means the joined,
		/// read-only "(all)" view.
		/// </summary>
		private int _fragment = -1;
		private Config _config;
		private Config.Rule _rule;
		private Config.RuleSet _ruleSet;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.TextBox ctlFolder;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox ctlName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox ctlEvent;
		private System.Windows.Forms.Label lblStatus;
		/// <summary>
		/// Editor text as of the last colouring, used as the base that Parser.Diff compares
		/// against.
		/// </summary>
		private string _oldValue;
		/// <summary>
		/// While false, ctlFragments_TextChanged returns at once, so text set by code is not diffed
		/// as if it were a user edit.
		/// </summary>
		private bool _handleTextChanged = true;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnOpen;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolTip ttpSaveTemplate;
		private System.Windows.Forms.ToolTip ttpOpenTemplate;
		private System.Windows.Forms.Label lblOverwrite;
		private System.Windows.Forms.RadioButton ctlReplace;
		private System.Windows.Forms.RadioButton ctlIgnore;
		private System.Windows.Forms.RadioButton ctlNever;
		private System.Windows.Forms.ComboBox cbxOn;
		private System.Windows.Forms.RadioButton ctlUpdate;
		private System.Windows.Forms.RadioButton ctlRename;
		private System.Windows.Forms.Label lblOn;
		private ExtendedRichTextBox ctlFragments;


		public DlgRule() {
			InitializeComponent();
			tabControl1.AutoSize = false;
		}

		/// <summary>
		/// Call once per dialog, because items are appended to the combo boxes and a second call
		/// would add duplicates. An empty ruleSet.Type offers the fields of every configured type.
		/// </summary>
		public void Init(Config config, Config.Connection connection, Config.RuleSet ruleSet, Config.Rule rule) {
			_config = config;
			_ruleSet = ruleSet;
			_rule = rule;

			ctlFolder.Text = rule.Path;

			ctlName.Items.Add("name");
			if ("file".Equals(rule.ObjectType)) {
				ctlName.Items.Add("name + extension");
				ctlName.Items.Add("filename");
			}
			foreach (Type type in config.Types) {
				// check if ruleset type is empty and the same of the type
				if (ruleSet.Type.Length <= 0 || string.CompareOrdinal(ruleSet.Type, type.Name) == 0) {
					foreach (Field field in type.Fields) {
						// For a type "Invoice" with a field labelled "Total", this adds the entry
						// fields["Invoice.Total"].
						ctlName.Items.Add("fields[\"" + type.Name + "." + field.Label + "\"]");
					}
				}
			}
			ctlName.Text = rule.Name;

			// Initialize Overwrite frame
			lblOverwrite.Visible = false;
			ctlNever.Visible = false;
			ctlIgnore.Visible = false;
			ctlRename.Visible = false;
			ctlUpdate.Visible = false;
			ctlReplace.Visible = false;
			lblOn.Visible = false;
			cbxOn.Visible = false;
			cbxOn.Visible = false;

			// At most one button ends up checked, and none if Overwrite holds a value outside
			// these five.
			ctlNever.Checked = rule.Overwrite == ConfigBase.OverWrite.Never;
			ctlIgnore.Checked = rule.Overwrite == ConfigBase.OverWrite.Ignore;
			ctlRename.Checked = rule.Overwrite == ConfigBase.OverWrite.Rename;
			ctlUpdate.Checked = rule.Overwrite == ConfigBase.OverWrite.Update;
			ctlReplace.Checked = rule.Overwrite == ConfigBase.OverWrite.Replace;

			cbxOn.Enabled = rule.Overwrite == ConfigBase.OverWrite.Rename || rule.Overwrite == ConfigBase.OverWrite.Replace;

			cbxOn.Items.Add("Batch");
			cbxOn.Items.Add("Document");
			// "StartBatch" maps to Batch and any other non-empty value maps to Document; in every
			// other case the default is Batch.
			if (!string.IsNullOrEmpty(rule.On) && (rule.Overwrite == ConfigBase.OverWrite.Rename || rule.Overwrite == ConfigBase.OverWrite.Replace))
				cbxOn.SelectedItem = rule.On.Equals("StartBatch") ? "Batch" : "Document";
			else
				cbxOn.SelectedItem = "Batch";

			//  Initialize Fragments Event Combobox
			string s = "";

			// Suppresses the TextChanged diff while the editor is filled from code below.
			_handleTextChanged = false;
			ctlEvent.Items.Add("(all)");
			foreach (Fragment fragment in config.Fragments) {
				ctlEvent.Items.Add(fragment.Label);
				string f = "";
				// A missing label is added to rule.Fragments as empty, so the rule gains these
				// keys even if the dialog is later cancelled.
				if (rule.Fragments.ContainsKey(fragment.Label)) {
					f = rule.Fragments[fragment.Label];
				} else {
					rule.Fragments.Add(fragment.Label, "");
				}
				_fragments.Add(f);
				// The joined text has no separator between fragments, so "a" and "b" show as "ab"
				// in the "(all)" view.
				s += f;
			}

			//  Initialize Edit Fragments control
			_color = Color.FromArgb(ctlFragments.BackColor.ToArgb());
			ctlFragments.Text = "";
			Token tokens = Parser.Parse(s);
			_oldValue = s;
			Colorize(tokens);
			_fragment = -1;
			// Setting SelectedIndex from code does not raise SelectionChangeCommitted, so
			// _fragment stays -1 and the editor stays read-only.
			ctlEvent.SelectedIndex = 0;
			ctlFragments.ReadOnly = true;
			ctlFragments.BackColor = _color;
			ctlFragments.Invalidate();

			ttpOpenTemplate.SetToolTip(btnOpen, "Open template");
			ttpSaveTemplate.SetToolTip(btnSave, "Save template");


			RefreshTabControl();

			_handleTextChanged = true;
		}

		/// <summary>
		/// Rebuilds the right-click menu each time. Tag 0 marks the variable entry and Tag 1 marks
		/// a field entry, and menuItem_Click uses the tag to pick the reference syntax.
		/// </summary>
		private void ctlFragments_MouseUp(object sender, MouseEventArgs e) {
			try {
				if (e.Button != MouseButtons.Right)
					return;

				// Get the mouse coordinates for the item currently beneath the mouse and show the context menu there
				System.Drawing.Point menuLocation = new System.Drawing.Point(e.X, e.Y);
				contextMenu.MenuItems.Clear();
				// Add Variables menu items
				MenuItem menu = new MenuItem("name");
				menu.Tag = 0;
				menu.Enabled = true;
				contextMenu.MenuItems.Add(menu);
				menu.Click += menuItem_Click;
				foreach (Type type in _config.Types) {
					// check if ruleset type is empty and the same of the type
					if (_ruleSet.Type.Length <= 0 || string.CompareOrdinal(_ruleSet.Type, type.Name) == 0)
						foreach (Field field in type.Fields) {
							menu = new MenuItem(type.Name + "." + field.Label);
							menu.Tag = 1;
							menu.Enabled = true;
							contextMenu.MenuItems.Add(menu);
							menu.Click += menuItem_Click;
						}
				}
				contextMenu.Show(ctlFragments, menuLocation);
			} catch (Exception ex) {
				Logger.TraceException(ex);
			}
		}

		/// <summary>
		/// Inserts the chosen reference at the caret, replacing any selection. It then reparses and
		/// recolours the whole text and selects the inserted reference.
		/// </summary>
		private void menuItem_Click(object sender, EventArgs e) {
			try {
				_handleTextChanged = false;
				MenuItem menu = (MenuItem)sender;
				string value = (int)menu.Tag > 0 ? Parser.GetFieldRefExpr(menu.Text) : Parser.GetVariableRefExpr(menu.Text);
				string text = ctlFragments.Text;
				int selectionStart = ctlFragments.SelectionStart;
				int selectionLength = ctlFragments.SelectionLength;
				if (selectionStart > -1) {
					if (selectionLength > 0) {
						text = text.Remove(selectionStart, selectionLength);
					}
					text = text.Insert(selectionStart, value);
					ctlFragments.Text = "";
					Token tokens = Parser.Parse(text);
					Colorize(tokens);
					ctlFragments.Select(selectionStart, value.Length);
				} else {
					selectionStart = text.Length - 1;
					ctlFragments.Text = "";
					Token tokens = Parser.Parse(text + value);
					Colorize(tokens);
					ctlFragments.Select(selectionStart, value.Length);
				}
			} catch (Exception ex) {
				Logger.TraceException(ex);
			} finally {
				_handleTextChanged = true;
			}
		}

		private void btnCancel_Click(object sender, EventArgs e) {
			Dispose();
		}

		/// <summary>
		/// Copies the controls back into the rule. Only OK changes Path, Name, Overwrite, On or the
		/// fragment texts.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e) {
			_rule.Path = ctlFolder.Text;
			_rule.Name = ctlName.Text;
			// On is cleared first, so it stays set only for a signal rule with Rename or Replace
			// checked.
			_rule.On = "";
			if (_rule.ObjectType.Equals("signal", System.StringComparison.InvariantCultureIgnoreCase) ||
				_rule.ObjectType.Equals("file", System.StringComparison.InvariantCultureIgnoreCase) ||
				_rule.ObjectType.Equals("folder", System.StringComparison.InvariantCultureIgnoreCase))
				if (ctlNever.Checked) {
					_rule.Overwrite = ConfigBase.OverWrite.Never;
				} else if (ctlIgnore.Checked) {
					_rule.Overwrite = ConfigBase.OverWrite.Ignore;
				} else if (ctlRename.Checked) {
					_rule.Overwrite = ConfigBase.OverWrite.Rename;
					if (_rule.ObjectType.Equals("signal", System.StringComparison.InvariantCultureIgnoreCase))
						_rule.On = cbxOn.SelectedItem.ToString() == "Batch" ? "StartBatch" : "StartDocument";
				} else if (ctlUpdate.Checked) {
					_rule.Overwrite = ConfigBase.OverWrite.Update;
				} else if (ctlReplace.Checked) {
					_rule.Overwrite = ConfigBase.OverWrite.Replace;
					if (_rule.ObjectType.Equals("signal", System.StringComparison.InvariantCultureIgnoreCase))
						_rule.On = cbxOn.SelectedItem.ToString() == "Batch" ? "StartBatch" : "StartDocument";
				}
			// Saves the fragment being edited into the cache first; otherwise its last edits would
			// be lost.
			if (_fragment > -1) {
				_fragments[_fragment] = ctlFragments.Text;
			}
			int i = 0;
			foreach (Fragment fragment in _config.Fragments) {
				// i walks _fragments in step with _config.Fragments, relying on the order built in
				// Init.
				string f = _fragments[i++];
				_rule.Fragments[fragment.Label] = f;
			}
			DialogResult = DialogResult.OK;
			Dispose();
		}

		private void btnBrowse_Click(object sender, EventArgs e) {
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			if (dialog.ShowDialog() == DialogResult.OK) {
				// The path is stored as a verbatim string literal, so the backslashes in the
				// folder path are not read as escapes. The rule itself is changed only on OK.
				ctlFolder.Text = "@\"" + dialog.SelectedPath + "\"";
			}
		}

		/// <summary>
		/// Walks the token tree depth first, appending each non-empty value with its colour and
		/// font style. Callers clear the editor first, so the appended values rebuild the full text
		/// in token order.
		/// </summary>
		private void Colorize(Token parent) {
			if (!string.IsNullOrEmpty(parent.Value)) {
				ctlFragments.SelectionColor = parent.Color;
				ctlFragments.SelectionFont = new Font(ctlFragments.Font, parent.Style);
				ctlFragments.AppendText(parent.Value);
			}
			foreach (Token token in parent.Tokens) {
				Colorize(token);
			}
		}

		/// <summary>
		/// Recolours existing ranges in place by StartIndex and Length without changing the text.
		/// </summary>
		private void UpdateColor(List<Token> diff) {
			foreach (Token token in diff) {
				ctlFragments.SelectionStart = token.StartIndex;
				ctlFragments.SelectionLength = token.Length;
				ctlFragments.SelectionColor = token.Color;
				ctlFragments.SelectionFont = new Font(ctlFragments.Font, token.Style);
			}
		}

		private void ctlEvent_SelectionChangeCommitted(object sender, EventArgs e) {
			try {
				_handleTextChanged = false;
				if (_fragment > -1) {
					_fragments[_fragment] = ctlFragments.Text;
				}

				string text = "";
				// Item 0 is "(all)", so the index is shifted by one; picking item 2 opens
				// _fragments[1], and "(all)" gives -1.
				int i = ctlEvent.SelectedIndex - 1;
				if (i > -1) {
					text = _fragments[i];
				} else {
					foreach (string s in _fragments) {
						text += s;
					}
				}

				ctlFragments.Text = "";
				Token tokens = Parser.Parse(text);
				Colorize(tokens);
				_oldValue = ctlFragments.Text;
				_fragment = i;
				// Only a single fragment can be edited; the joined view is read-only.
				ctlFragments.ReadOnly = i < 0;
				ctlFragments.BackColor = _color;
				ctlFragments.Invalidate();
			} catch (Exception ex) {
				Logger.TraceException(ex);
			} finally {
				_handleTextChanged = true;
			}
		}

		/// <summary>
		/// Shows the Fields tab only for signal rules. File rules show Update disabled, folder
		/// rules offer only Never, Ignore and Rename, and any other object type keeps the overwrite
		/// controls hidden as Init left them.
		/// </summary>
		private void RefreshTabControl() {
			tabControl1.TabPages.Clear();
			tabControl1.TabPages.Add(tabPage1);
			if (_rule.ObjectType.Equals("signal", System.StringComparison.InvariantCultureIgnoreCase)) {
				lblOverwrite.Visible = true;
				ctlNever.Visible = true;
				ctlIgnore.Visible = true;
				ctlRename.Visible = true;
				ctlUpdate.Visible = true;
				ctlReplace.Visible = true;
				lblOn.Visible = true;
				cbxOn.Visible = true;
				tabControl1.TabPages.Add(tabPage2);
			} else if (_rule.ObjectType.Equals("file", System.StringComparison.InvariantCultureIgnoreCase)) {
				lblOverwrite.Visible = true;
				ctlNever.Visible = true;
				ctlIgnore.Visible = true;
				ctlRename.Visible = true;
				ctlUpdate.Visible = true;
				ctlUpdate.Enabled = false;
				ctlReplace.Visible = true;
				lblOn.Visible = false;
				cbxOn.Visible = false;
			} else if (_rule.ObjectType.Equals("folder", System.StringComparison.InvariantCultureIgnoreCase)) {
				lblOverwrite.Visible = true;
				ctlNever.Visible = true;
				ctlIgnore.Visible = true;
				ctlRename.Visible = true;
				ctlUpdate.Visible = false;
				ctlReplace.Visible = false;
				lblOn.Visible = false;
				cbxOn.Visible = false;
			}
		}

		/// <summary>
		/// Writes each fragment under a "[Label]" line, in config order, which is the format
		/// btnOpen_Click reads back.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e) {
			try {
				SaveFileDialog dlg = new SaveFileDialog {
					Filter = GlobalResources.TemplateFilesTxt,
					Title = GlobalResources.SaveAsEllipsis,
					FileName = "template.txt",
					OverwritePrompt = true,
					ValidateNames = true,
					InitialDirectory = Tools.GetTemplatesDir()
				};
				bool confirmed = dlg.ShowDialog() == DialogResult.OK;
				string fileName = confirmed ? dlg.FileName : "";
				dlg.Dispose();
				if (!string.IsNullOrEmpty(fileName)) {
					// The check is case-sensitive, so "x.TXT" is saved as "x.TXT.txt".
					if (!fileName.EndsWith(".txt"))
						fileName += ".txt";

					File.Delete(fileName);
					// -- Create a new stream to write to the file
					FileStream fileStream = new FileStream(fileName, FileMode.Create);
					StreamWriter sw = new StreamWriter(fileStream);
					// Saves the fragment being edited into the cache so the file holds the latest
					// text.
					if (_fragment > -1) {
						_fragments[_fragment] = ctlFragments.Text;
					}
					for (int i = 0; i < _config.Fragments.Count; i++) {
						sw.WriteLine("[" + _config.Fragments[i].Label + "]");
						string value = _fragments[i];
						// Normalises to CRLF: "a\r\nb" becomes "a\r\r\nb" after the first replace
						// and "a\r\nb" after the second, while "a\nb" becomes "a\r\nb".
						value = value.Replace("\n", "\r\n");
						value = value.Replace("\r\r", "\r");
						sw.WriteLine(value);
					}
					sw.Flush();
					sw.Close();
					fileStream.Close();
				}
			} catch (Exception ex) {
				Logger.TraceException(ex);
			}
		}

		/// <summary>
		/// Loads a template into the cache, replacing every fragment. It then returns the editor to
		/// the read-only "(all)" view.
		/// </summary>
		private void btnOpen_Click(object sender, EventArgs e) {
			try {
				_handleTextChanged = false;
				string dir = Tools.GetTemplatesDir();
				// This dialog's ShowDialog returns a nullable bool, hence the comparison with
				// true.
				Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog {
					Title = GlobalResources.OpenTemplateFile,
					Multiselect = false,
					RestoreDirectory = true,
					InitialDirectory = dir,
					FileName = "template.txt",
					Filter = "Template Files|*.txt"
				};
				if (dlg.ShowDialog() == true) {
					// -- Create the new stream to read
					using (StreamReader reader = File.OpenText(dlg.FileName)) {
						int fragmentIndex = -1;
						for (int i = 0; i < _fragments.Count; i++) {
							_fragments[i] = "";
						}
						while (reader.EndOfStream == false) {
							string line = reader.ReadLine();
							if (!string.IsNullOrEmpty(line)) {
								string s = line.Trim();
								for (int j = 0; j < _config.Fragments.Count; j++)
									if (s.Equals("[" + _config.Fragments[j].Label + "]")) {
										fragmentIndex = j;
										// Setting the line to null marks the header as consumed,
										// so it is not appended as content.
										line = null;
										break;
									}
							}
							if (fragmentIndex > -1 && line != null) {
								// Lines are joined with "\n". An empty line at the start of a
								// fragment adds nothing, but later it adds a blank line.
								if (_fragments[fragmentIndex].Length > 0) {
									_fragments[fragmentIndex] = _fragments[fragmentIndex] + "\n";
								}
								_fragments[fragmentIndex] = _fragments[fragmentIndex] + line;
							}
						}
					}

					string text = "";
					for (int i = 0; i < _fragments.Count; i++) {
						text += _fragments[i];
					}

					ctlFragments.Text = "";
					Token tokens = Parser.Parse(text);
					Colorize(tokens);
					_fragment = -1;
					ctlEvent.SelectedIndex = 0;
					ctlFragments.ReadOnly = true;
					ctlFragments.Invalidate();
				}

			} catch (Exception ex) {
				Logger.TraceException(ex);
			} finally {
				_handleTextChanged = true;
			}
		}

		/// <summary>
		/// Recolours only what changed. Parser.Diff compares the previous and new text around the
		/// caret, the returned tokens are restyled, and the caret is put back with no selection.
		/// </summary>
		private void ctlFragments_TextChanged(object sender, EventArgs e) {
			if (!_handleTextChanged) return;
			// Cleared while restyling so changes made here are not diffed again.
			_handleTextChanged = false;
			string newValue = ctlFragments.Text;
			int selectionStart = ctlFragments.SelectionStart;

			List<Token> diff = Parser.Diff(_oldValue, newValue, selectionStart);

			ctlFragments.BeginUpdate();
			UpdateColor(diff);

			ctlFragments.SelectionStart = selectionStart;
			ctlFragments.SelectionLength = 0;

			ctlFragments.EndUpdate();

			ctlFragments.Invalidate();
			ctlFragments.Update();

			_oldValue = newValue;

			_handleTextChanged = true;
		}

		private void ctlReplace_CheckedChanged(object sender, EventArgs e) {
			// CheckedChanged also fires on the button being unchecked, so the combo ends enabled
			// only while Replace or Rename is checked.
			cbxOn.Enabled = cbxOn.Visible && ctlReplace.Checked;
		}

		private void ctlRename_CheckedChanged(object sender, EventArgs e) {
			cbxOn.Enabled = ctlRename.Visible && ctlRename.Checked;
		}

		/// <summary>Clean up any resources being used.</summary>
		protected override void Dispose(bool disposing) {
			// Releases the designer-created components, such as the image list and the tooltips,
			// together with the form.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary> Required method for Designer support - do not modify
		/// the contents of this method with the code editor. </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgRule));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.contextMenu = new System.Windows.Forms.ContextMenu();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.lblOn = new System.Windows.Forms.Label();
            this.ctlUpdate = new System.Windows.Forms.RadioButton();
            this.ctlRename = new System.Windows.Forms.RadioButton();
            this.cbxOn = new System.Windows.Forms.ComboBox();
            this.lblOverwrite = new System.Windows.Forms.Label();
            this.ctlReplace = new System.Windows.Forms.RadioButton();
            this.ctlIgnore = new System.Windows.Forms.RadioButton();
            this.ctlNever = new System.Windows.Forms.RadioButton();
            this.ctlName = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.ctlFolder = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.btnSave = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnOpen = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.ctlEvent = new System.Windows.Forms.ComboBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.ttpSaveTemplate = new System.Windows.Forms.ToolTip(this.components);
            this.ttpOpenTemplate = new System.Windows.Forms.ToolTip(this.components);
            this.ctlFragments = new ExtendedRichTextBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnOk.Location = new System.Drawing.Point(225, 304);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnCancel.Location = new System.Drawing.Point(306, 304);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(369, 275);
            this.tabControl1.TabIndex = 12;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.lblOn);
            this.tabPage1.Controls.Add(this.ctlUpdate);
            this.tabPage1.Controls.Add(this.ctlRename);
            this.tabPage1.Controls.Add(this.cbxOn);
            this.tabPage1.Controls.Add(this.lblOverwrite);
            this.tabPage1.Controls.Add(this.ctlReplace);
            this.tabPage1.Controls.Add(this.ctlIgnore);
            this.tabPage1.Controls.Add(this.ctlNever);
            this.tabPage1.Controls.Add(this.ctlName);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.btnBrowse);
            this.tabPage1.Controls.Add(this.ctlFolder);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(361, 249);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Generalities";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // lblOn
            // 
            this.lblOn.AutoSize = true;
            this.lblOn.Location = new System.Drawing.Point(133, 197);
            this.lblOn.Name = "lblOn";
            this.lblOn.Size = new System.Drawing.Size(21, 13);
            this.lblOn.TabIndex = 33;
            this.lblOn.Text = "On";
            // 
            // ctlUpdate
            // 
            this.ctlUpdate.AutoSize = true;
            this.ctlUpdate.Location = new System.Drawing.Point(133, 147);
            this.ctlUpdate.Margin = new System.Windows.Forms.Padding(4);
            this.ctlUpdate.Name = "ctlUpdate";
            this.ctlUpdate.Size = new System.Drawing.Size(60, 17);
            this.ctlUpdate.TabIndex = 32;
            this.ctlUpdate.TabStop = true;
            this.ctlUpdate.Text = "Update";
            this.ctlUpdate.UseVisualStyleBackColor = true;
            // 
            // ctlRename
            // 
            this.ctlRename.AutoSize = true;
            this.ctlRename.Location = new System.Drawing.Point(133, 122);
            this.ctlRename.Margin = new System.Windows.Forms.Padding(4);
            this.ctlRename.Name = "ctlRename";
            this.ctlRename.Size = new System.Drawing.Size(65, 17);
            this.ctlRename.TabIndex = 31;
            this.ctlRename.TabStop = true;
            this.ctlRename.Text = "Rename";
            this.ctlRename.UseVisualStyleBackColor = true;
            this.ctlRename.CheckedChanged += new System.EventHandler(this.ctlRename_CheckedChanged);
            // 
            // cbxOn
            // 
            this.cbxOn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxOn.FormattingEnabled = true;
            this.cbxOn.Location = new System.Drawing.Point(204, 194);
            this.cbxOn.Margin = new System.Windows.Forms.Padding(2);
            this.cbxOn.Name = "cbxOn";
            this.cbxOn.Size = new System.Drawing.Size(151, 21);
            this.cbxOn.TabIndex = 30;
            // 
            // lblOverwrite
            // 
            this.lblOverwrite.Location = new System.Drawing.Point(7, 72);
            this.lblOverwrite.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblOverwrite.Name = "lblOverwrite";
            this.lblOverwrite.Size = new System.Drawing.Size(120, 16);
            this.lblOverwrite.TabIndex = 29;
            this.lblOverwrite.Text = "Overwrite";
            // 
            // ctlReplace
            // 
            this.ctlReplace.AutoSize = true;
            this.ctlReplace.Location = new System.Drawing.Point(133, 172);
            this.ctlReplace.Margin = new System.Windows.Forms.Padding(4);
            this.ctlReplace.Name = "ctlReplace";
            this.ctlReplace.Size = new System.Drawing.Size(65, 17);
            this.ctlReplace.TabIndex = 28;
            this.ctlReplace.TabStop = true;
            this.ctlReplace.Text = "Replace";
            this.ctlReplace.UseVisualStyleBackColor = true;
            this.ctlReplace.CheckedChanged += new System.EventHandler(this.ctlReplace_CheckedChanged);
            // 
            // ctlIgnore
            // 
            this.ctlIgnore.AutoSize = true;
            this.ctlIgnore.Location = new System.Drawing.Point(133, 97);
            this.ctlIgnore.Margin = new System.Windows.Forms.Padding(4);
            this.ctlIgnore.Name = "ctlIgnore";
            this.ctlIgnore.Size = new System.Drawing.Size(55, 17);
            this.ctlIgnore.TabIndex = 27;
            this.ctlIgnore.TabStop = true;
            this.ctlIgnore.Text = "Ignore";
            this.ctlIgnore.UseVisualStyleBackColor = true;
            // 
            // ctlNever
            // 
            this.ctlNever.AutoSize = true;
            this.ctlNever.Location = new System.Drawing.Point(133, 72);
            this.ctlNever.Margin = new System.Windows.Forms.Padding(4);
            this.ctlNever.Name = "ctlNever";
            this.ctlNever.Size = new System.Drawing.Size(54, 17);
            this.ctlNever.TabIndex = 26;
            this.ctlNever.TabStop = true;
            this.ctlNever.Text = "Never";
            this.ctlNever.UseVisualStyleBackColor = true;
            // 
            // ctlName
            // 
            this.ctlName.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.ctlName.FormattingEnabled = true;
            this.ctlName.Location = new System.Drawing.Point(133, 36);
            this.ctlName.Name = "ctlName";
            this.ctlName.Size = new System.Drawing.Size(140, 21);
            this.ctlName.TabIndex = 16;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(121, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Name";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnBrowse.Location = new System.Drawing.Point(280, 9);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 8;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // ctlFolder
            // 
            this.ctlFolder.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.ctlFolder.Location = new System.Drawing.Point(133, 9);
            this.ctlFolder.Name = "ctlFolder";
            this.ctlFolder.Size = new System.Drawing.Size(140, 20);
            this.ctlFolder.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(6, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(121, 17);
            this.label5.TabIndex = 2;
            this.label5.Text = "Path";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.ctlFragments);
            this.tabPage2.Controls.Add(this.btnSave);
            this.tabPage2.Controls.Add(this.btnOpen);
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Controls.Add(this.ctlEvent);
            this.tabPage2.Controls.Add(this.lblStatus);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(361, 249);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Fields";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.AutoSize = true;
            this.btnSave.ImageKey = "saveas_24x24.bmp";
            this.btnSave.ImageList = this.imageList1;
            this.btnSave.Location = new System.Drawing.Point(36, 7);
            this.btnSave.Margin = new System.Windows.Forms.Padding(2);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(30, 30);
            this.btnSave.TabIndex = 8;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Lime;
            this.imageList1.Images.SetKeyName(0, "open_24x24.bmp");
            this.imageList1.Images.SetKeyName(1, "saveas_24x24.bmp");
            // 
            // btnOpen
            // 
            this.btnOpen.AutoSize = true;
            this.btnOpen.ImageKey = "open_24x24.bmp";
            this.btnOpen.ImageList = this.imageList1;
            this.btnOpen.Location = new System.Drawing.Point(5, 7);
            this.btnOpen.Margin = new System.Windows.Forms.Padding(2);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(30, 30);
            this.btnOpen.TabIndex = 7;
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // label2
            // 
            this.label2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.label2.Location = new System.Drawing.Point(74, 11);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(132, 19);
            this.label2.TabIndex = 6;
            this.label2.Text = "Event:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ctlEvent
            // 
            this.ctlEvent.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.ctlEvent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctlEvent.FormattingEnabled = true;
            this.ctlEvent.Location = new System.Drawing.Point(210, 11);
            this.ctlEvent.Margin = new System.Windows.Forms.Padding(2);
            this.ctlEvent.Name = "ctlEvent";
            this.ctlEvent.Size = new System.Drawing.Size(146, 21);
            this.ctlEvent.TabIndex = 5;
            this.ctlEvent.SelectionChangeCommitted += new System.EventHandler(this.ctlEvent_SelectionChangeCommitted);
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(6, 221);
            this.lblStatus.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(349, 19);
            this.lblStatus.TabIndex = 4;
            this.lblStatus.Text = "lblStatus";
            this.lblStatus.Visible = false;
            // 
            // ctlFragments
            // 
            this.ctlFragments.AcceptsTab = true;
            this.ctlFragments.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.ctlFragments.Location = new System.Drawing.Point(5, 43);
            this.ctlFragments.Name = "ctlFragments";
            this.ctlFragments.Size = new System.Drawing.Size(351, 175);
            this.ctlFragments.TabIndex = 9;
            this.ctlFragments.Text = "";
            this.ctlFragments.TextChanged += new System.EventHandler(this.ctlFragments_TextChanged);
            this.ctlFragments.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ctlFragments_MouseUp);
            // 
            // DlgRule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(391, 332);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgRule";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Object Mapping";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion
	}
}
