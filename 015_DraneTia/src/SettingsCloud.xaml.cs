/*
 * Settings page for a token-based cloud location, bound directly to the settings object. The
 * constructor routes the save-as and modify commands to the settings. It reconnects when a token
 * exists and, once authorized, fills in User.
 */
using System.Windows;
using System.Windows.Input;
using Commands = RenvaVel.Commands;

namespace DraneTia
{
	public partial class SettingsCloud
	{
		public ConnectorDrareNoSettings Settings { get; set; }

		public SettingsCloud(ConnectorDrareNoSettings settings)
		{
			Settings = settings;
			DataContext = Settings;
			InitializeComponent();
			CommandBindings.Add(new CommandBinding(Commands.LocationSaveAs.Command, SaveAs_Click));
			CommandBindings.Add(new CommandBinding(Commands.LocationSettings.Command, Modify_Click));
			if (Settings != null)
			{
				if (Settings.HasToken) Settings.Connect();
				if (Settings.Authorized)
				{
					var user = Settings.Config.GetUser();
					// Formatted as name and id: for example, user name admin with id 7 gives
					// "admin (7)", and no user gives an empty string.
					Settings.User = user != null ? $"{user.UserName} ({user.Id})" : string.Empty;
				}
			}			
		}

		private void SaveAs_Click(object sender, RoutedEventArgs e)
		{
			Settings.SaveAs();
		}
		private void Modify_Click(object sender, RoutedEventArgs e)
		{
			Settings.Edit();
		}

		public override bool Validate()
		{
			return true;
		}
	}
}
