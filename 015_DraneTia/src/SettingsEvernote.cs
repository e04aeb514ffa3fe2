namespace DraneTia
{
  /// <summary>The Evernote target's settings page: the CMIS page's, on the Evernote connector.</summary>
  public class SettingsEvernote : SettingsCMIS
  {
    public SettingsEvernote(ConnectorDrareNoSettings settings) : base(settings)
    {
      if (Settings != null)
        Settings.Target = Settings.Name = "drareno.evernote.dll";
    }
  }
}
