using System.Windows.Controls;
using IPSxCore;

namespace DraneTia
{
  /// <summary>
  /// Fabbrica dei plugin DataSource di tipo DataSourceOdbc (liste di valori da una sorgente ODBC).
  /// </summary>
  public class DataSourceOdbcFactory : PluginFactory
  {
    public DataSourceOdbcFactory()
    {
      Instance = this;
      Description = new PluginDescription("DataSource", "DataSourceOdbc", string.Empty, 1, 0);
    }

    internal static PluginFactory Instance { get; private set; }

    public override Plugin CreateInstance(IService service)
    {
      return new DataSourceOdbc();
    }

    public override Settings CreateSettings()
    {
      return new DataSourceOdbcSettings();
    }

    public override Control CreateUserInterface(Settings settings, object parameter = null)
    {
      return new DataSourceOdbcControl(settings as DataSourceOdbcSettings);
    }
  }
}
