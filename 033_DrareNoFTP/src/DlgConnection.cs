/*
 * Edits one connection profile in a modal dialog. Init copies the profile's stored values into the
 * controls, and UpdateControls recomputes which controls and buttons are enabled after every
 * change. Some handlers write edits straight into the profile, while two dirty flags record
 * whether server fields or credentials changed since the last connect attempt. Connect and OK push
 * every control value to the profile as string parameters and try to connect. On OK with a live
 * connection, the values are copied into the profile's typed properties and the form closes. Init
 * must run after construction and before any event fires, because UpdateControls and the handlers
 * dereference _connection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace DrareNo.FTP
{
	internal class DlgConnection : Form
	{
		private System.Windows.Forms.TextBox ctlName;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.Label lblIcon;
		private System.Windows.Forms.Label lblHost;
		private System.Windows.Forms.TextBox ctlHost;
		private System.Windows.Forms.Label lblUsername;
		private System.Windows.Forms.TextBox ctlUsername;
		private System.Windows.Forms.Button btnConnect;
		private System.Windows.Forms.GroupBox gbxDetails;
		private System.Windows.Forms.Label lblType;
		private System.Windows.Forms.ComboBox cbxType;
		private System.Windows.Forms.GroupBox gbxServer;
		private System.Windows.Forms.TextBox ctlPort;
		private System.Windows.Forms.Label lblPort;
		private System.Windows.Forms.GroupBox gbxSecurity;
		private System.Windows.Forms.Label lblAuthentication;
		private System.Windows.Forms.RadioButton rbtPassword;
		private System.Windows.Forms.RadioButton rbtKey;
		private System.Windows.Forms.TextBox ctlPassword;
		private System.Windows.Forms.RadioButton rbtCertificate;
		private System.Windows.Forms.Button btnKey;
		private System.Windows.Forms.TextBox ctlKey;
		private System.Windows.Forms.Button btnCertificate;
		private System.Windows.Forms.TextBox ctlCertificate;
		private System.Windows.Forms.CheckBox chkDisableStrictHostKeyVerification;
		private System.Windows.Forms.TextBox ctlFingerprint;
		private System.Windows.Forms.Label lblFingerprint;
		private System.Windows.Forms.Label lblPassword;

		/// <summary>
		/// Used to show the log after a failed connect and to report certificate errors.
		/// </summary>
		private Config _config;
		/// <summary>
		/// Set by username and password edits and cleared by Init and btnConnect_Click. While true,
		/// OK stays disabled and Connect stays enabled.
		/// </summary>
		private bool _modified;
		/// <summary>
		/// Works like _modified but tracks host, port and protocol edits. btnOk_Click does not test
		/// it, because OK cannot be enabled while it is true.
		/// </summary>
		private bool _modifiedServer;
		private Config.Connection _connection;
		/// <summary>
		/// Created in Init and reused by btnKey_Click.
		/// </summary>
		private OpenFileDialog _openFileDialog;
		/// <summary>
		/// Folder of the last key file picked. It stays null until the first successful pick.
		/// </summary>
		private String _currentDirectory;
		
		public DlgConnection()
		{
			InitializeComponent();
			ActiveControl = ctlName;
		}

		public void Init(Config config, Config.Connection connection)
		{
			_config = config;
			_connection = connection;

			ctlName.Text = connection.Name;
			// The protocol enum value is used directly as the combo index, and the handlers cast
			// the index back, so the enum order must match the item order FTP, FTPs, sFTP.
			// Changing the index fires cbxType_SelectedIndexChanged, which overwrites the port
			// with a default. The next line then restores the stored port.
			cbxType.SelectedIndex = (int)connection.Protocol;
			ctlHost.Text = connection.Host;
			// A stored port of zero or less appears as an empty box. btnOk_Click turns unparsable
			// text back into 0.
			ctlPort.Text = connection.Port > 0 ? connection.Port.ToString() : "";
			ctlFingerprint.Text = connection.HostKeyFingerprint;
			ctlUsername.Text = connection.Username;

      switch (connection.AuthenticationMode)
      {
        case AuthenticationMode.Password:
          rbtPassword.Checked = true;
          break;
        case AuthenticationMode.Key:
          rbtKey.Checked = true;
          break;
        case AuthenticationMode.Certificate:
          rbtCertificate.Checked = true;
          break;
      }

			ctlPassword.Text = connection.Password;
			ctlKey.Text = connection.KeyPath;
      // Only values in the serial:issuer@subject form built by btnCertificate_Click are shown. For
      // "12:CN=Ca@CN=Host", Split('@')[1] is "CN=Host" and Substring(3) displays "Host". Tag is
      // set before Text so ctlCertificate_TextChanged copies the full path.
      if (!string.IsNullOrEmpty(connection.CertificatePath) &&
        connection.CertificatePath.ToUpper().Contains("@CN="))
      {
				ctlCertificate.Tag = connection.CertificatePath;
				ctlCertificate.Text = connection.CertificatePath.Split('@')[1].Substring(3);
      }
			chkDisableStrictHostKeyVerification.Checked = connection.DisableStrictHostKeyVerification;

			// Filling the controls above fired their TextChanged handlers, which set both flags.
			// They are cleared here so the freshly loaded profile counts as unmodified.
			_modifiedServer = _modified = false;
			_openFileDialog = new OpenFileDialog();
			UpdateControls();
		}

		/// <summary>
		/// Requires a supported protocol and a non-empty host. It also requires either an edit
		/// since the last attempt or no live connection, so a connected, unchanged profile leaves
		/// Connect disabled.
		/// </summary>
		private bool CanEnableBtnConnect()
		{
			Protocol protocol = _connection.Protocol;
			return 
				((protocol == Protocol.Ftp ||
				  protocol == Protocol.Ftps ||
				  protocol == Protocol.Sftp) &&
				 ctlHost.Text.Length > 0 && (_modifiedServer || _modified || !_connection.IsConnected()));
		}

		/// <summary>
		/// OK needs a name, a live connection and no edits since the last connect. Any edit after
		/// connecting therefore forces another Connect before OK can be pressed.
		/// </summary>
		private bool CanEnableBtnOk()
		{
			return (ctlName.Text.Length > 0 && !_modifiedServer && !_modified && _connection.IsConnected());
		}

		public void UpdateControls()
		{
			btnConnect.Enabled = CanEnableBtnConnect();

			ctlUsername.Enabled = true;
			ctlPassword.Enabled = true;

			// For FTP and FTPS, checking rbtPassword forces password mode. That fires
			// rbtPassword_CheckedChanged, which sets the mode and calls back into this method once
			// more.
			switch (_connection.Protocol)
			{
				case Protocol.Ftp:
					ctlHost.Enabled = true;
					ctlPort.Enabled = true;
					gbxSecurity.Enabled = true;
					ctlUsername.Enabled = true;
					ctlPassword.Enabled = true;
					rbtPassword.Enabled = true;
          rbtPassword.Checked = true;

          ctlKey.Enabled = false;
					rbtKey.Enabled = false;
          ctlCertificate.Enabled = false;
					rbtCertificate.Enabled = false;
					btnKey.Enabled = false;
					btnCertificate.Enabled = false;
					ctlFingerprint.Enabled = false;
          chkDisableStrictHostKeyVerification.Enabled = false;
          break;
				case Protocol.Ftps:
					ctlHost.Enabled = true;
					ctlPort.Enabled = true;
					gbxSecurity.Enabled = true;
					ctlUsername.Enabled = true;
					ctlPassword.Enabled = true;
					rbtPassword.Enabled = true;
          rbtPassword.Checked = true;

          ctlKey.Enabled = false;
          rbtKey.Enabled = false;
          ctlCertificate.Enabled = false;
          rbtCertificate.Enabled = false;
					btnKey.Enabled = false;
					btnCertificate.Enabled = false;
					ctlFingerprint.Enabled = false;
          chkDisableStrictHostKeyVerification.Enabled = false;
					break;
				case Protocol.Sftp:
					ctlHost.Enabled = true;
					ctlPort.Enabled = true;
					gbxSecurity.Enabled = true;
					ctlUsername.Enabled = true;
					ctlPassword.Enabled = true;
					rbtPassword.Enabled = true;
					// For SFTP, the key or certificate box and its button are enabled only when
					// that mode is selected. The fingerprint box is disabled while strict
					// verification is switched off.
					ctlKey.Enabled = (_connection.AuthenticationMode == AuthenticationMode.Key);
					rbtKey.Enabled = true;
					ctlCertificate.Enabled = (_connection.AuthenticationMode == AuthenticationMode.Certificate);
					rbtCertificate.Enabled = true;
					btnKey.Enabled = (_connection.AuthenticationMode == AuthenticationMode.Key);
					btnCertificate.Enabled = (_connection.AuthenticationMode == AuthenticationMode.Certificate);
					chkDisableStrictHostKeyVerification.Enabled = true;
					ctlFingerprint.Enabled = !chkDisableStrictHostKeyVerification.Checked;
					break;
			}
			// The "not connected" warning and its icon are shown only while no connection is live.
			lblText.Visible = !_connection.IsConnected();
			lblIcon.Visible = !_connection.IsConnected();
			btnOk.Enabled = CanEnableBtnOk();
		}

		private void btnConnect_Click(object sender, EventArgs e)
		{
			// The connection reads string parameters, not the typed properties. The protocol is
			// sent as the combo index and authmode as the enum's integer.
			_connection.SetParameter("protocol", cbxType.SelectedIndex.ToString());
			_connection.SetParameter("server", ctlHost.Text);
			_connection.SetParameter("port", ctlPort.Text);
			_connection.SetParameter("hostkeyfingerprint", ctlFingerprint.Text);
			_connection.SetParameter("username", ctlUsername.Text);
      if (rbtPassword.Checked)
      {
        _connection.SetParameter("authmode", ((int)AuthenticationMode.Password).ToString());
      }
      else if (rbtKey.Checked)
      {
        _connection.SetParameter("authmode", ((int)AuthenticationMode.Key).ToString());
      }
      else if (rbtCertificate.Checked)
      {
        _connection.SetParameter("authmode", ((int)AuthenticationMode.Certificate).ToString());
      }
			_connection.SetParameter("password", ctlPassword.Text);
			_connection.SetParameter("keypath", ctlKey.Text);
      // The certificate parameter comes from Tag even when the text box is empty. btnOk_Click also
      // requires non-empty text.
      _connection.SetParameter("certpath", ctlCertificate.Tag != null ? ctlCertificate.Tag.ToString() : "");
			// Passes "True" when checked and null otherwise.
			_connection.SetParameter("disablestricthostkeyverification", chkDisableStrictHostKeyVerification.Checked ? true.ToString() : null);
			if (!_connection.Connect())
			{
				_config.DisplayLog();
			}
			// Both flags are cleared whether or not the connect succeeded. After a failure,
			// Connect stays enabled only because no connection is live.
			_modified = _modifiedServer = false;
			UpdateControls();
		}

		private void ctlPort_TextChanged(object sender, EventArgs e)
		{
			_modifiedServer = true;
			UpdateControls();
		}

		private void ctlHost_TextChanged(object sender, EventArgs e)
		{
			_modifiedServer = true;
			UpdateControls();
		}

		private void ctlUsername_TextChanged(object sender, EventArgs e)
		{
			_modified = true;
			UpdateControls();
		}

		private void ctlPassword_TextChanged(object sender, EventArgs e)
		{
			_modified = true;
			UpdateControls();
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			// Reconnects only if there is no live connection or the credentials changed. If that
			// connect fails, the log is shown and the dialog stays open.
			if (!_connection.IsConnected() || _modified)
			{
				_connection.SetParameter("protocol", cbxType.SelectedIndex.ToString());
				_connection.SetParameter("server", ctlHost.Text);
				_connection.SetParameter("port", ctlPort.Text);
				_connection.SetParameter("hostkeyfingerprint", ctlFingerprint.Text);
				_connection.SetParameter("username", ctlUsername.Text);
        if (rbtPassword.Checked)
        {
          _connection.SetParameter("authmode", ((int)AuthenticationMode.Password).ToString());
        }
        else if (rbtKey.Checked)
        {
          _connection.SetParameter("authmode", ((int)AuthenticationMode.Key).ToString());
        }
        else if (rbtCertificate.Checked)
        {
          _connection.SetParameter("authmode", ((int)AuthenticationMode.Certificate).ToString());
        }
				_connection.SetParameter("password", ctlPassword.Text);
				_connection.SetParameter("keypath", ctlKey.Text);
				if (!String.IsNullOrEmpty(ctlCertificate.Text) && ctlCertificate.Tag != null)
				{
					_connection.SetParameter("certpath", ctlCertificate.Tag.ToString());
				}
				else
				{
					_connection.SetParameter("certpath", "");
				}
				_connection.SetParameter("disablestricthostkeyverification",	chkDisableStrictHostKeyVerification.Checked ? true.ToString() : null);
				if (!_connection.Connect())
				{
					_config.DisplayLog();
				}
			}
			if (_connection.IsConnected())
			{
				_connection.Name = ctlName.Text;
				// The typed properties are written only after a successful connection, so the
				// saved profile matches what was just tested.
				_connection.Protocol = (Protocol)cbxType.SelectedIndex;
				_connection.Host = ctlHost.Text;
				int port;
				// Unparsable port text such as "abc" is stored as 0.
				_connection.Port = (int.TryParse(ctlPort.Text, out port) ? port : 0);
				_connection.HostKeyFingerprint = ctlFingerprint.Text;
				_connection.Username = ctlUsername.Text;
        if (rbtPassword.Checked)
        {
          _connection.AuthenticationMode = AuthenticationMode.Password;
        }
        else if (rbtKey.Checked)
        {
          _connection.AuthenticationMode = AuthenticationMode.Key;
        }
        else if (rbtCertificate.Checked)
        {
          _connection.AuthenticationMode = AuthenticationMode.Certificate;
        }
				_connection.Password = ctlPassword.Text;
				_connection.KeyPath = ctlKey.Text;
				if (!String.IsNullOrEmpty(ctlCertificate.Text) && ctlCertificate.Tag != null)
				{
					_connection.CertificatePath = ctlCertificate.Tag.ToString();
				}
				else
				{
					_connection.CertificatePath = "";
				}
				_connection.DisableStrictHostKeyVerification = chkDisableStrictHostKeyVerification.Checked;

				// DialogResult is set to OK before the form is disposed.
				DialogResult = DialogResult.OK;
				Dispose();
			}
		}

		private void ctlName_TextChanged(object sender, EventArgs e)
		{
			// The name does not affect the connection, so it sets no dirty flag and only
			// re-evaluates OK.
			btnOk.Enabled = CanEnableBtnOk();
		}

		private void cbxType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The protocol goes into the profile immediately. The port is reset to 22 for SFTP or
			// 21 for FTP and FTPS, which also fires ctlPort_TextChanged.
			_connection.Protocol = (Protocol)cbxType.SelectedIndex;
			switch (_connection.Protocol)
			{
				case Protocol.Sftp:
					ctlPort.Text = 22.ToString();
					break;
				case Protocol.Ftp:
				case Protocol.Ftps:
					ctlPort.Text = 21.ToString();
					break;
			}
			_modifiedServer = true;
			UpdateControls();
		}

		private void rbtPassword_CheckedChanged(object sender, EventArgs e)
		{
			// This handler fires both when the button is checked and when it is unchecked. Only
			// the newly checked button sets the mode, but every call refreshes the controls.
			if (rbtPassword.Checked)
			{
				_connection.AuthenticationMode = AuthenticationMode.Password;
			}
			UpdateControls();
		}

		private void rbtKey_CheckedChanged(object sender, EventArgs e)
		{
			if (rbtKey.Checked)
			{
				_connection.AuthenticationMode = AuthenticationMode.Key;
			}
			UpdateControls();
		}

		private void rbtCertificate_CheckedChanged(object sender, EventArgs e)
		{
			if (rbtCertificate.Checked)
			{
				_connection.AuthenticationMode = AuthenticationMode.Certificate;
			}
			UpdateControls();
		}

		private void ctlKey_TextChanged(object sender, EventArgs e)
		{
			// The key path is written to the profile immediately and marks nothing as modified, so
			// a key change alone does not re-enable Connect.
			_connection.KeyPath = ctlKey.Text;
			UpdateControls();
		}

		private void ctlCertificate_TextChanged(object sender, EventArgs e)
		{
			// Typing in the box leaves Tag, and so the stored path, unchanged. Only a value set
			// through Tag is copied.
			if (ctlCertificate.Tag != null)
			{
				_connection.CertificatePath = ctlCertificate.Tag.ToString();
			}
			UpdateControls();
		}

		private void chkDisableStrictHostKeyVerification_CheckedChanged(object sender, EventArgs e)
		{
			_connection.DisableStrictHostKeyVerification = chkDisableStrictHostKeyVerification.Checked;
			UpdateControls();
		}

		private void ctlFingerprint_TextChanged(object sender, EventArgs e)
		{
			_connection.HostKeyFingerprint = ctlFingerprint.Text;
			UpdateControls();
		}

		private void btnKey_Click(object sender, EventArgs e)
		{
      // Starts in the last key folder if it still exists, otherwise on the desktop.
      _openFileDialog.InitialDirectory = (_currentDirectory != null && Directory.Exists(_currentDirectory) ? _currentDirectory : Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
			_openFileDialog.RestoreDirectory = false;
      if (_openFileDialog.ShowDialog() == DialogResult.OK)
			{
        _currentDirectory = Path.GetDirectoryName(_openFileDialog.FileName);
				ctlKey.Text = _openFileDialog.FileName;
				Invalidate();
			}
		}

		private void btnCertificate_Click(object sender, EventArgs e)
		{
			// Lists the current user's personal certificates that are valid now and carry the
			// given application policy. The user may pick one.
			X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
			store.Open(OpenFlags.OpenExistingOnly);
			X509Certificate2Collection collection = store.Certificates;
			X509Certificate2Collection collection1 = collection.Find(X509FindType.FindByTimeValid, DateTime.Now, false);
			X509Certificate2Collection collection2 = collection1.Find(X509FindType.FindByApplicationPolicy, "1.3.6.1.5.5.7.3.2", false);
			X509Certificate2Collection scollection = X509Certificate2UI.SelectFromCollection(collection2, "Certificate Select", "Select a certificate from the following list", X509SelectionFlag.SingleSelection);
			// Only the first selected certificate is used. An empty selection leaves the control
			// unchanged.
			foreach (X509Certificate2 cert in scollection)
			{
				try
				{
          // This serial:issuer@subject format is the one Init parses back for display.
          string certificatePath = cert.SerialNumber + ":" + cert.Issuer + "@" + cert.Subject;
					string certificateSubject = cert.Subject;
					// Releases the certificate's resources once its strings have been copied.
					cert.Reset();
					if (!string.IsNullOrEmpty(certificatePath))
					{
						ctlCertificate.Tag = certificatePath;
						// Drops the first three characters of the subject, so "CN=Host, O=Org"
						// displays as "Host, O=Org". Tag is set first so the TextChanged handler
						// stores the full path.
						ctlCertificate.Text = certificateSubject.Substring(3);
					}
				}
				catch (System.Security.Cryptography.CryptographicException ex)
				{
					// The error is reported and the dialog stays open with its previous
					// certificate.
					_config.Err(ErrorCode.FTPConnectionProfilesFailure, @"Exception occurs while getting certificate details.", ex);
				}
				break;
			}
			store.Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgConnection));
      this.ctlName = new System.Windows.Forms.TextBox();
      this.label4 = new System.Windows.Forms.Label();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnOk = new System.Windows.Forms.Button();
      this.lblText = new System.Windows.Forms.Label();
      this.lblIcon = new System.Windows.Forms.Label();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.lblHost = new System.Windows.Forms.Label();
      this.ctlHost = new System.Windows.Forms.TextBox();
      this.lblUsername = new System.Windows.Forms.Label();
      this.ctlUsername = new System.Windows.Forms.TextBox();
      this.btnConnect = new System.Windows.Forms.Button();
      this.gbxDetails = new System.Windows.Forms.GroupBox();
      this.lblType = new System.Windows.Forms.Label();
      this.cbxType = new System.Windows.Forms.ComboBox();
      this.gbxServer = new System.Windows.Forms.GroupBox();
      this.ctlFingerprint = new System.Windows.Forms.TextBox();
      this.lblFingerprint = new System.Windows.Forms.Label();
      this.chkDisableStrictHostKeyVerification = new System.Windows.Forms.CheckBox();
      this.ctlPort = new System.Windows.Forms.TextBox();
      this.lblPort = new System.Windows.Forms.Label();
      this.gbxSecurity = new System.Windows.Forms.GroupBox();
      this.lblPassword = new System.Windows.Forms.Label();
      this.btnCertificate = new System.Windows.Forms.Button();
      this.ctlCertificate = new System.Windows.Forms.TextBox();
      this.rbtCertificate = new System.Windows.Forms.RadioButton();
      this.btnKey = new System.Windows.Forms.Button();
      this.ctlKey = new System.Windows.Forms.TextBox();
      this.lblAuthentication = new System.Windows.Forms.Label();
      this.rbtPassword = new System.Windows.Forms.RadioButton();
      this.rbtKey = new System.Windows.Forms.RadioButton();
      this.ctlPassword = new System.Windows.Forms.TextBox();
      this.gbxDetails.SuspendLayout();
      this.gbxServer.SuspendLayout();
      this.gbxSecurity.SuspendLayout();
      this.SuspendLayout();
      // 
      // ctlName
      // 
      this.ctlName.Location = new System.Drawing.Point(85, 19);
      this.ctlName.Name = "ctlName";
      this.ctlName.Size = new System.Drawing.Size(359, 22);
      this.ctlName.TabIndex = 0;
      this.ctlName.TextChanged += new System.EventHandler(this.ctlName_TextChanged);
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(6, 22);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(44, 16);
      this.label4.TabIndex = 35;
      this.label4.Text = "Name";
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
      this.btnCancel.AutoSize = true;
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(390, 471);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 26);
      this.btnCancel.TabIndex = 2;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // btnOk
      // 
      this.btnOk.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
      this.btnOk.AutoSize = true;
      this.btnOk.Location = new System.Drawing.Point(309, 471);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(75, 26);
      this.btnOk.TabIndex = 1;
      this.btnOk.Text = "OK";
      this.btnOk.UseVisualStyleBackColor = true;
      this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
      // 
      // lblText
      // 
      this.lblText.Location = new System.Drawing.Point(33, 448);
      this.lblText.Name = "lblText";
      this.lblText.Size = new System.Drawing.Size(265, 23);
      this.lblText.TabIndex = 41;
      this.lblText.Text = "not connected";
      // 
      // lblIcon
      // 
      this.lblIcon.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.lblIcon.ImageIndex = 0;
      this.lblIcon.ImageList = this.imageList1;
      this.lblIcon.Location = new System.Drawing.Point(12, 448);
      this.lblIcon.Name = "lblIcon";
      this.lblIcon.Size = new System.Drawing.Size(18, 16);
      this.lblIcon.TabIndex = 40;
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Lime;
      this.imageList1.Images.SetKeyName(0, "warning_16x16.bmp");
      // 
      // lblHost
      // 
      this.lblHost.AutoSize = true;
      this.lblHost.Location = new System.Drawing.Point(6, 22);
      this.lblHost.Name = "lblHost";
      this.lblHost.Size = new System.Drawing.Size(35, 16);
      this.lblHost.TabIndex = 9;
      this.lblHost.Text = "Host";
      // 
      // ctlHost
      // 
      this.ctlHost.Location = new System.Drawing.Point(85, 19);
      this.ctlHost.Name = "ctlHost";
      this.ctlHost.Size = new System.Drawing.Size(359, 22);
      this.ctlHost.TabIndex = 2;
      this.ctlHost.TextChanged += new System.EventHandler(this.ctlHost_TextChanged);
      // 
      // lblUsername
      // 
      this.lblUsername.AutoSize = true;
      this.lblUsername.Location = new System.Drawing.Point(6, 22);
      this.lblUsername.Name = "lblUsername";
      this.lblUsername.Size = new System.Drawing.Size(70, 16);
      this.lblUsername.TabIndex = 20;
      this.lblUsername.Text = "Username";
      // 
      // ctlUsername
      // 
      this.ctlUsername.Location = new System.Drawing.Point(85, 19);
      this.ctlUsername.Name = "ctlUsername";
      this.ctlUsername.Size = new System.Drawing.Size(359, 22);
      this.ctlUsername.TabIndex = 3;
      this.ctlUsername.TextChanged += new System.EventHandler(this.ctlUsername_TextChanged);
      // 
      // btnConnect
      // 
      this.btnConnect.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
      this.btnConnect.AutoSize = true;
      this.btnConnect.Location = new System.Drawing.Point(12, 471);
      this.btnConnect.Name = "btnConnect";
      this.btnConnect.Size = new System.Drawing.Size(108, 26);
      this.btnConnect.TabIndex = 3;
      this.btnConnect.Text = "Connect";
      this.btnConnect.UseVisualStyleBackColor = true;
      this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
      // 
      // gbxDetails
      // 
      this.gbxDetails.Controls.Add(this.lblType);
      this.gbxDetails.Controls.Add(this.cbxType);
      this.gbxDetails.Controls.Add(this.label4);
      this.gbxDetails.Controls.Add(this.ctlName);
      this.gbxDetails.Location = new System.Drawing.Point(12, 12);
      this.gbxDetails.Name = "gbxDetails";
      this.gbxDetails.Size = new System.Drawing.Size(450, 79);
      this.gbxDetails.TabIndex = 42;
      this.gbxDetails.TabStop = false;
      this.gbxDetails.Text = "Connection details";
      // 
      // lblType
      // 
      this.lblType.AutoSize = true;
      this.lblType.Location = new System.Drawing.Point(6, 48);
      this.lblType.Name = "lblType";
      this.lblType.Size = new System.Drawing.Size(39, 16);
      this.lblType.TabIndex = 37;
      this.lblType.Text = "Type";
      // 
      // cbxType
      // 
      this.cbxType.DisplayMember = "Local path";
      this.cbxType.FormattingEnabled = true;
      this.cbxType.Items.AddRange(new object[] {
            "FTP",
            "FTPs (FTP over SSL)",
            "sFTP (SSH FTP)"});
      this.cbxType.Location = new System.Drawing.Point(85, 45);
      this.cbxType.Name = "cbxType";
      this.cbxType.Size = new System.Drawing.Size(359, 24);
      this.cbxType.TabIndex = 36;
      this.cbxType.SelectedIndexChanged += new System.EventHandler(this.cbxType_SelectedIndexChanged);
      // 
      // gbxServer
      // 
      this.gbxServer.Controls.Add(this.ctlFingerprint);
      this.gbxServer.Controls.Add(this.lblFingerprint);
      this.gbxServer.Controls.Add(this.chkDisableStrictHostKeyVerification);
      this.gbxServer.Controls.Add(this.ctlPort);
      this.gbxServer.Controls.Add(this.lblPort);
      this.gbxServer.Controls.Add(this.lblHost);
      this.gbxServer.Controls.Add(this.ctlHost);
      this.gbxServer.Location = new System.Drawing.Point(12, 97);
      this.gbxServer.Name = "gbxServer";
      this.gbxServer.Size = new System.Drawing.Size(450, 123);
      this.gbxServer.TabIndex = 43;
      this.gbxServer.TabStop = false;
      this.gbxServer.Text = "Server";
      // 
      // ctlFingerprint
      // 
      this.ctlFingerprint.Location = new System.Drawing.Point(85, 71);
      this.ctlFingerprint.Name = "ctlFingerprint";
      this.ctlFingerprint.Size = new System.Drawing.Size(359, 22);
      this.ctlFingerprint.TabIndex = 37;
      this.ctlFingerprint.TextChanged += new System.EventHandler(this.ctlFingerprint_TextChanged);
      // 
      // lblFingerprint
      // 
      this.lblFingerprint.AutoSize = true;
      this.lblFingerprint.Location = new System.Drawing.Point(6, 74);
      this.lblFingerprint.Name = "lblFingerprint";
      this.lblFingerprint.Size = new System.Drawing.Size(70, 16);
      this.lblFingerprint.TabIndex = 36;
      this.lblFingerprint.Text = "Fingerprint";
      // 
      // chkDisableStrictHostKeyVerification
      // 
      this.chkDisableStrictHostKeyVerification.AutoSize = true;
      this.chkDisableStrictHostKeyVerification.Location = new System.Drawing.Point(85, 99);
      this.chkDisableStrictHostKeyVerification.Name = "chkDisableStrictHostKeyVerification";
      this.chkDisableStrictHostKeyVerification.Size = new System.Drawing.Size(226, 20);
      this.chkDisableStrictHostKeyVerification.TabIndex = 35;
      this.chkDisableStrictHostKeyVerification.Text = "Disable strict host key verification";
      this.chkDisableStrictHostKeyVerification.UseVisualStyleBackColor = true;
      this.chkDisableStrictHostKeyVerification.CheckedChanged += new System.EventHandler(this.chkDisableStrictHostKeyVerification_CheckedChanged);
      // 
      // ctlPort
      // 
      this.ctlPort.Location = new System.Drawing.Point(85, 45);
      this.ctlPort.Name = "ctlPort";
      this.ctlPort.Size = new System.Drawing.Size(28, 22);
      this.ctlPort.TabIndex = 11;
      this.ctlPort.TextChanged += new System.EventHandler(this.ctlPort_TextChanged);
      // 
      // lblPort
      // 
      this.lblPort.AutoSize = true;
      this.lblPort.Location = new System.Drawing.Point(6, 48);
      this.lblPort.Name = "lblPort";
      this.lblPort.Size = new System.Drawing.Size(31, 16);
      this.lblPort.TabIndex = 10;
      this.lblPort.Text = "Port";
      // 
      // gbxSecurity
      // 
      this.gbxSecurity.Controls.Add(this.lblPassword);
      this.gbxSecurity.Controls.Add(this.btnCertificate);
      this.gbxSecurity.Controls.Add(this.ctlCertificate);
      this.gbxSecurity.Controls.Add(this.rbtCertificate);
      this.gbxSecurity.Controls.Add(this.btnKey);
      this.gbxSecurity.Controls.Add(this.ctlKey);
      this.gbxSecurity.Controls.Add(this.lblAuthentication);
      this.gbxSecurity.Controls.Add(this.rbtPassword);
      this.gbxSecurity.Controls.Add(this.rbtKey);
      this.gbxSecurity.Controls.Add(this.ctlPassword);
      this.gbxSecurity.Controls.Add(this.lblUsername);
      this.gbxSecurity.Controls.Add(this.ctlUsername);
      this.gbxSecurity.Location = new System.Drawing.Point(12, 226);
      this.gbxSecurity.Name = "gbxSecurity";
      this.gbxSecurity.Size = new System.Drawing.Size(450, 190);
      this.gbxSecurity.TabIndex = 44;
      this.gbxSecurity.TabStop = false;
      this.gbxSecurity.Text = "Security";
      // 
      // lblPassword
      // 
      this.lblPassword.AutoSize = true;
      this.lblPassword.Location = new System.Drawing.Point(6, 48);
      this.lblPassword.Name = "lblPassword";
      this.lblPassword.Size = new System.Drawing.Size(67, 16);
      this.lblPassword.TabIndex = 35;
      this.lblPassword.Text = "Password";
      // 
      // btnCertificate
      // 
      this.btnCertificate.Location = new System.Drawing.Point(377, 147);
      this.btnCertificate.Name = "btnCertificate";
      this.btnCertificate.Size = new System.Drawing.Size(66, 23);
      this.btnCertificate.TabIndex = 34;
      this.btnCertificate.Text = "Select";
      this.btnCertificate.UseVisualStyleBackColor = true;
      this.btnCertificate.Click += new System.EventHandler(this.btnCertificate_Click);
      // 
      // ctlCertificate
      // 
      this.ctlCertificate.Location = new System.Drawing.Point(116, 148);
      this.ctlCertificate.Name = "ctlCertificate";
      this.ctlCertificate.Size = new System.Drawing.Size(254, 22);
      this.ctlCertificate.TabIndex = 33;
      this.ctlCertificate.TextChanged += new System.EventHandler(this.ctlCertificate_TextChanged);
      // 
      // rbtCertificate
      // 
      this.rbtCertificate.AutoSize = true;
      this.rbtCertificate.Location = new System.Drawing.Point(23, 150);
      this.rbtCertificate.Name = "rbtCertificate";
      this.rbtCertificate.Size = new System.Drawing.Size(87, 20);
      this.rbtCertificate.TabIndex = 32;
      this.rbtCertificate.TabStop = true;
      this.rbtCertificate.Text = "Certificate";
      this.rbtCertificate.UseVisualStyleBackColor = true;
      this.rbtCertificate.CheckedChanged += new System.EventHandler(this.rbtCertificate_CheckedChanged);
      // 
      // btnKey
      // 
      this.btnKey.Location = new System.Drawing.Point(377, 122);
      this.btnKey.Name = "btnKey";
      this.btnKey.Size = new System.Drawing.Size(66, 23);
      this.btnKey.TabIndex = 31;
      this.btnKey.Text = "Browse";
      this.btnKey.UseVisualStyleBackColor = true;
      this.btnKey.Click += new System.EventHandler(this.btnKey_Click);
      // 
      // ctlKey
      // 
      this.ctlKey.Location = new System.Drawing.Point(116, 122);
      this.ctlKey.Name = "ctlKey";
      this.ctlKey.Size = new System.Drawing.Size(254, 22);
      this.ctlKey.TabIndex = 30;
      this.ctlKey.TextChanged += new System.EventHandler(this.ctlKey_TextChanged);
      // 
      // lblAuthentication
      // 
      this.lblAuthentication.AutoSize = true;
      this.lblAuthentication.Location = new System.Drawing.Point(6, 77);
      this.lblAuthentication.Name = "lblAuthentication";
      this.lblAuthentication.Size = new System.Drawing.Size(90, 16);
      this.lblAuthentication.TabIndex = 29;
      this.lblAuthentication.Text = "Authentication";
      // 
      // rbtPassword
      // 
      this.rbtPassword.AutoSize = true;
      this.rbtPassword.Location = new System.Drawing.Point(23, 99);
      this.rbtPassword.Name = "rbtPassword";
      this.rbtPassword.Size = new System.Drawing.Size(88, 20);
      this.rbtPassword.TabIndex = 27;
      this.rbtPassword.TabStop = true;
      this.rbtPassword.Text = "Password";
      this.rbtPassword.UseVisualStyleBackColor = true;
      this.rbtPassword.CheckedChanged += new System.EventHandler(this.rbtPassword_CheckedChanged);
      // 
      // rbtKey
      // 
      this.rbtKey.AutoSize = true;
      this.rbtKey.Location = new System.Drawing.Point(23, 125);
      this.rbtKey.Name = "rbtKey";
      this.rbtKey.Size = new System.Drawing.Size(51, 20);
      this.rbtKey.TabIndex = 28;
      this.rbtKey.TabStop = true;
      this.rbtKey.Text = "Key";
      this.rbtKey.UseVisualStyleBackColor = true;
      this.rbtKey.CheckedChanged += new System.EventHandler(this.rbtKey_CheckedChanged);
      // 
      // ctlPassword
      // 
      this.ctlPassword.Location = new System.Drawing.Point(85, 45);
      this.ctlPassword.Name = "ctlPassword";
      this.ctlPassword.PasswordChar = '*';
      this.ctlPassword.Size = new System.Drawing.Size(359, 22);
      this.ctlPassword.TabIndex = 26;
      this.ctlPassword.TextChanged += new System.EventHandler(this.ctlPassword_TextChanged);
      // 
      // DlgConnection
      // 
      this.AcceptButton = this.btnOk;
      this.AutoSize = true;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(474, 509);
      this.ControlBox = false;
      this.Controls.Add(this.gbxSecurity);
      this.Controls.Add(this.gbxServer);
      this.Controls.Add(this.gbxDetails);
      this.Controls.Add(this.lblText);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.lblIcon);
      this.Controls.Add(this.btnOk);
      this.Controls.Add(this.btnConnect);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(100, 100);
      this.Name = "DlgConnection";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.Text = "Connect to ...";
      this.gbxDetails.ResumeLayout(false);
      this.gbxDetails.PerformLayout();
      this.gbxServer.ResumeLayout(false);
      this.gbxServer.PerformLayout();
      this.gbxSecurity.ResumeLayout(false);
      this.gbxSecurity.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
		#endregion
	}
}
