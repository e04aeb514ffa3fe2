using System;
using System.Windows;
using System.Windows.Controls;
using IPSxCore;

namespace DraneTia
{
  public class ConnectorDrareNoFactory : PluginFactory
  {
    public ConnectorDrareNoFactory()
    {
      // The static Instance always points to the most recently constructed factory, so building a
      // second factory replaces the first one for any code that reads Instance.
      Instance = this;
      base.Description = new PluginDescription("Connector", "ConnectorDrareNo", "", 1, 0);
    }

    /// <summary>
    /// The "new" modifier hides the base Instance rather than overriding it, so code that reads
    /// Instance through the PluginFactory type does not see this property.
    /// </summary>
    internal static new PluginFactory Instance { get; private set; }

    /// <summary>
    /// The service argument is ignored; every call returns a new connector with no shared state.
    /// </summary>
    public override Plugin CreateInstance(IService service)
    {
      return new ConnectorDrareNo();
    }

    public override Settings CreateSettings()
    {
      return new ConnectorDrareNoSettings();
    }

    /// <summary>
    /// Parameter names a screen and is compared case-insensitively; a non-string parameter counts
    /// as empty. The settings passed in may fail the cast, in which case each screen receives null.
    /// </summary>
    public override System.Windows.Controls.Control CreateUserInterface(Settings settings, object parameter = null)
    {
      var settings1 = settings as ConnectorDrareNoSettings;
      string str = (parameter as string) ?? string.Empty;
      if (string.Equals(str, "BrowseControl", StringComparison.InvariantCultureIgnoreCase))
        return new BrowseControl(settings1);

      // An empty or null parameter, and the general screen names, all select the main settings
      // screen; unmatched names fall through to the specific screen checks below and finally to
      // the default control.
      if (string.IsNullOrEmpty(str) || string.Equals(str, "IPSx", StringComparison.InvariantCultureIgnoreCase) || (string.Equals(str, "IPSxInput", StringComparison.InvariantCultureIgnoreCase) || string.Equals(str, "IPSxOutput", StringComparison.InvariantCultureIgnoreCase)) || (string.Equals(str, "SSEditor", StringComparison.InvariantCultureIgnoreCase) || string.Equals(str, "Settings", StringComparison.InvariantCultureIgnoreCase) || (string.Equals(str, "SSEditorControl", StringComparison.InvariantCultureIgnoreCase) || string.Equals(str, "SettingsControl", StringComparison.InvariantCultureIgnoreCase))))
      {
        // This reads settings directly, not the cast result, so a null settings object throws here
        // even though the checks below tolerate a failed cast with "?.".
        if (settings.IconString.Equals("Cloud", StringComparison.InvariantCultureIgnoreCase))
          return new ConnectorDrareNoControl(settings1);
        // A missing Target, or one not listed below, leaves this block without returning and ends
        // at the default control at the end of the method.
        if (!string.IsNullOrEmpty(settings1?.Target))
        {
          // Target is matched as a lower-cased file name, so any casing of a listed name selects
          // the same screen. Dropbox, SkyDrive, Google Docs and Box share one cloud screen.
          switch (settings1.Target.ToLower())
          {
            case "drareno.dropbox.dll":
              return new SettingsCloud(settings1);
            case "drareno.skydrive.dll":
              return new SettingsCloud(settings1);
            case "drareno.therefore.dll":
              return new SettingsTherefore(settings1);
            case "drareno.googledocs.dll":
              return new SettingsCloud(settings1);
            case "drareno.sharepoint.dll":
              return new SettingsSharePoint(settings1);
            case "drareno.sharepoint365.dll":
              return new SettingsSharePoint365(settings1);
            case "drareno.box.dll":
              return new SettingsCloud(settings1);
            case "drareno.cmis.dll":
              return new SettingsCMIS(settings1);
            case "drareno.evernote.dll":
              return new SettingsEvernote(settings1);
            case "drareno.filenet.dll":
              return new SettingsFileNet(settings1);
            case "drareno.torrovan.dll":
              return new SettingsTorroVan(settings1);
            case "drareno.torrovan10.dll":
              return new SettingsTorroVan10(settings1);
            case "drareno.lanvalio.dll":
              return new SettingsLanvaLio(settings1);
            case "drareno.irisxtract.dll":
              return new SettingsIRISxTract(settings1);
            case "drareno.irisdocumentserver.dll":
              return new SettingsIRISDocumentServer(settings1);
            case "drareno.mfiles.dll":
              return new SettingsMFiles(settings1);
            case "drareno.ftp.dll":
              return new SettingsFTP(settings1);
          }
        }
      }
      if (string.Equals(str, "ConnectToCMIS", StringComparison.InvariantCultureIgnoreCase))
        return new ConnectToCMIS(settings1);
      if (string.Equals(str, "ConnectToFileNet", StringComparison.InvariantCultureIgnoreCase))
        return new ConnectToFileNet(settings1);
      if (string.Equals(str, "ConnectToMFiles", StringComparison.InvariantCultureIgnoreCase))
        return new ConnectToMFiles(settings1);
      if (string.Equals(str, "ConnectToTorroVan", StringComparison.InvariantCultureIgnoreCase))
        return new ConnectToTorroVan(settings1);
      if (string.Equals(str, "ConnectToTorroVan10", StringComparison.InvariantCultureIgnoreCase))
        return new ConnectToTorroVan10(settings1);
      if (string.Equals(str, "ConnectToLanvaLio", StringComparison.InvariantCultureIgnoreCase))
        return new ConnectToLanvaLio(settings1);
      if (string.Equals(str, "ConnectToIRISxTract", StringComparison.InvariantCultureIgnoreCase))
        return new ConnectToIRISxTract(settings1);
      if (string.Equals(str, "ConnectToIRISDocumentServer", StringComparison.InvariantCultureIgnoreCase))
        return new ConnectToBRAROZODocumentServer(settings1);
      if (string.Equals(str, "ConnectToSharePoint", StringComparison.InvariantCultureIgnoreCase))
        return new ConnectToSharePoint(settings1);
      if (string.Equals(str, "ConnectToSharePoint365", StringComparison.InvariantCultureIgnoreCase))
        return new ConnectToSharePoint365(settings1);
      if (string.Equals(str, "ConnectToTherefore", StringComparison.InvariantCultureIgnoreCase))
        return new ConnectToTherefore(settings1);
      if (string.Equals(str, "ConnectToFTP", StringComparison.InvariantCultureIgnoreCase))
        return new ConnectToFTP(settings1);
      if (string.Equals(str, "ConnectToFTPS", StringComparison.InvariantCultureIgnoreCase))
        return new ConnectToFTPS(settings1);
      if (string.Equals(str, "ConnectToSFTP", StringComparison.InvariantCultureIgnoreCase))
        return new ConnectToSFTP(settings1);
      if (string.Equals(str, "SiteSelection", StringComparison.InvariantCultureIgnoreCase))
        return new SiteSelection(settings1);
      if (string.Equals(str, "DatabaseSelection", StringComparison.InvariantCultureIgnoreCase))
        return new DatabaseSelection(settings1);
      if (string.Equals(str, "FolderSelection", StringComparison.InvariantCultureIgnoreCase))
        return new FolderSelection(settings1);
      if (string.Equals(str, "FolderSelection2", StringComparison.InvariantCultureIgnoreCase))
        return new FolderSelection2(settings1);
      // The same control serves the output and input type screens; the second argument separates
      // the two.
      if (string.Equals(str, "ObjectTypeSelection", StringComparison.InvariantCultureIgnoreCase))
        return new ObjectTypeSelection(settings1, true);
      if (string.Equals(str, "ConflictBehavior", StringComparison.InvariantCultureIgnoreCase))
        return new ConflictBehavior(settings1);
      if (string.Equals(str, "InputObjectTypeSelection", StringComparison.InvariantCultureIgnoreCase))
        return new ObjectTypeSelection(settings1, false);
      if (string.Equals(str, "ObjectClassSelection", StringComparison.InvariantCultureIgnoreCase))
        return new ObjectClassSelection(settings1);
      if (string.Equals(str, "FieldsSelection", StringComparison.InvariantCultureIgnoreCase))
        return new FieldsSelection(settings1);
      if (string.Equals(str, "ConnectToCloud", StringComparison.InvariantCultureIgnoreCase))
        return new ConnectToCloud(settings1);
      // This is the fallback for unknown screen names and for the main screen when no target is
      // set or recognized.
      return new ConnectorDrareNoControl(settings1);
    }
  }
}
