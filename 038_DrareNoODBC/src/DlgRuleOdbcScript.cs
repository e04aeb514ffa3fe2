/*
 * Runs a modal Windows Forms dialog that edits one ODBC script rule: its SQL command, its object
 * type and an ordered list of label/value field mappings. Init copies the rule into the controls,
 * and each list row keeps its mapping value in ListViewItem.Name, mirrored in the third column.
 * The context menu, the scripting dialog, Clear, Add, Delete and the move buttons all work by
 * replacing or reordering rows. Only btnOk_Click writes back to the rule. Cancel disposes the form
 * and leaves the rule untouched. The command box is recoloured on every text change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DrareNo.Base;

namespace DrareNo.ODBC
{
	internal class DlgRuleOdbcScript : Form
	{
		private IContainer components;
		private Button btnOk;
		private Button btnCancel;
		private ContextMenu contextMenu;
		private ImageList imageList1;
		private TabPage tabPage1;
		private ListView ctlIndexFields;
		private Button btnClear;
		private Label label6;
		private TabControl tabControl1;
		private Button btnDelete;
		private Button btnAdd;
		private TabPage tabPage2;
		private Button btnMoveDown;
		private Button btnMoveUp;
		private TextBox ctlObjectType;
		private RichTextBox ctlCommand;
		private Label label1;

		public DlgRuleOdbcScript()
		{
			InitializeComponent();
		}

		// ------------------------------------------------------------

		// Parameter Storage
		private Config _config;
		private Config.Rule _rule;
		private Config.RuleSet _ruleSet;

		/// <summary>
		/// Must run once before the dialog is shown, because the columns are added here. A second
		/// call would add duplicate columns.
		/// </summary>
		public void Init(Config config, Config.Connection connection, Config.RuleSet ruleSet, Config.Rule rule)
		{
			_config = config;
			_ruleSet = ruleSet;
			_rule = rule;

			ctlCommand.Text = rule.Command;
			ctlObjectType.Text = rule.ObjectType;

			ctlIndexFields.View = View.Details;
			ctlIndexFields.Columns.Add(GlobalResources.Label, 100, HorizontalAlignment.Left);
			ctlIndexFields.Columns.Add(GlobalResources.Type, 80, HorizontalAlignment.Left);
			ctlIndexFields.Columns.Add(GlobalResources.Value, -2, HorizontalAlignment.Left);

			foreach (var field in rule.Fields)
			{
				// Image 6 is the field icon in imageList1. The type column is always the literal
				// "unknown".
				var item = new ListViewItem(field.Label) {ImageIndex = 6};
				item.SubItems.Add("unknown");
				item.SubItems.Add(field.Value);

				// btnOk_Click reads the value from Name, not from the subitem, so both must be
				// kept in step.
				item.Name = field.Value;
				ctlIndexFields.Items.Add(item);
			}

			ctlIndexFields.LabelEdit = true;

			Colorize();
			UpdateControls();
		}

		/// <summary>
		/// Scans the text character by character. Only space, ';', '(', ')' and '?' end a token.
		/// For "SELECT a FROM t;", index 6 ends "SELECT" (offset 0), which is coloured blue; offset
		/// becomes 7. A keyword followed by a newline, or sitting at the end of the text, is not
		/// coloured. Colours are only ever added here, never reset.
		/// </summary>
		private void Colorize()
		{
			var offset = 0;
			for (var i = 0; i < ctlCommand.Text.Length; i++)
			{
				var s = ctlCommand.Text.Substring(i, 1);

				if (s.Equals(" ") || s.Equals(";") || s.Equals("(") || s.Equals(")") || s.Equals("?"))
				{
					var sql = ctlCommand.Text.Substring(offset, i - offset);
					if (sql.Equals("SELECT", StringComparison.InvariantCultureIgnoreCase) ||
						sql.Equals("INSERT", StringComparison.InvariantCultureIgnoreCase) ||
						sql.Equals("UPDATE", StringComparison.InvariantCultureIgnoreCase) ||
						sql.Equals("DELETE", StringComparison.InvariantCultureIgnoreCase) ||
						sql.Equals("VALUES", StringComparison.InvariantCultureIgnoreCase) ||
						sql.Equals("FROM", StringComparison.InvariantCultureIgnoreCase) ||
						sql.Equals("INTO", StringComparison.InvariantCultureIgnoreCase))
					{
						ctlCommand.SelectionStart = offset;
						ctlCommand.SelectionLength = i - offset;
						ctlCommand.SelectionColor = Color.Blue;
					}

					if (s.Equals(";") || s.Equals("(") || s.Equals(")"))
					{
						ctlCommand.SelectionStart = i;
						ctlCommand.SelectionLength = 1;
						ctlCommand.SelectionColor = Color.Red;
					}

					if (s.Equals("?"))
					{
						ctlCommand.SelectionStart = i;
						ctlCommand.SelectionLength = 1;
						ctlCommand.SelectionColor = Color.Green;
					}

					offset = i + 1;
				}
			}
		}

		// ------------------------------------------------------------

		private void btnClear_Click(object sender, EventArgs e)
		{
			ClearItems();
		}

		// ------------------------------------------------------------

		private void ctlIndexFields_MouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				if (e.Button != MouseButtons.Right) return;
				var clickPos = new Point(e.X, e.Y);

				// The menu is rebuilt on every right-click, so it reflects the current Types.
				contextMenu.MenuItems.Clear();

				MenuItem item = new MenuItem(GlobalResources.OpenEllipsis, menuItem_Open);
				contextMenu.MenuItems.Add(item);
				item = new MenuItem("-");
				contextMenu.MenuItems.Add(item);

				// Tag 0 marks the literal "name" entry. Tag 1 marks type fields, which
				// menuItem_Click wraps in a fields[...] expression.
				item = new MenuItem("name") {Tag = 0, Enabled = true};
				contextMenu.MenuItems.Add(item);
				item.Click += menuItem_Click;

				foreach (var type in _config.Types)
				{
					// A non-empty rule-set type restricts the menu to the one type whose name
					// matches it ordinally. An empty type lists every type.
					if (_ruleSet.Type.Length > 0 && string.CompareOrdinal(_ruleSet.Type, type.Name) != 0) continue;

					foreach (var field in type.Fields)
					{
						item = new MenuItem(type.Name + "." + field.Label) {Tag = 1, Enabled = true};
						contextMenu.MenuItems.Add(item);
						item.Click += menuItem_Click;
					}
				}

				contextMenu.Show(ctlIndexFields, clickPos);
			}
			catch (Exception ex)
			{
				Logger.TraceException(ex);
			}
		}

		private void menuItem_Open(object sender, EventArgs e)
		{
			try
			{
				var itemPos = -1;
				if (ctlIndexFields.SelectedItems.Count < 1) return;
				itemPos = ctlIndexFields.SelectedItems[0].Index;
				var value = ctlIndexFields.SelectedItems[0].Name;

				// The scripting dialog is seeded with the row's current value. The row changes
				// only when that dialog returns OK.
				var dlg = new DlgScripting();
				dlg.Init(_config, value);
				if (dlg.ShowDialog() != DialogResult.OK) return;

				var item = new ListViewItem
				{
					Tag = ctlIndexFields.SelectedItems[0].Tag,
					Text = ctlIndexFields.SelectedItems[0].Text,
					Name = dlg.Value,
					ImageIndex = ctlIndexFields.SelectedItems[0].ImageIndex
				};
				item.SubItems.Add(ctlIndexFields.SelectedItems[0].SubItems[1].Text);
				item.SubItems.Add(dlg.Value);


				// Remove-then-insert at the same index swaps in the rebuilt row without moving it
				// in the list.
				ctlIndexFields.Items.RemoveAt(itemPos);
				ctlIndexFields.Items.Insert(itemPos, item);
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
				var itemPos = -1;
				if (ctlIndexFields.SelectedItems.Count < 1) return;
				itemPos = ctlIndexFields.SelectedItems[0].Index;

				var item_in = (MenuItem) sender;
				var val = item_in.Text;

				// For example, menu text "Doc.Title" with Tag 1 becomes fields["Doc.Title"], while
				// "name" is stored as is.
				if ((int) item_in.Tag > 0) val = "fields[\"" + item_in.Text + "\"]";

				var item_out = new ListViewItem
				{
					Tag = ctlIndexFields.SelectedItems[0].Tag,
					Text = ctlIndexFields.SelectedItems[0].Text,
					Name = val,
					ImageIndex = ctlIndexFields.SelectedItems[0].ImageIndex
				};
				item_out.SubItems.Add(ctlIndexFields.SelectedItems[0].SubItems[1].Text);
				item_out.SubItems.Add(val);

				ctlIndexFields.Items.RemoveAt(itemPos);
				ctlIndexFields.Items.Insert(itemPos, item_out);
			}
			catch (Exception ex)
			{
				Logger.TraceException(ex);
			}
		}

		private void UpdateControls()
		{
			var pos = -1;
			if (ctlIndexFields.SelectedItems.Count > 0) pos = ctlIndexFields.SelectedItems[0].Index;

			// Move Up is disabled on the first row, and Move Down on the last row.
			btnMoveUp.Enabled = pos > 0;
			btnMoveDown.Enabled = pos < ctlIndexFields.Items.Count - 1;
		}

		// ------------------------------------------------------------

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Dispose();
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			_rule.ObjectType = ctlObjectType.Text;
			_rule.ObjectClass = "odbc:script";
			_rule.Command = ctlCommand.Text;

			// Fields are rebuilt in list order. Rows with an empty value are dropped, so cleared
			// rows and added rows that were never assigned are not saved.
			_rule.Fields.Clear();
			foreach (ListViewItem item in ctlIndexFields.Items)
			{
				var label = item.Text;
				var value = item.Name;

				if (value.Length > 0)
					_rule.Fields.Add(new Field(label, value));
			}

			DialogResult = DialogResult.OK;
			Dispose();
		}

		// ------------------------------------------------------------

		private void ClearItems()
		{
			// Empties each row's value but keeps its label and type column. A failure on one row
			// is logged and the loop continues.
			for (var i = 0; i < ctlIndexFields.Items.Count; i++)
				try
				{
					var item = new ListViewItem
					{
						Tag = ctlIndexFields.Items[i].Tag,
						Text = ctlIndexFields.Items[i].Text,
						Name = "",
						ImageIndex = ctlIndexFields.Items[i].ImageIndex
					};
					item.SubItems.Add(ctlIndexFields.Items[i].SubItems[1].Text);
					item.SubItems.Add("");

					ctlIndexFields.Items.RemoveAt(i);
					ctlIndexFields.Items.Insert(i, item);
				}
				catch (Exception ex)
				{
					Logger.TraceException(ex);
				}
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			// New rows start with an empty value, so OK discards them unless a value is assigned.
			var item = new ListViewItem("new item") {ImageIndex = 6};
			item.SubItems.Add("unknown");
			item.SubItems.Add("");
			item.Name = "";
			ctlIndexFields.Items.Add(item);
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			// The variable first holds the selection count, then the index. MultiSelect is off, so
			// at most one row is selected.
			var selectedIndex = ctlIndexFields.SelectedIndices.Count;
			if (selectedIndex < 1)
				return;

			selectedIndex = ctlIndexFields.SelectedIndices[0];
			ctlIndexFields.Items.RemoveAt(selectedIndex);
		}

		// ------------------------------------------------------------

		private void ctlIndexFields_BeforeLabelEdit(object sender, LabelEditEventArgs e)
		{
			// Only the first column, the label, is editable. Its text becomes the field label on
			// OK.
			e.CancelEdit = false;
		}

		private void ctlIndexFields_AfterLabelEdit(object sender, LabelEditEventArgs e)
		{
		}

		private void ctlIndexFields_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (ctlIndexFields.SelectedItems.Count < 1) return;
			var pos = ctlIndexFields.SelectedItems[0].Index;
			// A double-click starts editing the label of the selected row.
			ctlIndexFields.Items[pos].BeginEdit();
		}

		// ------------------------------------------------------------

		private void ctlIndexFields_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		/// <summary>
		/// Removes the row at index and reinserts it at index+1, which swaps it with the row after
		/// it.
		/// </summary>
		private void SwapListItems(int index)
		{
			var item = ctlIndexFields.Items[index];

			ctlIndexFields.Items.RemoveAt(index++);
			ctlIndexFields.Items.Insert(index, item);
		}

		private void btnMoveUp_Click(object sender, EventArgs e)
		{
			if (ctlIndexFields.SelectedItems.Count < 1) return;
			var index = ctlIndexFields.SelectedItems[0].Index;
			// Passing index-1 moves the row above down. For example, with row 3 selected, row 2
			// moves to 3, so the selection ends at 2. UpdateControls keeps index-1 from being
			// negative.
			SwapListItems(index - 1);
			UpdateControls();
		}

		private void btnMoveDown_Click(object sender, EventArgs e)
		{
			if (ctlIndexFields.SelectedItems.Count < 1) return;
			var index = ctlIndexFields.SelectedItems[0].Index;
			// Row 3 moves to 4. The disabled Move Down button on the last row prevents inserting
			// past the end.
			SwapListItems(index);
			UpdateControls();
		}

		private void ctlCommand_TextChanged(object sender, EventArgs e)
		{
			// Colorize moves the selection, so the caret and selection are saved and then
			// restored.
			var start = ctlCommand.SelectionStart;
			var length = ctlCommand.SelectionLength;
			Colorize();
			ctlCommand.SelectionStart = start;
			ctlCommand.SelectionLength = length;
			// Resetting to black keeps newly typed text from inheriting the last keyword colour.
			ctlCommand.SelectionColor = Color.Black;
		}

		// ------------------------------------------------------------

		protected override void Dispose(bool disposing)
		{
			// components owns imageList1, so it is released here.
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout. Images 8 and 9 are the arrow icons of the move buttons. The list is
		/// single-select with label editing enabled.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			var resources = new ComponentResourceManager(typeof(DlgRuleOdbcScript));
			btnOk = new Button();
			btnCancel = new Button();
			contextMenu = new ContextMenu();
			imageList1 = new ImageList(components);
			tabPage1 = new TabPage();
			ctlObjectType = new TextBox();
			btnMoveDown = new Button();
			btnMoveUp = new Button();
			btnDelete = new Button();
			btnAdd = new Button();
			ctlIndexFields = new ListView();
			btnClear = new Button();
			label6 = new Label();
			tabControl1 = new TabControl();
			tabPage2 = new TabPage();
			ctlCommand = new RichTextBox();
			label1 = new Label();
			tabPage1.SuspendLayout();
			tabControl1.SuspendLayout();
			tabPage2.SuspendLayout();
			SuspendLayout();

			// btnOk
			btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnOk.Location = new Point(225, 304);
			btnOk.Name = "btnOk";
			btnOk.Size = new Size(75, 23);
			btnOk.TabIndex = 7;
			btnOk.Text = "OK";
			btnOk.UseVisualStyleBackColor = true;
			btnOk.Click += btnOk_Click;

			// btnCancel
			btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnCancel.Location = new Point(306, 304);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(75, 23);
			btnCancel.TabIndex = 8;
			btnCancel.Text = "Cancel";
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += btnCancel_Click;

			// imageList1
			imageList1.ImageStream = (ImageListStreamer) resources.GetObject("imageList1.ImageStream");
			imageList1.TransparentColor = Color.Lime;
			imageList1.Images.SetKeyName(0, "ruleset_16x16.bmp");
			imageList1.Images.SetKeyName(1, "cabinet_16x16.bmp");
			imageList1.Images.SetKeyName(2, "folder_closed_16x16.bmp");
			imageList1.Images.SetKeyName(3, "folder_open_16x16.bmp");
			imageList1.Images.SetKeyName(4, "document_16x16.bmp");
			imageList1.Images.SetKeyName(5, "file_16x16.bmp");
			imageList1.Images.SetKeyName(6, "field_16x16.bmp");
			imageList1.Images.SetKeyName(7, "field_special_16x16.bmp");
			imageList1.Images.SetKeyName(8, "moveup_16x16.bmp");
			imageList1.Images.SetKeyName(9, "movedown_16x16.bmp");

			// tabPage1
			tabPage1.Controls.Add(ctlObjectType);
			tabPage1.Controls.Add(btnMoveDown);
			tabPage1.Controls.Add(btnMoveUp);
			tabPage1.Controls.Add(btnDelete);
			tabPage1.Controls.Add(btnAdd);
			tabPage1.Controls.Add(ctlIndexFields);
			tabPage1.Controls.Add(btnClear);
			tabPage1.Controls.Add(label6);
			tabPage1.Location = new Point(4, 22);
			tabPage1.Name = "tabPage1";
			tabPage1.Padding = new Padding(3, 3, 3, 3);
			tabPage1.Size = new Size(361, 249);
			tabPage1.TabIndex = 0;
			tabPage1.Text = "Generalities";
			tabPage1.UseVisualStyleBackColor = true;

			// ctlObjectType
			ctlObjectType.Location = new Point(210, 16);
			ctlObjectType.Margin = new Padding(2, 2, 2, 2);
			ctlObjectType.Name = "ctlObjectType";
			ctlObjectType.Size = new Size(145, 20);
			ctlObjectType.TabIndex = 18;

			// btnMoveDown
			btnMoveDown.ImageIndex = 9;
			btnMoveDown.ImageList = imageList1;
			btnMoveDown.Location = new Point(210, 220);
			btnMoveDown.Name = "btnMoveDown";
			btnMoveDown.Size = new Size(33, 23);
			btnMoveDown.TabIndex = 17;
			btnMoveDown.UseVisualStyleBackColor = true;
			btnMoveDown.Click += btnMoveDown_Click;

			// btnMoveUp
			btnMoveUp.ImageIndex = 8;
			btnMoveUp.ImageList = imageList1;
			btnMoveUp.Location = new Point(171, 220);
			btnMoveUp.Name = "btnMoveUp";
			btnMoveUp.Size = new Size(33, 23);
			btnMoveUp.TabIndex = 16;
			btnMoveUp.UseVisualStyleBackColor = true;
			btnMoveUp.Click += btnMoveUp_Click;

			// btnDelete
			btnDelete.Location = new Point(90, 220);
			btnDelete.Name = "btnDelete";
			btnDelete.Size = new Size(75, 23);
			btnDelete.TabIndex = 15;
			btnDelete.Text = "Delete";
			btnDelete.UseVisualStyleBackColor = true;
			btnDelete.Click += btnDelete_Click;

			// btnAdd
			btnAdd.Location = new Point(9, 220);
			btnAdd.Name = "btnAdd";
			btnAdd.Size = new Size(75, 23);
			btnAdd.TabIndex = 14;
			btnAdd.Text = "Add";
			btnAdd.UseVisualStyleBackColor = true;
			btnAdd.Click += btnAdd_Click;

			// ctlIndexFields
			ctlIndexFields.FullRowSelect = true;
			ctlIndexFields.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			ctlIndexFields.HideSelection = false;
			ctlIndexFields.LabelEdit = true;
			ctlIndexFields.Location = new Point(9, 41);
			ctlIndexFields.MultiSelect = false;
			ctlIndexFields.Name = "ctlIndexFields";
			ctlIndexFields.Size = new Size(345, 173);
			ctlIndexFields.SmallImageList = imageList1;
			ctlIndexFields.TabIndex = 11;
			ctlIndexFields.UseCompatibleStateImageBehavior = false;
			ctlIndexFields.View = View.Details;
			ctlIndexFields.AfterLabelEdit += ctlIndexFields_AfterLabelEdit;
			ctlIndexFields.BeforeLabelEdit += ctlIndexFields_BeforeLabelEdit;
			ctlIndexFields.SelectedIndexChanged += ctlIndexFields_SelectedIndexChanged;
			ctlIndexFields.MouseDoubleClick += ctlIndexFields_MouseDoubleClick;
			ctlIndexFields.MouseUp += ctlIndexFields_MouseUp;

			// btnClear
			btnClear.Location = new Point(279, 221);
			btnClear.Name = "btnClear";
			btnClear.Size = new Size(75, 23);
			btnClear.TabIndex = 12;
			btnClear.Text = "Clear";
			btnClear.UseVisualStyleBackColor = true;
			btnClear.Click += btnClear_Click;

			// label6
			label6.Location = new Point(83, 15);
			label6.Name = "label6";
			label6.Size = new Size(121, 20);
			label6.TabIndex = 9;
			label6.Text = "Table";
			label6.TextAlign = ContentAlignment.MiddleRight;

			// tabControl1
			tabControl1.Controls.Add(tabPage1);
			tabControl1.Controls.Add(tabPage2);
			tabControl1.Location = new Point(12, 12);
			tabControl1.Name = "tabControl1";
			tabControl1.SelectedIndex = 0;
			tabControl1.Size = new Size(369, 275);
			tabControl1.TabIndex = 12;

			// tabPage2
			tabPage2.Controls.Add(ctlCommand);
			tabPage2.Controls.Add(label1);
			tabPage2.Location = new Point(4, 22);
			tabPage2.Margin = new Padding(2, 2, 2, 2);
			tabPage2.Name = "tabPage2";
			tabPage2.Padding = new Padding(2, 2, 2, 2);
			tabPage2.Size = new Size(361, 249);
			tabPage2.TabIndex = 1;
			tabPage2.Text = "Advanced";
			tabPage2.UseVisualStyleBackColor = true;

			// ctlCommand
			ctlCommand.Location = new Point(4, 22);
			ctlCommand.Margin = new Padding(2, 2, 2, 2);
			ctlCommand.Name = "ctlCommand";
			ctlCommand.Size = new Size(355, 224);
			ctlCommand.TabIndex = 4;
			ctlCommand.Text = "";
			ctlCommand.TextChanged += ctlCommand_TextChanged;

			// label1
			label1.AutoSize = true;
			label1.Location = new Point(4, 6);
			label1.Margin = new Padding(2, 0, 2, 0);
			label1.Name = "label1";
			label1.Size = new Size(80, 13);
			label1.TabIndex = 3;
			label1.Text = "SQL command:";

			// DlgRuleOdbcScript
			AcceptButton = btnOk;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			AutoSize = true;
			ClientSize = new Size(391, 332);
			Controls.Add(tabControl1);
			Controls.Add(btnCancel);
			Controls.Add(btnOk);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MaximumSize = new Size(600, 599);
			MinimizeBox = false;
			MinimumSize = new Size(100, 99);
			Name = "DlgRuleOdbcScript";
			ShowIcon = false;
			SizeGripStyle = SizeGripStyle.Hide;
			Text = "Object Mapping";
			tabPage1.ResumeLayout(false);
			tabPage1.PerformLayout();
			tabControl1.ResumeLayout(false);
			tabPage2.ResumeLayout(false);
			tabPage2.PerformLayout();
			ResumeLayout(false);
		}
	}
}
