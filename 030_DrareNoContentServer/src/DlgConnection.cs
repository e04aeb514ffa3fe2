using DrareNo.Base;
using System.Windows.Forms;

namespace DrareNo.ContentServer
{
    /// <summary>
    /// Edits a connection: its name, the server's web services address (ending with '/'), the user
    /// and the password. Connect signs in with the values typed so far.
    /// </summary>
    internal class DlgConnection : DlgBase
    {
        readonly TextBox ctlName = new TextBox();
        readonly TextBox ctlServer = new TextBox();
        readonly TextBox ctlUsername = new TextBox();
        readonly TextBox ctlPassword = new TextBox { UseSystemPasswordChar = true };
        readonly Button btnConnect = new Button { Text = "&Connect" };
        Config.Connection _connection;

        public DlgConnection()
        {
            Text = "Connection";
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            foreach (var (label, control) in new (string, Control)[] { ("Name", ctlName), ("Server", ctlServer), ("Username", ctlUsername), ("Password", ctlPassword), ("", btnConnect) })
            {
                control.Dock = label.Length > 0 ? DockStyle.Fill : DockStyle.Left;
                table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
                table.Controls.Add(control);
            }
            Body.Controls.Add(table);
            btnConnect.Click += (s, e) =>
            {
                Apply();
                bool connected = false;
                try { connected = _connection.Connect(); }
                catch (System.Exception ex) { Logger.TraceException(ex); }
                MessageBox.Show(this, connected ? "Connected" : "Connection failed", Text);
            };
        }

        public void Init(Config config, Config.Connection connection)
        {
            _connection = connection;
            ctlName.Text = connection.Name;
            ctlServer.Text = connection.Server;
            ctlUsername.Text = connection.Username;
            ctlPassword.Text = connection.Password;
        }

        void Apply()
        {
            _connection.Name = ctlName.Text;
            _connection.SetAttribute("server", ctlServer.Text);
            _connection.SetAttribute("username", ctlUsername.Text);
            // SetAttribute takes the password as stored in the configuration, encrypted.
            _connection.SetAttribute("password", Crypto.Encrypt(ctlPassword.Text));
        }

        protected override bool Accept()
        {
            Apply();
            return true;
        }
    }
}
