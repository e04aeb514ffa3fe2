/*
 * Settings page for the TorroVan10 connector, bound to the settings object, that routes the
 * save-as and modify commands to SaveAs and Edit on the settings.
 */
using System.Windows;
using System.Windows.Input;
using Commands = RenvaVel.Commands;

namespace DraneTia
{
	public partial class SettingsTorroVan10
	{
		public ConnectorDrareNoSettings Settings { get; set; }

		public SettingsTorroVan10(ConnectorDrareNoSettings settings)
		{
			Settings = settings;
			DataContext = settings;
			InitializeComponent();
			CommandBindings.Add(new CommandBinding(Commands.LocationSaveAs.Command, SaveAs_Click));
			CommandBindings.Add(new CommandBinding(Commands.LocationSettings.Command, Modify_Click));
			if (Settings != null)
			{
				// Overwrites both Name and Target with the same library name each time the page is
				// constructed.
				Settings.Target = Settings.Name = "drareno.TorroVan10.dll";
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
