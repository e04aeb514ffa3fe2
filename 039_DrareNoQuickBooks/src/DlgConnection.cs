using System;
using System.Windows.Forms;
using DrareNo.Base;

namespace DrareNo.QuickBooks
{
    /// <summary>
    /// Edits one connection in place: its name, the XML file that lists the company files by
    /// company name ("server"), the company to post to and the credentials. Connect opens the
    /// session manager with the values in the form.
    /// </summary>
    internal class DlgConnection : DlgBase
    {
        private readonly TextBox ctlName = new TextBox { Dock = DockStyle.Fill };
        private readonly TextBox ctlServer = new TextBox { Dock = DockStyle.Fill };
        private readonly TextBox ctlCompanyName = new TextBox { Dock = DockStyle.Fill };
        private readonly TextBox ctlUsername = new TextBox { Dock = DockStyle.Fill };
        private readonly TextBox ctlPassword = new TextBox { Dock = DockStyle.Fill, UseSystemPasswordChar = true };
        private readonly Button btnConnect = new Button { Text = "Connect", Dock = DockStyle.Left };

        private Config _config;
        private Config.Connection _connection;

        public DlgConnection()
        {
            Text = "Connection";
            Height = 280;
            var table = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 3 };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40));
            AddRow(table, GlobalResources.Name, ctlName);
            AddRow(table, "Company list", ctlServer);
            var browse = new Button { Text = "...", Dock = DockStyle.Fill };
            browse.Click += btnBrowse_Click;
            table.Controls.Add(browse, 2, 1);
            AddRow(table, "Company", ctlCompanyName);
            AddRow(table, "Username", ctlUsername);
            AddRow(table, "Password", ctlPassword);
            AddRow(table, "", btnConnect);
            Body.Controls.Add(table);
            btnConnect.Click += btnConnect_Click;
        }

        private static void AddRow(TableLayoutPanel table, string label, Control control)
        {
            var row = table.RowCount++;
            table.Controls.Add(new Label { Text = label, Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleRight }, 0, row);
            table.Controls.Add(control, 1, row);
        }

        public void Init(Config config, Config.Connection connection)
        {
            _config = config;
            _connection = connection;
            ctlName.Text = connection.Name;
            ctlServer.Text = connection.Server;
            ctlCompanyName.Text = connection.CompanyName;
            ctlUsername.Text = connection.Username;
            ctlPassword.Text = connection.Password;
        }

        private void Apply()
        {
            _connection.Server = ctlServer.Text.Trim();
            _connection.CompanyName = ctlCompanyName.Text.Trim();
            _connection.Username = ctlUsername.Text;
            _connection.Password = ctlPassword.Text;
            _connection.SetParameter("server", _connection.Server);
            _connection.SetParameter("companyname", _connection.CompanyName);
            _connection.SetParameter("username", _connection.Username);
            _connection.SetParameter("password", _connection.Password);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog { Filter = GlobalResources.ConfigFilesXml, FileName = ctlServer.Text })
                if (dlg.ShowDialog(this) == DialogResult.OK) ctlServer.Text = dlg.FileName;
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
