using System.Windows.Input;
using RenvaVel;

namespace DraneTia
{
  /// <summary>The CMIS target's settings page: Save As writes its configuration, Settings opens the wizard.</summary>
  public partial class SettingsCMIS : WizardPageControl
  {
    public ConnectorDrareNoSettings Settings { get; set; }

    public SettingsCMIS(ConnectorDrareNoSettings settings)
    {
      Settings = settings;
      DataContext = settings;
      InitializeComponent();
      CommandBindings.Add(new CommandBinding(Commands.LocationSaveAs.Command, (sender, e) => Settings.SaveAs()));
      CommandBindings.Add(new CommandBinding(Commands.LocationSettings.Command, (sender, e) => Settings.Edit()));
      if (Settings != null)
        Settings.Target = Settings.Name = "drareno.cmis.dll";
    }

    public override bool Validate()
    {
      return true;
    }
  }
}
