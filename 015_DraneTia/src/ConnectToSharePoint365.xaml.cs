/*
 * Wizard page for an online SharePoint connection that keeps no password of its own. It binds to
 * itself, focuses Server on load and sends key-ups to Refresh, which does nothing. Load succeeds
 * without doing any work. Save connects with whatever the settings already hold and returns the
 * connection state, giving an error message only for Error-level failures.
 */
using System.Windows;
using System.Windows.Input;

namespace DraneTia
{
	public partial class ConnectToSharePoint365
	{
		public ConnectorDrareNoSettings Settings { get; set; }

		public override void SetFocus()
		{
			Server.Focus();
			FocusManager.SetFocusedElement(this, Server);
		}

		public ConnectToSharePoint365(ConnectorDrareNoSettings settings)
		{
			Settings = settings;
			DataContext = this;
			InitializeComponent();
			
			// Handled events are included, so every key-up on the page reaches OnKeyPressed.
			AddHandler(PreviewKeyUpEvent, new System.Windows.Input.KeyEventHandler(OnKeyPressed), true);
			
			Loaded += OnLoaded;
		}

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			Server.Focus();
			Refresh();
		}

		private void OnKeyPressed(object sender, System.Windows.Input.KeyEventArgs e)
		{
			Refresh();
		}

		private void Refresh()
		{
		}

		public override bool Load(System.Windows.Threading.Dispatcher dispatcher, out string error)
		{
			error = null;
			return true;
		}

		public override bool Save(System.Windows.Threading.Dispatcher dispatcher, out string error)
		{
			error = null;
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
			return true;
		}
	}
}
