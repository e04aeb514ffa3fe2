/*
 * Wizard page that collects an FTPS password and tests a connection through the shared
 * ConnectorDrareNoSettings object. The constructor copies the stored password into the box.
 * Validate and Save copy it back, and Save also sets Protocol to "1", connects and reports the
 * result.
 */
using System.Windows.Input;

namespace DraneTia
{
	public partial class ConnectToFTPS
	{
		public ConnectorDrareNoSettings Settings { get; set; }

		public override void SetFocus()
		{
			Server.Focus();
		}

		public string Password
		{
			get { return PasswordBox.Password; }
			set { PasswordBox.Password = value; }
		}

		public ConnectToFTPS(ConnectorDrareNoSettings settings)
		{
			Settings = settings;
			DataContext = this;
			// Named controls such as PasswordBox exist only after InitializeComponent, so the
			// stored password is loaded afterwards.
			InitializeComponent();
			if (Settings != null) Password = Settings.Password;
			Loaded += OnLoaded;
		}

		private void OnLoaded(object sender, System.Windows.RoutedEventArgs e)
		{
			Server.Focus();
			System.Windows.Input.Keyboard.Focus(Server);
		}

		public override bool Save(System.Windows.Threading.Dispatcher dispatcher, out string error)
		{
			error = null;

			Settings.Password = Password;
			Settings.Protocol = "1";
			Settings.Connect();
			var lastError = Settings.Config.GetLastError();
			// Only non-OK errors at Error level become a message; warnings leave error null while
			// the return value still follows Connected.
			if (lastError.Code != DrareNo.ErrorCode.OK && lastError.Level == DrareNo.ErrorLevel.Error)
				error = Settings.GetErrorMessage(lastError);
			return Settings.Connected;
		}

		public override bool Validate()
		{
			Settings.Password = Password;
			return true;
		}
	}
}
