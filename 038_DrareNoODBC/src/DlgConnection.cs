using System;
using System.Windows.Forms;
using DrareNo.Base;

namespace DrareNo.ODBC
{
    /// <summary>
    /// Edits one connection in place: its name, the folder the fs:folder and fs:file rules start
    /// from ("server"), the system DSN ("database", held as "Dsn=name") and the credentials.
    /// Connect lists the system DSNs and opens the chosen one with the values in the form.
    /// </summary>
    internal class DlgConnection : DlgBase
    {
        private readonly TextBox ctlName = new TextBox { Dock = DockStyle.Fill };
        private readonly TextBox ctlServer = new TextBox { Dock = DockStyle.Fill };
        private readonly ComboBox ctlDatabase = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDown };
        private readonly TextBox ctlUsername = new TextBox { Dock = DockStyle.Fill };
        private readonly TextBox ctlPassword = new TextBox { Dock = DockStyle.Fill, UseSystemPasswordChar = true };
        private readonly Button btnConnect = new Button { Text = "Connect", Dock = DockStyle.Left };

        private Config _config;
        private Config.Connection _connection;

        public DlgConnection()
        {
            Text = "Connection";
            Height = 280;
            var table = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2 };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            AddRow(table, GlobalResources.Name, ctlName);
            AddRow(table, "Folder", ctlServer);
            AddRow(table, "Data source", ctlDatabase);
            AddRow(table, "Username", ctlUsername);
            AddRow(table, "Password", ctlPassword);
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
            ctlUsername.Text = connection.Username;
            ctlPassword.Text = connection.Password;
            FillDatabases();
            ctlDatabase.Text = connection.Database;
        }

        /// <summary>The DSN names listed by the last connect; the combo keeps their "Dsn=name" ids.</summary>
        private void FillDatabases()
        {
            ctlDatabase.Items.Clear();
            foreach (var database in _connection.GetDatabases())
                ctlDatabase.Items.Add(database.Id);
        }

        private void Apply()
        {
            _connection.Server = ctlServer.Text;
            _connection.Username = ctlUsername.Text;
            _connection.Password = ctlPassword.Text;
            _connection.Database = ctlDatabase.Text;
            _connection.SetParameter("server", _connection.Server);
            _connection.SetParameter("username", _connection.Username);
            _connection.SetParameter("password", _connection.Password);
            _connection.SetParameter("database", _connection.Database);
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            var database = ctlDatabase.Text;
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
            FillDatabases();
            ctlDatabase.Text = database;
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
