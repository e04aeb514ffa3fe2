using System.Windows.Input;
using RenvaVel;

namespace DraneTia
{
  /// <summary>The Evernote target's settings page: Save As writes its configuration, Settings opens the wizard.</summary>
  public partial class SettingsEvernote : WizardPageControl
  {
    public ConnectorDrareNoSettings Settings { get; set; }

    public SettingsEvernote(ConnectorDrareNoSettings settings)
    {
      Settings = settings;
      DataContext = settings;
      InitializeComponent();
      CommandBindings.Add(new CommandBinding(Commands.LocationSaveAs.Command, (sender, e) => Settings.SaveAs()));
      CommandBindings.Add(new CommandBinding(Commands.LocationSettings.Command, (sender, e) => Settings.Edit()));
      if (Settings != null)
        Settings.Target = Settings.Name = "drareno.evernote.dll";
    }

    public override bool Validate()
    {
      return true;
    }
  }
}
