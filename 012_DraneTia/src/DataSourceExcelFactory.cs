using System.Windows.Controls;
using IPSxCore;

namespace DraneTia
{
  /// <summary>
  /// Descrive una fabbrica di plugin del tipo DataSource di DraneTia.DataSourceExcel
  /// </summary>
  /// <remarks>
  /// I plugin DataSourceExcel forniscono l´implementazione del plugin di tipo DataSource per i file sorgenti di tipo Excel.
  /// </remarks>
  public class DataSourceExcelFactory : PluginFactory
  {
    static DataSourceExcelFactory()
    {
      // Instance stays null until a factory has been constructed.
      Instance = null;
    }

    /// <summary>
    /// Costruisce un oggetto DraneTia.DataSourceExcelFactory 
    /// </summary>
    public DataSourceExcelFactory()
    {
      // The most recently constructed factory becomes the shared instance.
      Instance = this;
      Description = new PluginDescription("DataSource", "DataSourceExcel", string.Empty, 1, 0);
    }

    /// <summary>
    /// Restituisce l´istanza dell´oggetto corrente
    /// </summary>
    internal static PluginFactory Instance { get; private set; }

    /// <summary>
    /// Crea un´istanza dell´oggetto DraneTia.DataSourceExcel
    /// </summary>
    /// <param name="service">Servizio associato</param>
    /// <returns>Restituisce un´istanza dell´oggetto DraneTia.DataSourceExcel</returns>
    public override Plugin CreateInstance(IService service)
    {
      // The service argument is not used; every call returns a new plugin.
      return new DataSourceExcel();
    }

    /// <summary>
    /// Crea un´istanza delle impostazioni di configurazione per l´oggetto DraneTia.DataSourceExcel
    /// </summary>
    /// <returns>Restituisce un´istanza dell´oggetto DraneTia.DataSourceExcelSettings</returns>
    public override Settings CreateSettings()
    {
      return new DataSourceExcelSettings();
    }

    /// <summary>
    /// Restituisce l'interfaccia di configurazione (passata come parametro) per il plugin DraneTia.DataSourceExcel
    /// </summary>
    /// <param name="settings">Impostazioni da usare per la configurazione del plugin DraneTia.DataSourceExcel</param>
    /// <param name="parameter">Parametri opzionali</param>
    /// <returns>Restituisce un oggetto DraneTia.DataSourceExcelControl</returns>
    public override Control CreateUserInterface(Settings settings, object parameter = null)
    {
      // If the settings are of another type, the control receives null and is left without
      // settings.
      return new DataSourceExcelControl(settings as DataSourceExcelSettings);
    }
  }
}
