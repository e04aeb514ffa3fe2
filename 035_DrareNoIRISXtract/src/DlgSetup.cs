using System.Linq;
using System.Windows.Forms;
using DrareNo.Base;

namespace DrareNo.IRISXtract
{
    /// <summary>
    /// Setup: the hot folder (the connection's server) the batches are written to. OK writes the
    /// configuration; a new configuration gets the default connection, rule set and rule.
    /// </summary>
    internal class DlgSetup : DlgBase
    {
        readonly TextBox _server = new TextBox { Dock = DockStyle.Top };
        Config _config;

        public DlgSetup()
        {
            Text = "IRISXtract";
            Height = 160;
            var browse = new Button { Text = "...", Dock = DockStyle.Right, Width = 32 };
            browse.Click += (s, e) =>
            {
                using (var dlg = new FolderBrowserDialog { SelectedPath = _server.Text })
                {
                    if (dlg.ShowDialog() == DialogResult.OK)
                        _server.Text = dlg.SelectedPath;
                }
            };
            Body.Controls.Add(_server);
            Body.Controls.Add(browse);
            Body.Controls.Add(new Label { Text = "Server folder", Dock = DockStyle.Top });
        }

        public void Init(Config config)
        {
            _config = config;
            var connection = (Config.Connection) config.Connections.FirstOrDefault();
            _server.Text = connection?.Server ?? "";
        }

        protected override bool Accept()
        {
            var connection = _config.Connections.FirstOrDefault();
            if (connection == null)
            {
                connection = new Config.Connection(_config);
                var ruleSet = connection.CreateRuleSet();
                ruleSet.Rules.Add(ruleSet.CreateRule());
                connection.RuleSets.Add(ruleSet);
                _config.Connections.Add(connection);
            }
            connection.SetAttribute("server", _server.Text.Trim());
            return _config.WriteConfig();
        }
    }
}
