using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DrareNo.Base;

namespace DrareNo.WorkSite
{
	internal class DlgConnection : Form
	{
		public DlgConnection()
		{
			InitializeComponent();

			//Required for Windows Form Designer support

			ActiveControl = ctlName;
		}


		private bool _modified;
		private bool _modifiedServer;

		private Config.Connection _connection;

		public void Init(Config config, Config.Connection connection)
		{
			_connection = connection;
			ctlName.Text = connection.Name;
			ctlServer.Text = connection.Server;
			ctlUsername.Text = connection.Username;
			ctlPassword.Text = connection.Password;

			// insert databases into combo box
			ctlDatabase.Items.Clear();
			if (!string.IsNullOrEmpty(connection.Database))
			{
				foreach (Database d in connection.GetDatabases())
				{
					int i = ctlDatabase.Items.Add(d.Name);
					if (string.Equals(d.Id, connection.Database, StringComparison.CurrentCultureIgnoreCase))
						ctlDatabase.SelectedIndex = i;
				}
			}

			// update controls
			_modifiedServer = _modified = false;
			UpdateControls();
		}

		public void UpdateControls()
		{
			bool connected = _connection.IsInitialized();
			bool server = _connection.IsConnected();
			btnConnect.Enabled = ctlServer.Text.Length > 0 && (_modifiedServer || _modified || !server);
			ctlUsername.Enabled = true;
			ctlPassword.Enabled = true;
			ctlDatabase.Enabled = connected;
			lblText.Text = connected ? GlobalResources.PleaseSelectDatabase : GlobalResources.NotConnected;
			lblText.Visible = !server;
			lblIcon.Visible = !server;
			btnOk.Enabled = ctlName.Text.Length > 0 && !_modifiedServer && !_modified && server;
		}

		private void btnConnect_Click(object sender, EventArgs e)
		{
			// Save database ID
			string database = ctlDatabase.Text ?? "";
			if (_connection.IsInitialized())
			{
				int index = ctlDatabase.SelectedIndex;
				if (index > -1 && index < _connection.GetDatabases().Count)
					database = _connection.GetDatabases()[index].Id;
			}

			// update connection properties
			try
			{
				_connection.SetParameter("server", ctlServer.Text);
				_connection.SetParameter("username", ctlUsername.Text);
				_connection.SetParameter("password", ctlPassword.Text);
				_connection.SetParameter("database", database);
				_connection.Connect();
			}
			catch (Exception ex)
			{
				Logger.TraceException(ex);
			}

			// insert databases into combo box
			ctlDatabase.Items.Clear();
			if (_connection.IsInitialized())
			{
				foreach (Database d in _connection.GetDatabases())
				{
					int i = ctlDatabase.Items.Add(d.Name);
					if (string.Equals(d.Id, database))
						ctlDatabase.SelectedIndex = i;
				}
			}

			// update controls
			_modifiedServer = _modified = false;
			UpdateControls();
		}

		private void ctlServer_TextChanged(object sender, EventArgs e)
		{
			_modifiedServer = true;
			UpdateControls();
		}

		private void txtUsername_TextChanged(object sender, EventArgs e)
		{
			_modified = true;
			UpdateControls();
		}

		private void txtPassword_TextChanged(object sender, EventArgs e)
		{
			_modified = true;
			UpdateControls();
		}

		private void ctlDatabase_SelectionChangeCommitted(object sender, EventArgs e)
		{
			_modified = true;
			UpdateControls();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Save database ID
			string database = "";
			int index = ctlDatabase.SelectedIndex;
			if (index > -1 && index < _connection.GetDatabases().Count)
				database = _connection.GetDatabases()[index].Id;

			// update connection proprties
			if (!_connection.IsConnected() || _modified)
			{
				_connection.SetParameter("server", ctlServer.Text);
				_connection.SetParameter("username", ctlUsername.Text);
				_connection.SetParameter("password", ctlPassword.Text);
				_connection.SetParameter("database", database);
				_connection.Connect();
			}

			// close form
			if (!_connection.IsConnected()) return;
			_connection.Name = ctlName.Text;
			_connection.Server = ctlServer.Text;
			_connection.Username = ctlUsername.Text;
			_connection.Password = ctlPassword.Text;
			_connection.Database = database;
			DialogResult = DialogResult.OK;
			base.Dispose();
		}

		private void ctlName_TextChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		private IContainer components = null;

		internal GroupBox GroupBox1;
		internal ComboBox ctlDatabase;
		internal Label Label1;
		internal PictureBox lblIcon;
		internal TextBox ctlPassword;
		internal TextBox ctlUsername;
		internal TextBox ctlServer;
		internal Label lblPassword;
		internal Label lblUsername;
		internal Label lblUrl;
		internal Label lblText;
		internal TextBox ctlName;
		internal Label lblName;
		internal Button btnCancel;
		internal Button btnOk;
		internal Button btnConnect;
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(DlgConnection));
			GroupBox1 = new GroupBox();
			ctlDatabase = new ComboBox();
			Label1 = new Label();
			lblIcon = new PictureBox();
			ctlPassword = new TextBox();
			ctlUsername = new TextBox();
			ctlServer = new TextBox();
			lblPassword = new Label();
			lblUsername = new Label();
			lblUrl = new Label();
			lblText = new Label();
			ctlName = new TextBox();
			lblName = new Label();
			btnCancel = new Button();
			btnOk = new Button();
			btnConnect = new Button();
			GroupBox1.SuspendLayout();
			((ISupportInitialize)(lblIcon)).BeginInit();
			SuspendLayout();
			//
			// GroupBox1
			//
			GroupBox1.Controls.Add(ctlDatabase);
			GroupBox1.Controls.Add(Label1);
			GroupBox1.Controls.Add(lblIcon);
			GroupBox1.Controls.Add(ctlPassword);
			GroupBox1.Controls.Add(ctlUsername);
			GroupBox1.Controls.Add(ctlServer);
			GroupBox1.Controls.Add(lblPassword);
			GroupBox1.Controls.Add(lblUsername);
			GroupBox1.Controls.Add(lblUrl);
			GroupBox1.Controls.Add(lblText);
			GroupBox1.Location = new Point(9, 43);
			GroupBox1.Name = "GroupBox1";
			GroupBox1.Size = new Size(345, 162);
			GroupBox1.TabIndex = 8;
			GroupBox1.TabStop = false;
			//
			// ctlDatabase
			//
			ctlDatabase.DropDownStyle = ComboBoxStyle.DropDownList;
			ctlDatabase.FormattingEnabled = true;
			ctlDatabase.Location = new Point(111, 118);
			ctlDatabase.Name = "ctlDatabase";
			ctlDatabase.Size = new Size(223, 21);
			ctlDatabase.TabIndex = 9;
			ctlDatabase.SelectionChangeCommitted += new EventHandler(ctlDatabase_SelectionChangeCommitted);
			//
			// Label1
			//
			Label1.AutoSize = true;
			Label1.Location = new Point(14, 118);
			Label1.Name = "Label1";
			Label1.Size = new Size(56, 13);
			Label1.TabIndex = 8;
			Label1.Text = "Database:";
			//
			// lblIcon
			//
			lblIcon.BackColor = Color.Transparent;
			lblIcon.Image = (Image)resources.GetObject("lblIcon.Image");
			lblIcon.Location = new Point(24, 16);
			lblIcon.Name = "lblIcon";
			lblIcon.Size = new Size(14, 13);
			lblIcon.SizeMode = PictureBoxSizeMode.AutoSize;
			lblIcon.TabIndex = 7;
			lblIcon.TabStop = false;
			//
			// ctlPassword
			//
			ctlPassword.Location = new Point(111, 93);
			ctlPassword.Name = "ctlPassword";
			ctlPassword.PasswordChar = '*';
			ctlPassword.Size = new Size(223, 20);
			ctlPassword.TabIndex = 6;
			ctlPassword.TextChanged += new EventHandler(txtPassword_TextChanged);
			//
			// ctlUsername
			//
			ctlUsername.Location = new Point(111, 67);
			ctlUsername.Name = "ctlUsername";
			ctlUsername.Size = new Size(223, 20);
			ctlUsername.TabIndex = 5;
			ctlUsername.TextChanged += new EventHandler(txtUsername_TextChanged);
			//
			// ctlServer
			//
			ctlServer.Location = new Point(111, 43);
			ctlServer.Name = "ctlServer";
			ctlServer.Size = new Size(223, 20);
			ctlServer.TabIndex = 4;
			ctlServer.TextChanged += new EventHandler(ctlServer_TextChanged);
			//
			// lblPassword
			//
			lblPassword.AutoSize = true;
			lblPassword.Location = new Point(14, 93);
			lblPassword.Name = "lblPassword";
			lblPassword.Size = new Size(56, 13);
			lblPassword.TabIndex = 3;
			lblPassword.Text = "Password:";
			//
			// lblUsername
			//
			lblUsername.AutoSize = true;
			lblUsername.Location = new Point(14, 67);
			lblUsername.Name = "lblUsername";
			lblUsername.Size = new Size(58, 13);
			lblUsername.TabIndex = 2;
			lblUsername.Text = "Username:";
			//
			// lblUrl
			//
			lblUrl.AutoSize = true;
			lblUrl.Location = new Point(14, 43);
			lblUrl.Name = "lblUrl";
			lblUrl.Size = new Size(41, 13);
			lblUrl.TabIndex = 1;
			lblUrl.Text = "Server:";
			//
			// lblText
			//
			lblText.AutoSize = true;
			lblText.Location = new Point(46, 16);
			lblText.Name = "lblText";
			lblText.Size = new Size(76, 13);
			lblText.TabIndex = 0;
			lblText.Text = "not connected";
			//
			// ctlName
			//
			ctlName.Location = new Point(120, 16);
			ctlName.Name = "ctlName";
			ctlName.Size = new Size(223, 20);
			ctlName.TabIndex = 7;
			ctlName.TextChanged += new EventHandler(ctlName_TextChanged);
			//
			// lblName
			//
			lblName.AutoSize = true;
			lblName.Location = new Point(23, 19);
			lblName.Name = "lblName";
			lblName.Size = new Size(38, 13);
			lblName.TabIndex = 6;
			lblName.Text = "Name:";
			//
			// btnCancel
			//
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(255, 213);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(97, 30);
			btnCancel.TabIndex = 11;
			btnCancel.Text = "Cancel";
			btnCancel.UseVisualStyleBackColor = true;
			//
			// btnOk
			//
			btnOk.DialogResult = DialogResult.None;
			btnOk.Location = new Point(152, 213);
			btnOk.Name = "btnOk";
			btnOk.Size = new Size(97, 30);
			btnOk.TabIndex = 10;
			btnOk.Text = "OK";
			btnOk.UseVisualStyleBackColor = true;
			btnOk.Click += new EventHandler(btnOK_Click);
			//
			// btnConnect
			//
			btnConnect.Location = new Point(9, 213);
			btnConnect.Name = "btnConnect";
			btnConnect.Size = new Size(97, 30);
			btnConnect.TabIndex = 9;
			btnConnect.Text = "Connect";
			btnConnect.UseVisualStyleBackColor = true;
			btnConnect.Click += new EventHandler(btnConnect_Click);
			//
			// DlgConnection
			//
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(362, 259);
			Controls.Add(GroupBox1);
			Controls.Add(ctlName);
			Controls.Add(lblName);
			Controls.Add(btnCancel);
			Controls.Add(btnOk);
			Controls.Add(btnConnect);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "DlgConnection";
			ShowIcon = false;
			Text = "Connect to ...";
			GroupBox1.ResumeLayout(false);
			GroupBox1.PerformLayout();
			((ISupportInitialize)(lblIcon)).EndInit();
			ResumeLayout(false);
			PerformLayout();

		}
	}
}
