/*
 * Builds the connector's plugin, its settings object and its WPF screens, and stores the most
 * recently built factory in a static Instance. CreateUserInterface takes the screen name from the
 * parameter and checks it in three stages. "BrowseControl" is handled first. Next come the general
 * settings names, where the control is chosen by the settings' IconString and then by its Target
 * file name. Last is a list of named dialog screens. Anything unmatched gets
 * ConnectorDrareNoControl.
 */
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
      // Each new factory overwrites the static Instance, so it always refers to the last one
      // constructed.
      Instance = this;
      base.Description = new PluginDescription("Connector", "ConnectorDrareNo", "", 1, 0);
    }

    /// <summary>
    /// The new modifier hides an inherited Instance member. Code that reads Instance through the
    /// PluginFactory type gets the base member, not this property.
    /// </summary>
    internal static new PluginFactory Instance { get; private set; }

    /// <summary>
    /// The service argument is not used; every call returns a fresh plugin object.
    /// </summary>
    public override Plugin CreateInstance(IService service)
    {
      return new ConnectorDrareNo();
    }

    public override Settings CreateSettings()
    {
      return new ConnectorDrareNoSettings();
    }

    public override System.Windows.Controls.Control CreateUserInterface(Settings settings, object parameter = null)
    {
      // The as cast yields null when settings is some other Settings type, and that null is then
      // passed to whichever control is built.
      var connectorSettings = settings as ConnectorDrareNoSettings;
      // A null or non-string parameter becomes an empty string, which the next check treats as a
      // general settings screen.
      string screen = (parameter as string) ?? string.Empty;
      if (string.Equals(screen, "BrowseControl", StringComparison.InvariantCultureIgnoreCase))
        return new BrowseControl(connectorSettings);

      // All comparisons ignore case. An empty screen, "IPSx", "IPSxInput", "IPSxOutput",
      // "SSEditor", "Settings", "SSEditorControl" and "SettingsControl" all lead to the same
      // settings selection.
      if (string.IsNullOrEmpty(screen) || string.Equals(screen, "IPSx", StringComparison.InvariantCultureIgnoreCase) || (string.Equals(screen, "IPSxInput", StringComparison.InvariantCultureIgnoreCase) || string.Equals(screen, "IPSxOutput", StringComparison.InvariantCultureIgnoreCase)) || (string.Equals(screen, "SSEditor", StringComparison.InvariantCultureIgnoreCase) || string.Equals(screen, "Settings", StringComparison.InvariantCultureIgnoreCase) || (string.Equals(screen, "SSEditorControl", StringComparison.InvariantCultureIgnoreCase) || string.Equals(screen, "SettingsControl", StringComparison.InvariantCultureIgnoreCase))))
      {
        // This check runs before the Target lookup, so a "Cloud" icon returns
        // ConnectorDrareNoControl whatever Target holds.
        if (settings.IconString.Equals("Cloud", StringComparison.InvariantCultureIgnoreCase))
          return new ConnectorDrareNoControl(connectorSettings);
        if (!string.IsNullOrEmpty(connectorSettings?.Target))
        {
          // Target is lowercased and matched against lowercase DLL names. For example,
          // "DrareNo.Box.dll" becomes "drareno.box.dll" and returns SettingsCloud, as the Dropbox,
          // SkyDrive and GoogleDocs targets also do. An unknown Target leaves the switch without
          // returning. The screen-name checks below do not include the settings names, so control
          // reaches the final fallback.
          switch (connectorSettings.Target.ToLower())
          {
            case "drareno.dropbox.dll":
              return new SettingsCloud(connectorSettings);
            case "drareno.skydrive.dll":
              return new SettingsCloud(connectorSettings);
            case "drareno.therefore.dll":
              return new SettingsTherefore(connectorSettings);
            case "drareno.googledocs.dll":
              return new SettingsCloud(connectorSettings);
            case "drareno.sharepoint.dll":
              return new SettingsSharePoint(connectorSettings);
            case "drareno.sharepoint365.dll":
              return new SettingsSharePoint365(connectorSettings);
            case "drareno.box.dll":
              return new SettingsCloud(connectorSettings);
            case "drareno.cmis.dll":
              return new SettingsCMIS(connectorSettings);
            case "drareno.evernote.dll":
              return new SettingsEvernote(connectorSettings);
            case "drareno.filenet.dll":
              return new SettingsFileNet(connectorSettings);
            case "drareno.torrovan.dll":
              return new SettingsTorroVan(connectorSettings);
            case "drareno.torrovan10.dll":
              return new SettingsTorroVan10(connectorSettings);
            case "drareno.lanvalio.dll":
              return new SettingsLanvaLio(connectorSettings);
            case "drareno.irisxtract.dll":
              return new SettingsIRISxTract(connectorSettings);
            case "drareno.irisdocumentserver.dll":
              return new SettingsIRISDocumentServer(connectorSettings);
            case "drareno.mfiles.dll":
              return new SettingsMFiles(connectorSettings);
            case "drareno.ftp.dll":
              return new SettingsFTP(connectorSettings);
          }
        }
      }
      // Each named dialog screen is matched case-insensitively and returns a new control bound to
      // the same connectorSettings instance.
      if (string.Equals(screen, "ConnectToCMIS", StringComparison.InvariantCultureIgnoreCase))
        return new ConnectToCMIS(connectorSettings);
      if (string.Equals(screen, "ConnectToFileNet", StringComparison.InvariantCultureIgnoreCase))
        return new ConnectToFileNet(connectorSettings);
      if (string.Equals(screen, "ConnectToMFiles", StringComparison.InvariantCultureIgnoreCase))
        return new ConnectToMFiles(connectorSettings);
      if (string.Equals(screen, "ConnectToTorroVan", StringComparison.InvariantCultureIgnoreCase))
        return new ConnectToTorroVan(connectorSettings);
      if (string.Equals(screen, "ConnectToTorroVan10", StringComparison.InvariantCultureIgnoreCase))
        return new ConnectToTorroVan10(connectorSettings);
      if (string.Equals(screen, "ConnectToLanvaLio", StringComparison.InvariantCultureIgnoreCase))
        return new ConnectToLanvaLio(connectorSettings);
      if (string.Equals(screen, "ConnectToIRISxTract", StringComparison.InvariantCultureIgnoreCase))
        return new ConnectToIRISxTract(connectorSettings);
      // The "ConnectToIRISDocumentServer" screen name maps to the ConnectToBRAROZODocumentServer
      // class, so a search for the screen name will not find the class by the same name.
      if (string.Equals(screen, "ConnectToIRISDocumentServer", StringComparison.InvariantCultureIgnoreCase))
        return new ConnectToBRAROZODocumentServer(connectorSettings);
      if (string.Equals(screen, "ConnectToSharePoint", StringComparison.InvariantCultureIgnoreCase))
        return new ConnectToSharePoint(connectorSettings);
      if (string.Equals(screen, "ConnectToSharePoint365", StringComparison.InvariantCultureIgnoreCase))
        return new ConnectToSharePoint365(connectorSettings);
      if (string.Equals(screen, "ConnectToTherefore", StringComparison.InvariantCultureIgnoreCase))
        return new ConnectToTherefore(connectorSettings);
      if (string.Equals(screen, "ConnectToFTP", StringComparison.InvariantCultureIgnoreCase))
        return new ConnectToFTP(connectorSettings);
      if (string.Equals(screen, "ConnectToFTPS", StringComparison.InvariantCultureIgnoreCase))
        return new ConnectToFTPS(connectorSettings);
      if (string.Equals(screen, "ConnectToSFTP", StringComparison.InvariantCultureIgnoreCase))
        return new ConnectToSFTP(connectorSettings);
      if (string.Equals(screen, "SiteSelection", StringComparison.InvariantCultureIgnoreCase))
        return new SiteSelection(connectorSettings);
      if (string.Equals(screen, "DatabaseSelection", StringComparison.InvariantCultureIgnoreCase))
        return new DatabaseSelection(connectorSettings);
      if (string.Equals(screen, "FolderSelection", StringComparison.InvariantCultureIgnoreCase))
        return new FolderSelection(connectorSettings);
      if (string.Equals(screen, "FolderSelection2", StringComparison.InvariantCultureIgnoreCase))
        return new FolderSelection2(connectorSettings);
      // ObjectTypeSelection and InputObjectTypeSelection build the same class. Only the boolean
      // differs: true here and false for the input variant.
      if (string.Equals(screen, "ObjectTypeSelection", StringComparison.InvariantCultureIgnoreCase))
        return new ObjectTypeSelection(connectorSettings, true);
      if (string.Equals(screen, "ConflictBehavior", StringComparison.InvariantCultureIgnoreCase))
        return new ConflictBehavior(connectorSettings);
      if (string.Equals(screen, "InputObjectTypeSelection", StringComparison.InvariantCultureIgnoreCase))
        return new ObjectTypeSelection(connectorSettings, false);
      if (string.Equals(screen, "ObjectClassSelection", StringComparison.InvariantCultureIgnoreCase))
        return new ObjectClassSelection(connectorSettings);
      if (string.Equals(screen, "FieldsSelection", StringComparison.InvariantCultureIgnoreCase))
        return new FieldsSelection(connectorSettings);
      if (string.Equals(screen, "ConnectToCloud", StringComparison.InvariantCultureIgnoreCase))
        return new ConnectToCloud(connectorSettings);
      // This fallback returns the control for any unrecognised screen name, and also for a
      // settings screen whose Target is empty or not in the switch.
      return new ConnectorDrareNoControl(connectorSettings);
    }
  }
}
