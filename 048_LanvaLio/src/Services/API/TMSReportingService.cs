using System.Threading.Tasks;
using LanvaLio.Connection;
using LanvaLio.Messages;

namespace LanvaLio.Services.API {
	/// <summary>
	/// TMS Reporting API service
	///
	/// This class SHOULD NOT be instancied.
	/// Please use corresponding method in <see cref="SincroneServices"/> and <see cref="AsincroneServices"/>
	///
	/// ------------- ATTENTION -------------
	/// This file is machine generated, do not change it until you're really aware what you do...
	/// Any manual modification will be lost unless you regenerate file while keeping your modifications elsewhere in the code...
	/// ------------- ATTENTION -------------
	/// </summary>
	internal sealed class TMSReportingService : ITMSReportingService, IService {
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="pConnection">Connection instance to the server</param>
		public TMSReportingService(IConnection pConnection) {
			// The connection is fixed per instance, and both reporting calls use it.
			this.Connection = pConnection;
		}

		/// <summary>
		/// Connection instance to the server
		/// </summary>
		public IConnection Connection { get; }

		/// <summary>
		/// Load reporting service status
		/// </summary>
		public MTMSReportingServiceInfo LoadStatus() {
			// A read-only status query with no path or query parameters beyond the
			// connection-supplied {database}.
			return Connection.SendGet<MTMSReportingServiceInfo>( "/database/code({database})/tmsreporting/status", new string[0], new IMessage[0], new string[0], new IMessage[0] );
		}

		/// <summary>
		/// Load reporting service status
		/// </summary>
		public Task<MTMSReportingServiceInfo> LoadStatusAsync() {
			return Connection.SendGetAsync<MTMSReportingServiceInfo>( "/database/code({database})/tmsreporting/status", new string[0], new IMessage[0], new string[0], new IMessage[0] );
		}

		/// <summary>
		/// Trigger immediate activity report
		/// </summary>
		public void TriggerReport( MTMSReportingRequest pParams ) {
			// A POST with pParams as the body. The reply is typed object and ignored, so the call
			// returns once the server accepts the request.
			Connection.SendPost<object>( "/database/code({database})/tmsreporting/report", new string[0], new IMessage[0], pParams );
		}

		/// <summary>
		/// Trigger immediate activity report
		/// </summary>
		public Task TriggerReportAsync( MTMSReportingRequest pParams ) {
			// The returned task completes with the request, not with any report result, since
			// nothing is read from the reply.
			return Connection.SendPostAsync<object>( "/database/code({database})/tmsreporting/report", new string[0], new IMessage[0], pParams );
		}

	}
}
