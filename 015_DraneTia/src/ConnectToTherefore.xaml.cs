/*
 * Wizard page for a document-server login that also shows the server and tenant taken from the
 * local client's registry settings. The constructor fills in the password, then reads the registry
 * and shows the server and tenant fields only when a value was found. Save pushes the password,
 * connects, and turns one specific error code into a localized client-error message.
 */
using System;
using System.Windows;
using WPFDel = System.Windows.Threading;
using System.Windows.Controls;
using Microsoft.Win32;

namespace DraneTia
{
	public partial class ConnectToTherefore
	{

		public ConnectorDrareNoSettings Settings { get; set; }

		public string Password
		{
			get { return PasswordBox.Password; }
			set { PasswordBox.Password = value; }
		}

		public ConnectToTherefore(ConnectorDrareNoSettings settings)
		{
			Settings = settings;
			DataContext = this;
			InitializeComponent();
			if (Settings != null) Password = Settings.Password;
			string server = string.Empty;
			string tenant = string.Empty;
			try
			{
				// Current-user settings win; the local-machine key is read only when the
				// current-user key is absent.
				var rkThereforeSettings = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Therefore\Client") ?? Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Therefore\Client");
				if (rkThereforeSettings != null)
				{
					var nKeyValue = rkThereforeSettings.GetValue("XMLEnabled");
					// The flag is cast to int, so a non-integer value throws; the catch logs it
					// and keeps whatever was read before that point.
					if (nKeyValue != null && rkThereforeSettings.GetValue("Tenant") != null && rkThereforeSettings.GetValue("XMLServer") != null && (int)nKeyValue > 0)
					{
						tenant = rkThereforeSettings.GetValue("Tenant") as string;
						server = rkThereforeSettings.GetValue("XMLServer") as string;
					}
					// This runs after the XML block, so when both flags are above zero the DCOM
					// server replaces the XML server while the tenant stays.
					nKeyValue = rkThereforeSettings.GetValue("DCOMEnabled");
					if (nKeyValue != null && rkThereforeSettings.GetValue("DCOMServer") != null && (int)nKeyValue > 0)
					{
						server = rkThereforeSettings.GetValue("DCOMServer") as string;
					}
					rkThereforeSettings.Close();
				}
			}
			catch (Exception ex)
			{
				IPSxCore.Log.TraceException(ex);
			}

			if (!String.IsNullOrEmpty(server))
			{
				txtServer.Text = server;
				txtServer.ToolTip = server;
				ToolTipService.SetShowOnDisabled(txtServer, true);
			}
			// Label and field collapse together when nothing was found; for example, a missing
			// registry key leaves both server controls hidden.
			lblServer.Visibility = String.IsNullOrEmpty(server) ? Visibility.Collapsed : Visibility.Visible;
			txtServer.Visibility = String.IsNullOrEmpty(server) ? Visibility.Collapsed : Visibility.Visible;
			if (!String.IsNullOrEmpty(tenant))
			{
				txtTenant.Text = tenant;
			}
			lblTenant.Visibility = String.IsNullOrEmpty(tenant) ? Visibility.Collapsed : Visibility.Visible;
			txtTenant.Visibility = String.IsNullOrEmpty(tenant) ? Visibility.Collapsed : Visibility.Visible;

			Loaded += OnLoaded;
		}

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
		}

		public override bool Save(WPFDel.Dispatcher dispatcher, out string error)
		{
			error = null;
			Settings.Password = Password;
			Settings.Connect();
			var lastError = Settings.Config.GetLastError();
			if (lastError.Code != DrareNo.ErrorCode.OK && lastError.Level == DrareNo.ErrorLevel.Error)
				error = Settings.GetErrorMessage(lastError);
			// Error messages containing this code are replaced with the localized
			// ThereforeClientError text.
			if (!String.IsNullOrEmpty(error) && error.Contains("80040154"))
				error = WPFLocalizeExtension.Engine.Babl.GetString("ThereforeClientError");
			return Settings.Connected;
		}

		public override bool Validate()
		{
			Settings.Password = Password;
			return true;
		}
	}
}
