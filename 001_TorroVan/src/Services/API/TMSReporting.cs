using System.Runtime.Serialization.Json;
using System.Web;
using TorroVan.LowLevel;
using TorroVan.Messages;

namespace TorroVan.Services.API
{
  /// <summary>
  /// Static gateway to the reporting endpoints of a database.
  /// </summary>
  public class TMSReporting
  {
    private TMSReporting()
    {
      // No instances of this class.
    }

    /// <summary>
    /// Sends a request to get the informations on the TMS reporting for a certain database.
    /// </summary>
    /// <param name="connection_">Data needed to send http request</param>
    /// <returns>Requested information of a TMS reporting</returns>
    public static MTMSReportingServiceInfo LoadStatus( Connection connection_ )
    {
      // This call only reads the status and sends no parameters.
      return connection_.SendGet<MTMSReportingServiceInfo>( "/database/code({database})/tmsreporting/status", new string[ 0 ], new IMessage[ 0 ], new string[ 0 ], new IMessage[ 0 ] );
    }

    /// <summary>
    /// Sends a request to trigger the server endpoint to regenerate a report TMS on the server.
    /// </summary>
    /// <param name="params_">Report definition</param>
    /// <param name="connection_">Data needed to send http request</param>
    public static void TriggerReport( MTMSReportingRequest params_, Connection connection_ )
    {
      // This call only starts the report on the server. Nothing is returned, so progress has to be
      // read back through LoadStatus.
      connection_.SendPost<object>( "/database/code({database})/tmsreporting/report", new string[ 0 ], new IMessage[ 0 ], params_ );
    }
  }
}
