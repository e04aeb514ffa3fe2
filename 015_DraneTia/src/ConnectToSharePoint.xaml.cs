/*
 * Wizard page for a SharePoint URL and credentials that also shows a caps-lock hint. The Loaded
 * event and every key-up on the page run Refresh, which reads the keyboard state through user32.
 * Load and Save both push the typed password into the shared settings and connect, but only Save
 * reports errors and returns the connection state.
 */
using System.Windows;
using System.Windows.Input;
using Commands = RenvaVel.Commands;

namespace DraneTia
{
	public partial class ConnectToSharePoint
	{
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, ExactSpelling = true)]
		public static extern short GetKeyState(int keyCode);

		public ConnectorDrareNoSettings Settings { get; set; }

		public override string GetDescription()
		{
			return WPFLocalizeExtension.Engine.Babl.GetString("EnterValidUrlAndCredentials");
		}

		public override void SetFocus()
		{
			Server.Focus();
			FocusManager.SetFocusedElement(this, Server);
		}

		public string Password
		{
			get { return PasswordBox.Password; }
			set { PasswordBox.Password = value; }
		}

		public ConnectToSharePoint(ConnectorDrareNoSettings settings)
		{
			Settings = settings;
			DataContext = this;
			InitializeComponent();

			// Passing true for handledEventsToo means key-ups already handled by child controls,
			// such as the password box, still reach Refresh.
			AddHandler(PreviewKeyUpEvent, new KeyEventHandler(OnKeyPressed), true);
			if (Settings != null) Password = Settings.Password;
			Loaded += OnLoaded;
		}

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			Server.Focus();
			Refresh();
		}

		private void OnKeyPressed(object sender, KeyEventArgs e)
		{
			Refresh();
		}

		private void Refresh()
		{
			const int keyCode = 0x14;
			// Masking keeps the 16 bits of the returned short, so the result is nonzero when
			// either the toggled low bit or the pressed high bit is set.
			var result = GetKeyState(keyCode) &0xffff;
			CapsLock.Visibility = result != 0 ? Visibility.Visible : Visibility.Collapsed;
		}


		public override bool Load(System.Windows.Threading.Dispatcher dispatcher, out string error)
		{
			error = null;
			Settings.Password = Password; 
			Settings.Connect();
			// Returns true whatever Connect did, so connection failures surface only through Save.
			return true;
		}

		public override bool Save(System.Windows.Threading.Dispatcher dispatcher, out string error)
		{
			error = null;

			Settings.Password = Password;
			Settings.Connect();
			var lastError = Settings.Config.GetLastError();
			if (lastError.Code != DrareNo.ErrorCode.OK && lastError.Level == DrareNo.ErrorLevel.Error)
				error = Settings.GetErrorMessage(lastError);
			return Settings.Connected;
			
		}

		public override bool IsValid()
		{
			return true;
		}

		public override bool Validate()
		{
			Settings.Password = Password;
			return true;
		}
	}
}
