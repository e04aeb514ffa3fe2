using System.Net;
using System.Windows;
using System.Windows.Input;
using WPFLocalizeExtension.Engine;

namespace RenvaVel
{
    /// <summary>The command of the editors' "set credentials" button (the login of a network folder).</summary>
    public static class NetLoginCommands
    {
        static ControlData setCredentials;

        public static ControlData SetCredentials => setCredentials ?? (setCredentials = new ControlData
        {
            Babel = "SetCredentials",
            Command = new RoutedCommand("SetCredentials", typeof(NetLoginCommands)),
        });
    }

    /// <summary>Asks for the user name and password of a network folder.</summary>
    public static class NetLoginDialog
    {
        public static string Username { get; set; }

        public static string Password { get; set; }

        /// <summary>Shows Username and Password; on OK they take what was typed.</summary>
        public static bool? ShowDialog()
        {
            var control = new CredentialsControl(new NetworkCredential(Username, Password));
            var dialog = new ContentDialog(control, Babl.GetString("SetCredentials")) { Owner = Application.Current?.MainWindow };
            var result = dialog.ShowDialog();
            if (result == true)
            {
                Username = control.UserName.Text;
                Password = control.Password.Password;
            }
            return result;
        }
    }
}
