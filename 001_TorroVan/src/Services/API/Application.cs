using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;



namespace TorroVan.Services.API
{
	// ---------------------------------------------------------------------------
	//  Proxy-side implementation of service 'Application'
	// ---------------------------------------------------------------------------
	/// <summary>
	/// Service provides multi database operation
	/// </summary>
	public class Application 
	{	
		/// <summary>
		/// Holder for static calls only.
		/// </summary>
		private Application()
		{
		}



		/// <summary>
		/// Import zip to the database
		/// </summary>
		public static void ImportFromZip(MApplicationImport options_, Connection connection_)
		{
			// Import goes out as a multipart POST, so the options can carry the zip file as well
			// as its settings.
			connection_.SendPostMultipart<object>("/database/code({database})/application/import", new string[0], new IMessage[0] {}, options_);
		}
		
    		
		/// <summary>
		/// Export is a POST, not a GET, so the options travel in the body; the zip comes back as
		/// binary data.
		/// </summary>
		public static BinaryData ExportToZip(MApplicationExportOptions options_, Connection connection_)
		{
			return connection_.SendPost<BinaryData>("/database/code({database})/application/export", new string[0], new IMessage[0] {}, options_);
		}
		
    		
		/// <summary>
		/// Return the startup page
		/// </summary>
		public static MString GetStartupPage(Connection connection_)
		{
			return connection_.SendGet<MString>("/database/code({database})/application/startuppage", new string[0], new IMessage[0] {}, new string[0] {}, new IMessage[0] {});
		}
		
    		
		/// <summary>
		/// Import a license
		/// </summary>
		public static void ImportLicense(BinaryData inputFile_, Connection connection_)
		{
			// The license file is uploaded with PUT to the same path that GetLicense reads with
			// GET.
			connection_.SendPutFile<object>("/database/code({database})/application/license", new string[0], new IMessage[0] {}, inputFile_);
		}
		
    		
		/// <summary>
		/// Returns a license's request, from spec :
		/// To obtain a new license, you must contact your provider so that they can create it.
		/// They will need a hardware fingerprint identifying your computer, as well as the number of your Server Key. The Request to Obtain a License method of the Application interface provides this information. 
		/// </summary>
		public static BinaryData GetLicenseRequest(Connection connection_)
		{
			// Returns binary request data to hand to the provider; nothing here interprets it.
			return connection_.SendGet<BinaryData>("/database/code({database})/application/licenserequest", new string[0], new IMessage[0] {}, new string[0] {}, new IMessage[0] {});
		}
		
    		
		/// <summary>
		/// Returns the current license, a .license file
		/// </summary>
		public static BinaryData GetLicense(Connection connection_)
		{
			return connection_.SendGet<BinaryData>("/database/code({database})/application/license", new string[0], new IMessage[0] {}, new string[0] {}, new IMessage[0] {});
		}
	}
}
