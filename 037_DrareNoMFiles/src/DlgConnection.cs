/*
 * Dialog that edits one Config.Connection. Init copies its stored settings into the controls. The
 * user edits protocol, server, port, credentials and database, and Connect pushes those values to
 * the connection with SetParameter and connects to fetch its database list. The flags _modified
 * and _modifiedServer record edits made since the last load or connect, and UpdateControls
 * recomputes button and field states from them and from the connection's state. OK is enabled only
 * while a name is set, no edit is pending and the connection reports connected, so every edit must
 * be followed by Connect before OK can write the values back.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DrareNo.MFiles;

internal class DlgConnection : Form
{
    /// <summary>
    /// Set by edits to port, protocol, credentials or database selection, and cleared after Init
    /// and after Connect. While true, OK stays disabled and Connect stays enabled.
    /// </summary>
    private bool _modified;

    /// <summary>
    /// Set only by server text changes. It plays the same part as _modified in the button rules.
    /// </summary>
    private bool _modifiedServer;

    /// <summary>
    /// The connection being edited, set by Init. The handlers and UpdateControls dereference it, so
    /// Init must run before the user can touch the controls.
    /// </summary>
    private Config.Connection _connection;

    private IContainer components;

    private Button btnCancel;

    private Button btnOk;

    private ImageList imageList1;

    private Button btnConnect;

    private Label lblText;

    private Label lblIcon;

    private TextBox ctlName;

    private Label label4;

    private Label lblLine;

    private Label label3;

    private Label lblServer;

    private TextBox ctlServer;

    private Label lblUsername;

    private Label lblPassword;

    /// <summary>
    /// The Tag of this box and of ctlPassword keeps the last non-empty value, so UpdateControls and
    /// the current-user toggle can blank the text and later restore it.
    /// </summary>
    private TextBox ctlUsername;

    private TextBox ctlPassword;

    private Label lblDatabase;

    private ComboBox ctlDatabase;

    private Label lblPort;

    private TextBox ctlPort;

    /// <summary>
    /// Checked means auth mode "0": no username or password is sent.
    /// </summary>
    private CheckBox ctlUseCurrent;

    /// <summary>
    /// ctlWindowsUser and ctlMFilesUser uncheck each other in their handlers. The auth mode is "2"
    /// when ctlMFilesUser is checked; otherwise it is "0" or "1" depending on ctlUseCurrent.
    /// </summary>
    private RadioButton ctlWindowsUser;

    private RadioButton ctlMFilesUser;

    private Label lblProtocol;

    /// <summary>
    /// Its item order (TCP/IP, SPX, LPC, HTTPS, gRPC, gRPC Local) fixes the
    /// index-to-protocol-string mapping used in Init, UpdateControls, btnConnect_Click and
    /// btnOk_Click.
    /// </summary>
    private ComboBox cboProtocol;

    public DlgConnection()
    {
        InitializeComponent();
        ActiveControl = ctlName;
    }

    /// <summary>
    /// Loads a stored connection into the controls. With AuthMode "0", ctlWindowsUser and
    /// ctlUseCurrent are checked and username and password stay blank and disabled. With AuthMode
    /// "2", ctlMFilesUser is checked and both boxes and their Tags get the stored values. Any other
    /// value, such as "1", checks ctlWindowsUser with the stored credentials.
    /// </summary>
    public void Init(Config config, Config.Connection connection)
    {
        // Must come before the control writes below, because their change handlers call
        // UpdateControls, which reads _connection.
        _connection = connection;
        ctlName.Text = connection.Name;
        // Setting SelectedIndex fires cboProtocol_SelectedIndexChanged, which clears the port and
        // lets UpdateControls fill a default. An unknown protocol string falls back to index 0.
        switch (connection.Protocol)
        {
            case "ncacn_ip_tcp":
                cboProtocol.SelectedIndex = 0;
                break;
            case "ncacn_spx":
                cboProtocol.SelectedIndex = 1;
                break;
            case "ncalrpc":
                cboProtocol.SelectedIndex = 2;
                break;
            case "ncacn_http":
                cboProtocol.SelectedIndex = 3;
                break;
            case "grpc":
                cboProtocol.SelectedIndex = 4;
                break;
            case "grpc-local":
                cboProtocol.SelectedIndex = 5;
                break;
            default:
                cboProtocol.SelectedIndex = 0;
                break;
        }
        ctlServer.Text = connection.Server;
        // Written after the protocol so the stored port replaces the default. If the stored port
        // is empty, the port change handler refills the protocol's default.
        ctlPort.Text = connection.Port;
        ctlWindowsUser.Checked = !"2".Equals(connection.AuthMode);
        ctlMFilesUser.Checked = !ctlWindowsUser.Checked;
        ctlUseCurrent.Checked = "0".Equals(connection.AuthMode);
        ctlUsername.Text = "0".Equals(connection.AuthMode) ? "" : connection.Username;
        ctlPassword.Text = "0".Equals(connection.AuthMode) ? "" : connection.Password;
        ctlUsername.Tag = "0".Equals(connection.AuthMode) ? "" : connection.Username;
        ctlPassword.Tag = "0".Equals(connection.AuthMode) ? "" : connection.Password;
        ctlUsername.Enabled = !"0".Equals(connection.AuthMode);
        ctlPassword.Enabled = !"0".Equals(connection.AuthMode);
        ctlDatabase.Items.Clear();
        // The list is filled only when a database is stored. Items show names and are added in
        // GetDatabases() order, so an item's index is also its index into GetDatabases(). The
        // stored database is matched by Id, ignoring case.
        if (!string.IsNullOrEmpty(connection.Database))
        {
            foreach (Database database in connection.GetDatabases())
            {
                int index = ctlDatabase.Items.Add(database.Name);
                if (string.Equals(database.Id, connection.Database, StringComparison.CurrentCultureIgnoreCase))
                {
                    ctlDatabase.SelectedIndex = index;
                }
            }
        }
        // Setting the controls above fires their change handlers, which set _modified and
        // _modifiedServer. Both are cleared here so that loading does not count as an edit.
        _modifiedServer = (_modified = false);
        UpdateControls();
    }

    public void UpdateControls()
    {
        bool isInitialized = _connection.IsInitialized();
        bool isConnected = _connection.IsConnected();
        // Connect needs a server name and is offered whenever something has changed or the
        // connection is not connected.
        btnConnect.Enabled = ctlServer.Text.Length > 0 && (_modifiedServer || _modified || !isConnected);
        // A default port is filled only into an empty port box, which
        // cboProtocol_SelectedIndexChanged creates on every protocol switch. Assigning the port
        // fires ctlPort_TextChanged, which calls UpdateControls again; the box is no longer empty
        // then, so the recursion stops there.
        if (string.IsNullOrEmpty(ctlPort.Text))
        {
            switch (cboProtocol.SelectedIndex)
            {
                case 0:
                    ctlPort.Text = "2266";
                    break;
                case 1:
                    ctlPort.Text = "2266";
                    break;
                case 2:
                    // Index 2 puts this fixed string in the port box and clears and disables the
                    // server box. The protocol handler re-enables the server box on the next
                    // switch.
                    ctlPort.Text = "MFServerCommon_F5EE352D-6A03-4866-9988-C69CEA2C39BF";
                    ctlServer.Text = "";
                    ctlServer.Enabled = false;
                    break;
                case 3:
                    ctlPort.Text = "4466";
                    break;
                case 4:
                    ctlPort.Text = "7766";
                    break;
                case 5:
                    ctlPort.Text = "7766";
                    break;
            }
        }
        ctlUsername.Enabled = !ctlUseCurrent.Checked;
        ctlPassword.Enabled = !ctlUseCurrent.Checked;
        // The inner expression rebuilds the auth mode code as btnConnect_Click does. For mode "0",
        // or a null Tag, the box is blanked; otherwise its text is restored from Tag. For example,
        // Tag "bob" with ctlUseCurrent unchecked gives text "bob".
        ctlUsername.Text = "0".Equals((ctlMFilesUser.Checked ? "2" : ctlUseCurrent.Checked ? "0" : "1")) || ctlUsername.Tag == null ? "" : ctlUsername.Tag.ToString();
        ctlPassword.Text = "0".Equals((ctlMFilesUser.Checked ? "2" : ctlUseCurrent.Checked ? "0" : "1")) || ctlPassword.Tag == null ? "" : ctlPassword.Tag.ToString();
        ctlDatabase.Enabled = isInitialized;
        lblText.Text = isInitialized ? DrareNo.Base.GlobalResources.PleaseSelectDatabase : DrareNo.Base.GlobalResources.NotConnected;
        lblText.Visible = !isConnected;
        lblIcon.Visible = !isConnected;
        // OK requires a name, no pending edit and a live connection, so after any edit the user
        // must press Connect first.
        btnOk.Enabled = ctlName.Text.Length > 0 && !_modifiedServer && !_modified && isConnected;
    }

    /// <summary>
    /// Pushes the current control values to the connection, connects and reloads the database list.
    /// Exceptions from SetParameter or Connect go to Logger.TraceException and are not rethrown, so
    /// the dialog then shows whatever state the connection reports.
    /// </summary>
    private void btnConnect_Click(object sender, EventArgs e)
    {
        string database = ctlDatabase.Text ?? "";
        // Without a loaded list, the combo's text is sent as is. With a list, the selected index
        // picks the Id from GetDatabases(), which relies on the combo holding the names in the
        // same order.
        if (_connection.IsInitialized())
        {
            int selectedIndex = ctlDatabase.SelectedIndex;
            if (selectedIndex > -1 && selectedIndex < _connection.GetDatabases().Count)
            {
                database = _connection.GetDatabases()[selectedIndex].Id;
            }
        }
        try
        {
            switch (cboProtocol.SelectedIndex)
            {
                case 0:
                    _connection.SetParameter("protocol", "ncacn_ip_tcp");
                    break;
                case 1:
                    _connection.SetParameter("protocol", "ncacn_spx");
                    break;
                case 2:
                    _connection.SetParameter("protocol", "ncalrpc");
                    break;
                case 3:
                    _connection.SetParameter("protocol", "ncacn_http");
                    break;
                case 4:
                    _connection.SetParameter("protocol", "grpc");
                    break;
                case 5:
                    _connection.SetParameter("protocol", "grpc-local");
                    break;
                default:
                    _connection.SetParameter("protocol", "ncacn_ip_tcp");
                    break;
            }
            _connection.SetParameter("server", ctlServer.Text);
            _connection.SetParameter("port", ctlPort.Text);
            // Auth mode code: "2" for ctlMFilesUser, else "0" when ctlUseCurrent is checked, else
            // "1".
            _connection.SetParameter("authmode", ctlMFilesUser.Checked ? "2" : ctlUseCurrent.Checked ? "0" : "1");
            // In mode "0", empty credentials are sent whatever the boxes hold.
            _connection.SetParameter("username", ctlUseCurrent.Checked ? "" : ctlUsername.Text);
            _connection.SetParameter("password", ctlUseCurrent.Checked ? "" : ctlPassword.Text);
            _connection.SetParameter("database", database);
            _connection.Connect();
        }
        catch (Exception ex)
        {
            Logger.TraceException(ex);
        }
        ctlDatabase.Items.Clear();
        if (_connection.IsInitialized())
        {
            foreach (Database item in _connection.GetDatabases())
            {
                int index = ctlDatabase.Items.Add(item.Name);
                // Reselects the previously chosen database, comparing Ids ordinally.
                if (string.Equals(item.Id, database))
                {
                    ctlDatabase.SelectedIndex = index;
                }
            }
        }
        // Clearing both flags after connecting is what lets UpdateControls enable OK once the
        // connection has succeeded.
        _modifiedServer = (_modified = false);
        UpdateControls();
    }

    /// <summary>
    /// Server edits set _modifiedServer, which disables OK until Connect is pressed again.
    /// </summary>
    private void ctlServer_TextChanged(object sender, EventArgs e)
    {
        _modifiedServer = true;
        UpdateControls();
    }

    private void ctlPort_TextChanged(object sender, EventArgs e)
    {
        _modified = true;
        UpdateControls();
    }

    /// <summary>
    /// Attached to the box's Leave event rather than TextChanged, so it runs when focus leaves the
    /// box. Any visit marks the dialog modified. Non-empty text is saved to Tag so UpdateControls
    /// restores it instead of blanking it.
    /// </summary>
    private void ctlUsername_TextChanged(object sender, EventArgs e)
    {
        _modified = true;
        if (!string.IsNullOrEmpty(ctlUsername?.Text))
        {
            ctlUsername.Tag = ctlUsername.Text;
        }
        UpdateControls();
    }

    /// <summary>
    /// Works like ctlUsername_TextChanged and is likewise attached to Leave.
    /// </summary>
    private void ctlPassword_TextChanged(object sender, EventArgs e)
    {
        _modified = true;
        if (!string.IsNullOrEmpty(ctlPassword?.Text))
        {
            ctlPassword.Tag = ctlPassword.Text;
        }
        UpdateControls();
    }

    /// <summary>
    /// Saves the edited values into the connection's properties. If the connection is not connected
    /// or has pending edits, it first pushes the parameters and connects again, without catching
    /// exceptions. Only when the connection then reports connected are the properties written,
    /// DialogResult set to OK and the form disposed; otherwise the dialog stays open.
    /// </summary>
    private void btnOk_Click(object sender, EventArgs e)
    {
        string database = "";
        int selectedIndex = ctlDatabase.SelectedIndex;
        // The selected index maps into GetDatabases(). With no selection, the saved database is
        // empty.
        if (selectedIndex > -1 && selectedIndex < _connection.GetDatabases().Count)
        {
            database = _connection.GetDatabases()[selectedIndex].Id;
        }
        if (!_connection.IsConnected() || _modified)
        {
            int protocolIndex = cboProtocol.SelectedIndex;
            switch (protocolIndex)
            {
                case 0:
                    _connection.SetParameter("protocol", "ncacn_ip_tcp");
                    break;
                case 1:
                    _connection.SetParameter("protocol", "ncacn_spx");
                    break;
                case 2:
                    _connection.SetParameter("protocol", "ncalrpc");
                    break;
                case 3:
                    _connection.SetParameter("protocol", "ncacn_http");
                    break;
                case 4:
                    _connection.SetParameter("protocol", "grpc");
                    break;
                case 5:
                    _connection.SetParameter("protocol", "grpc-local");
                    break;
                default:
                    _connection.SetParameter("protocol", "ncacn_ip_tcp");
                    break;
            }
            _connection.SetParameter("server", ctlServer.Text);
            _connection.SetParameter("port", ctlPort.Text);
            _connection.SetParameter("authmode", ctlMFilesUser.Checked ? "2" : ctlUseCurrent.Checked ? "0" : "1");
            _connection.SetParameter("username", ctlUseCurrent.Checked ? "" : ctlUsername.Text);
            _connection.SetParameter("password", ctlUseCurrent.Checked ? "" : ctlPassword.Text);
            _connection.SetParameter("database", database);
            _connection.Connect();
        }
        if (_connection.IsConnected())
        {
            _connection.Name = ctlName.Text;
            int protocolIndex = cboProtocol.SelectedIndex;
            switch (protocolIndex)
            {
                case 0:
                    _connection.Protocol = "ncacn_ip_tcp";
                    break;
                case 1:
                    _connection.Protocol = "ncacn_spx";
                    break;
                case 2:
                    _connection.Protocol = "ncalrpc";
                    break;
                case 3:
                    _connection.Protocol = "ncacn_http";
                    break;
                case 4:
                    _connection.Protocol = "grpc";
                    break;
                case 5:
                    _connection.Protocol = "grpc-local";
                    break;
                default:
                    _connection.Protocol = "ncacn_ip_tcp";
                    break;
            }
            _connection.Server = ctlServer.Text;
            _connection.AuthMode = ctlMFilesUser.Checked ? "2" : ctlUseCurrent.Checked ? "0" : "1";
            _connection.Port = ctlPort.Text;
            // In mode "0" the stored credentials are cleared, matching the empty values sent with
            // SetParameter.
            if (ctlUseCurrent.Checked)
            {
                _connection.Username = "";
                _connection.Password = "";
            }
            else
            {
                _connection.Username = ctlUsername.Text;
                _connection.Password = ctlPassword.Text;
            }
            _connection.Database = database;
            DialogResult = DialogResult.OK;
            Dispose();
        }
    }

    /// <summary>
    /// The name is not a connection parameter, so changing it re-evaluates only the OK rule and
    /// leaves _modified untouched.
    /// </summary>
    private void ctlName_TextChanged(object sender, EventArgs e)
    {
        btnOk.Enabled = ctlName.Text.Length > 0 && !_modifiedServer && !_modified && _connection.IsConnected();
    }

    /// <summary>
    /// Choosing another database counts as an edit, so Connect must be pressed again. Connect then
    /// sends the Id of the chosen entry.
    /// </summary>
    private void ctlDatabase_SelectionChangeCommitted(object sender, EventArgs e)
    {
        _modified = true;
        UpdateControls();
    }

    /// <summary>
    /// Checking saves the current username and password into Tag, then blanks and disables both
    /// boxes. Unchecking re-enables them and restores the text from Tag.
    /// </summary>
    private void ctlUseCurrentCredentials_CheckedChanged(object sender, EventArgs e)
    {
        if (ctlUseCurrent.Checked)
        {
            ctlUsername.Tag = ctlUsername.Text;
            ctlPassword.Tag = ctlPassword.Text;
            ctlUsername.Text = "";
            ctlPassword.Text = "";
            ctlUsername.Enabled = false;
            ctlPassword.Enabled = false;
        }
        else
        {
            ctlUsername.Enabled = true;
            ctlPassword.Enabled = true;
            ctlUsername.Text = ctlUsername.Tag.ToString();
            ctlPassword.Text = ctlPassword.Tag.ToString();
        }
    }

    /// <summary>
    /// Keeps the two radio buttons exclusive by hand. Selecting ctlWindowsUser enables the
    /// current-user box and checks it when no username is entered; deselecting it selects
    /// ctlMFilesUser and unchecks and disables the current-user box. Each change to ctlUseCurrent
    /// here also runs ctlUseCurrentCredentials_CheckedChanged.
    /// </summary>
    private void ctlWindowsUser_CheckedChanged(object sender, EventArgs e)
    {
        if (ctlWindowsUser.Checked)
        {
            ctlMFilesUser.Checked = false;
            ctlUseCurrent.Checked = string.IsNullOrEmpty(ctlUsername.Text);
            ctlUseCurrent.Enabled = true;
        }
        else
        {
            ctlMFilesUser.Checked = true;
            ctlUseCurrent.Checked = false;
            ctlUseCurrent.Enabled = false;
        }
    }

    /// <summary>
    /// Counterpart of ctlWindowsUser_CheckedChanged. With ctlMFilesUser selected, the current-user
    /// box is unchecked and disabled, so mode "2" sends the typed credentials.
    /// </summary>
    private void ctlMFilesUser_CheckedChanged(object sender, EventArgs e)
    {
        if (ctlMFilesUser.Checked)
        {
            ctlWindowsUser.Checked = false;
            ctlUseCurrent.Checked = false;
            ctlUseCurrent.Enabled = false;
        }
        else
        {
            ctlWindowsUser.Checked = true;
            ctlUseCurrent.Checked = false;
            ctlUseCurrent.Enabled = true;
        }
    }

    /// <summary>
    /// A protocol switch counts as an edit. It re-enables the server box that index 2 disables and
    /// empties the port so UpdateControls fills the new protocol's default.
    /// </summary>
    private void cboProtocol_SelectedIndexChanged(object sender, EventArgs e)
    {
        _modified = true;
        ctlServer.Enabled = true;
        ctlPort.Text = string.Empty;
        UpdateControls();
    }

    /// <summary>
    /// Releases the designer's component container, which holds imageList1, before the base form is
    /// cleaned up.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the controls. The username and password handlers are attached to Leave. ctlDatabase
    /// is a drop-down list, so only listed names can be chosen. btnCancel closes with
    /// DialogResult.Cancel and is also the form's CancelButton, and btnOk is the AcceptButton.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DrareNo.MFiles.DlgConnection));
        this.btnCancel = new System.Windows.Forms.Button();
        this.btnOk = new System.Windows.Forms.Button();
        this.imageList1 = new System.Windows.Forms.ImageList(this.components);
        this.btnConnect = new System.Windows.Forms.Button();
        this.lblLine = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.ctlName = new System.Windows.Forms.TextBox();
        this.lblIcon = new System.Windows.Forms.Label();
        this.lblText = new System.Windows.Forms.Label();
        this.label3 = new System.Windows.Forms.Label();
        this.lblServer = new System.Windows.Forms.Label();
        this.ctlServer = new System.Windows.Forms.TextBox();
        this.lblUsername = new System.Windows.Forms.Label();
        this.lblPassword = new System.Windows.Forms.Label();
        this.ctlUsername = new System.Windows.Forms.TextBox();
        this.ctlPassword = new System.Windows.Forms.TextBox();
        this.lblDatabase = new System.Windows.Forms.Label();
        this.ctlDatabase = new System.Windows.Forms.ComboBox();
        this.lblPort = new System.Windows.Forms.Label();
        this.ctlPort = new System.Windows.Forms.TextBox();
        this.ctlUseCurrent = new System.Windows.Forms.CheckBox();
        this.ctlWindowsUser = new System.Windows.Forms.RadioButton();
        this.ctlMFilesUser = new System.Windows.Forms.RadioButton();
        this.lblProtocol = new System.Windows.Forms.Label();
        this.cboProtocol = new System.Windows.Forms.ComboBox();
        this.SuspendLayout();
        // 
        // btnCancel
        // 
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(296, 372);
        this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(100, 28);
        this.btnCancel.TabIndex = 13;
        this.btnCancel.Text = "Cancel";
        this.btnCancel.UseVisualStyleBackColor = true;
        // 
        // btnOk
        // 
        this.btnOk.Location = new System.Drawing.Point(188, 372);
        this.btnOk.Margin = new System.Windows.Forms.Padding(4);
        this.btnOk.Name = "btnOk";
        this.btnOk.Size = new System.Drawing.Size(100, 28);
        this.btnOk.TabIndex = 12;
        this.btnOk.Text = "OK";
        this.btnOk.UseVisualStyleBackColor = true;
        this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
        // 
        // imageList1
        // 
        this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
        this.imageList1.TransparentColor = System.Drawing.Color.Lime;
        this.imageList1.Images.SetKeyName(0, "warning_16x16.bmp");
        // 
        // btnConnect
        // 
        this.btnConnect.Location = new System.Drawing.Point(7, 372);
        this.btnConnect.Margin = new System.Windows.Forms.Padding(4);
        this.btnConnect.Name = "btnConnect";
        this.btnConnect.Size = new System.Drawing.Size(100, 28);
        this.btnConnect.TabIndex = 11;
        this.btnConnect.Text = "&Connect";
        this.btnConnect.UseVisualStyleBackColor = true;
        this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
        // 
        // lblLine
        // 
        this.lblLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.lblLine.Location = new System.Drawing.Point(7, 37);
        this.lblLine.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.lblLine.Name = "lblLine";
        this.lblLine.Size = new System.Drawing.Size(387, 2);
        this.lblLine.TabIndex = 2;
        this.lblLine.Text = "label1";
        // 
        // label4
        // 
        this.label4.AutoSize = true;
        this.label4.Location = new System.Drawing.Point(13, 13);
        this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(45, 17);
        this.label4.TabIndex = 0;
        this.label4.Text = "&Name";
        // 
        // ctlName
        // 
        this.ctlName.Location = new System.Drawing.Point(90, 10);
        this.ctlName.Margin = new System.Windows.Forms.Padding(4);
        this.ctlName.Name = "ctlName";
        this.ctlName.Size = new System.Drawing.Size(168, 22);
        this.ctlName.TabIndex = 1;
        this.ctlName.TextChanged += new System.EventHandler(this.ctlName_TextChanged);
        // 
        // lblIcon
        // 
        this.lblIcon.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.lblIcon.ImageIndex = 0;
        this.lblIcon.ImageList = this.imageList1;
        this.lblIcon.Location = new System.Drawing.Point(13, 43);
        this.lblIcon.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.lblIcon.Name = "lblIcon";
        this.lblIcon.Size = new System.Drawing.Size(24, 20);
        this.lblIcon.TabIndex = 3;
        // 
        // lblText
        // 
        this.lblText.Location = new System.Drawing.Point(45, 47);
        this.lblText.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.lblText.Name = "lblText";
        this.lblText.Size = new System.Drawing.Size(348, 16);
        this.lblText.TabIndex = 0;
        this.lblText.Text = "not connected";
        // 
        // label3
        // 
        this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.label3.Location = new System.Drawing.Point(9, 366);
        this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(387, 2);
        this.label3.TabIndex = 9;
        this.label3.Text = "label1";
        // 
        // lblServer
        // 
        this.lblServer.AutoSize = true;
        this.lblServer.Location = new System.Drawing.Point(13, 113);
        this.lblServer.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.lblServer.Name = "lblServer";
        this.lblServer.Size = new System.Drawing.Size(50, 17);
        this.lblServer.TabIndex = 0;
        this.lblServer.Text = "&Server";
        // 
        // ctlServer
        // 
        this.ctlServer.Location = new System.Drawing.Point(90, 110);
        this.ctlServer.Margin = new System.Windows.Forms.Padding(4);
        this.ctlServer.Name = "ctlServer";
        this.ctlServer.Size = new System.Drawing.Size(322, 22);
        this.ctlServer.TabIndex = 3;
        this.ctlServer.TextChanged += new System.EventHandler(this.ctlServer_TextChanged);
        // 
        // lblUsername
        // 
        this.lblUsername.AutoSize = true;
        this.lblUsername.Location = new System.Drawing.Point(13, 213);
        this.lblUsername.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.lblUsername.Name = "lblUsername";
        this.lblUsername.Size = new System.Drawing.Size(73, 17);
        this.lblUsername.TabIndex = 0;
        this.lblUsername.Text = "&Username";
        // 
        // lblPassword
        // 
        this.lblPassword.AutoSize = true;
        this.lblPassword.Location = new System.Drawing.Point(13, 241);
        this.lblPassword.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.lblPassword.Name = "lblPassword";
        this.lblPassword.Size = new System.Drawing.Size(69, 17);
        this.lblPassword.TabIndex = 0;
        this.lblPassword.Text = "&Password";
        // 
        // ctlUsername
        // 
        this.ctlUsername.Enabled = false;
        this.ctlUsername.Location = new System.Drawing.Point(90, 210);
        this.ctlUsername.Margin = new System.Windows.Forms.Padding(4);
        this.ctlUsername.Name = "ctlUsername";
        this.ctlUsername.Size = new System.Drawing.Size(231, 22);
        this.ctlUsername.TabIndex = 8;
        this.ctlUsername.Leave += new System.EventHandler(this.ctlUsername_TextChanged);
        // 
        // ctlPassword
        // 
        this.ctlPassword.Enabled = false;
        this.ctlPassword.Location = new System.Drawing.Point(90, 238);
        this.ctlPassword.Margin = new System.Windows.Forms.Padding(4);
        this.ctlPassword.Name = "ctlPassword";
        this.ctlPassword.PasswordChar = '*';
        this.ctlPassword.Size = new System.Drawing.Size(231, 22);
        this.ctlPassword.TabIndex = 9;
        this.ctlPassword.Leave += new System.EventHandler(this.ctlPassword_TextChanged);
        // 
        // lblDatabase
        // 
        this.lblDatabase.AutoSize = true;
        this.lblDatabase.Location = new System.Drawing.Point(13, 269);
        this.lblDatabase.Name = "lblDatabase";
        this.lblDatabase.Size = new System.Drawing.Size(69, 17);
        this.lblDatabase.TabIndex = 0;
        this.lblDatabase.Text = "Database";
        // 
        // ctlDatabase
        // 
        this.ctlDatabase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ctlDatabase.FormattingEnabled = true;
        this.ctlDatabase.Location = new System.Drawing.Point(90, 266);
        this.ctlDatabase.Name = "ctlDatabase";
        this.ctlDatabase.Size = new System.Drawing.Size(231, 24);
        this.ctlDatabase.TabIndex = 10;
        this.ctlDatabase.SelectionChangeCommitted += new System.EventHandler(this.ctlDatabase_SelectionChangeCommitted);
        // 
        // lblPort
        // 
        this.lblPort.AutoSize = true;
        this.lblPort.Location = new System.Drawing.Point(13, 140);
        this.lblPort.Name = "lblPort";
        this.lblPort.Size = new System.Drawing.Size(34, 17);
        this.lblPort.TabIndex = 0;
        this.lblPort.Text = "Port";
        // 
        // ctlPort
        // 
        this.ctlPort.Location = new System.Drawing.Point(90, 137);
        this.ctlPort.Name = "ctlPort";
        this.ctlPort.Size = new System.Drawing.Size(322, 22);
        this.ctlPort.TabIndex = 4;
        this.ctlPort.TextChanged += new System.EventHandler(this.ctlPort_TextChanged);
        // 
        // ctlUseCurrent
        // 
        this.ctlUseCurrent.AutoSize = true;
        this.ctlUseCurrent.Location = new System.Drawing.Point(90, 186);
        this.ctlUseCurrent.Name = "ctlUseCurrent";
        this.ctlUseCurrent.Size = new System.Drawing.Size(109, 21);
        this.ctlUseCurrent.TabIndex = 7;
        this.ctlUseCurrent.Text = "Current user";
        this.ctlUseCurrent.UseVisualStyleBackColor = true;
        this.ctlUseCurrent.CheckedChanged += new System.EventHandler(this.ctlUseCurrentCredentials_CheckedChanged);
        // 
        // ctlWindowsUser
        // 
        this.ctlWindowsUser.AutoSize = true;
        this.ctlWindowsUser.Location = new System.Drawing.Point(90, 163);
        this.ctlWindowsUser.Name = "ctlWindowsUser";
        this.ctlWindowsUser.Size = new System.Drawing.Size(117, 21);
        this.ctlWindowsUser.TabIndex = 5;
        this.ctlWindowsUser.TabStop = true;
        this.ctlWindowsUser.Text = "Windows user";
        this.ctlWindowsUser.UseVisualStyleBackColor = true;
        this.ctlWindowsUser.CheckedChanged += new System.EventHandler(this.ctlWindowsUser_CheckedChanged);
        // 
        // ctlMFilesUser
        // 
        this.ctlMFilesUser.AutoSize = true;
        this.ctlMFilesUser.Location = new System.Drawing.Point(213, 163);
        this.ctlMFilesUser.Name = "ctlMFilesUser";
        this.ctlMFilesUser.Size = new System.Drawing.Size(106, 21);
        this.ctlMFilesUser.TabIndex = 6;
        this.ctlMFilesUser.TabStop = true;
        this.ctlMFilesUser.Text = "M-Files user";
        this.ctlMFilesUser.UseVisualStyleBackColor = true;
        this.ctlMFilesUser.CheckedChanged += new System.EventHandler(this.ctlMFilesUser_CheckedChanged);
        // 
        // lblProtocol
        // 
        this.lblProtocol.AutoSize = true;
        this.lblProtocol.Location = new System.Drawing.Point(13, 86);
        this.lblProtocol.Name = "lblProtocol";
        this.lblProtocol.Size = new System.Drawing.Size(60, 17);
        this.lblProtocol.TabIndex = 0;
        this.lblProtocol.Text = "Protocol";
        // 
        // cboProtocol
        // 
        this.cboProtocol.FormattingEnabled = true;
        this.cboProtocol.Items.AddRange(new object[] {
            "TCP/IP",
            "SPX",
            "LPC",
            "HTTPS",
            "gRPC",
            "gRPC Local"});
        this.cboProtocol.Location = new System.Drawing.Point(90, 83);
        this.cboProtocol.Name = "cboProtocol";
        this.cboProtocol.Size = new System.Drawing.Size(231, 24);
        this.cboProtocol.TabIndex = 2;
        this.cboProtocol.SelectedIndexChanged += new System.EventHandler(this.cboProtocol_SelectedIndexChanged);
        // 
        // DlgConnection
        // 
        this.AcceptButton = this.btnOk;
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(421, 413);
        this.ControlBox = false;
        this.Controls.Add(this.cboProtocol);
        this.Controls.Add(this.lblProtocol);
        this.Controls.Add(this.ctlMFilesUser);
        this.Controls.Add(this.ctlWindowsUser);
        this.Controls.Add(this.ctlUseCurrent);
        this.Controls.Add(this.ctlPort);
        this.Controls.Add(this.lblPort);
        this.Controls.Add(this.ctlDatabase);
        this.Controls.Add(this.lblDatabase);
        this.Controls.Add(this.lblUsername);
        this.Controls.Add(this.lblPassword);
        this.Controls.Add(this.ctlUsername);
        this.Controls.Add(this.ctlPassword);
        this.Controls.Add(this.lblServer);
        this.Controls.Add(this.ctlServer);
        this.Controls.Add(this.label3);
        this.Controls.Add(this.lblText);
        this.Controls.Add(this.lblIcon);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.ctlName);
        this.Controls.Add(this.btnOk);
        this.Controls.Add(this.label4);
        this.Controls.Add(this.btnConnect);
        this.Controls.Add(this.lblLine);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Margin = new System.Windows.Forms.Padding(4);
        this.MaximizeBox = false;
        this.MaximumSize = new System.Drawing.Size(798, 731);
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(131, 115);
        this.Name = "DlgConnection";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        this.Text = "Connect to ...";
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
