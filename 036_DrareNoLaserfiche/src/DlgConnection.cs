using System;
using System.Windows.Forms;
using DrareNo.Base;

namespace DrareNo.Laserfiche
{
    /// <summary>
    /// Edits one connection in place: its name, the server, the repository ("database"), the
    /// credentials and, for the cloud, the account ("tenant"). Connect signs in with the values in
    /// the form.
    /// </summary>
    internal class DlgConnection : DlgBase
    {
        private readonly TextBox ctlName = new TextBox { Dock = DockStyle.Fill };
        private readonly TextBox ctlServer = new TextBox { Dock = DockStyle.Fill };
        private readonly TextBox ctlDatabase = new TextBox { Dock = DockStyle.Fill };
        private readonly TextBox ctlUsername = new TextBox { Dock = DockStyle.Fill };
        private readonly TextBox ctlPassword = new TextBox { Dock = DockStyle.Fill, UseSystemPasswordChar = true };
        private readonly TextBox ctlTenant = new TextBox { Dock = DockStyle.Fill };
        private readonly Button btnConnect = new Button { Text = "Connect", Dock = DockStyle.Left };

        private Config _config;
        private Config.Connection _connection;

        public DlgConnection()
        {
            Text = "Connection";
            Height = 300;
            var table = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2 };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            AddRow(table, GlobalResources.Name, ctlName);
            AddRow(table, "Server", ctlServer);
            AddRow(table, "Repository", ctlDatabase);
            AddRow(table, "Username", ctlUsername);
            AddRow(table, "Password", ctlPassword);
            AddRow(table, "Cloud account", ctlTenant);
            AddRow(table, "", btnConnect);
            Body.Controls.Add(table);
            btnConnect.Click += btnConnect_Click;
        }

        private static void AddRow(TableLayoutPanel table, string label, Control control)
        {
            table.Controls.Add(new Label { Text = label, Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleRight });
            table.Controls.Add(control);
        }

        public void Init(Config config, Config.Connection connection)
        {
            _config = config;
            _connection = connection;
            ctlName.Text = connection.Name;
            ctlServer.Text = connection.Server;
            ctlDatabase.Text = connection.Database;
            ctlUsername.Text = connection.Username;
            ctlPassword.Text = connection.Password;
            ctlTenant.Text = connection.Tenant;
        }

        private void Apply()
        {
            _connection.SetAttribute("server", ctlServer.Text);
            _connection.SetAttribute("database", ctlDatabase.Text);
            _connection.SetAttribute("username", ctlUsername.Text);
            _connection.SetAttribute("password", Crypto.Encrypt(ctlPassword.Text));
            _connection.SetAttribute("tenant", ctlTenant.Text);
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            try
            {
                if (_connection.IsConnected()) _connection.Disconnect();
                Apply();
                _connection.Connect();
            }
            catch (Exception ex)
            {
                _config.Err(ErrorCode.CannotConnect, "Cannot connect", ex);
                _config.DisplayLog();
            }
        }

        protected override bool Accept()
        {
            if (ctlName.Text.Trim().Length == 0) return false;
            _connection.Name = ctlName.Text.Trim();
            Apply();
            return true;
        }
    }
}
