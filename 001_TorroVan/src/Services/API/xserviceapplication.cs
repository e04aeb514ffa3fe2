/*
 * Gives static access to the server's service application resources and to the two kinds of child
 * resources nested under each application: versions and master data tables. Each method makes one
 * request through the passed connection. Child calls put the parent application's code first in
 * the path and the child's code second, so both must be supplied in that order in the name and
 * value arrays. Searches send criteria and a format value as GET query values, and updates post
 * data bodies. Creating children uses a multipart POST, table files are uploaded with a file PUT,
 * and downloads come back as binary data.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using TorroVan.LowLevel;
using TorroVan.Types;
using TorroVan.Services;
namespace TorroVan.Services.API
{
	/// <summary>
	/// XServiceApplication REST service.
	/// </summary>
	public class XServiceApplication
	{
		/// <summary>
		/// Private constructor, so the class is never instantiated and serves only to group static
		/// calls.
		/// </summary>
		private XServiceApplication()
		{
		}

		///
		/// <summary>
		/// Search by criteria for XServiceApplication.
		/// </summary>
		public static System.Collections.Generic.IList<TorroVan.Messages.MXServiceApplicationInfo> Search( TorroVan.Messages.MXServiceApplicationSearchCriteria criteria_, TorroVan.LowLevel.Connection connection_)
		{
			// Search and Count share this path and criteria. Format info returns a list of info
			// records, while count returns a single integer.
			return connection_.SendGet<System.Collections.Generic.IList<TorroVan.Messages.MXServiceApplicationInfo>>("/database/code({database})/xserviceapplication", new string[] {}, new TorroVan.LowLevel.IMessage[] {}, new string[] {"format", "criteria"}, new TorroVan.LowLevel.IMessage[] {new TorroVan.Messages.MCode("info"), criteria_});
		}

		///
		/// <summary>
		/// Count the  XServiceApplication(s) which satisfy the given criteria.
		/// </summary>
		public static TorroVan.Messages.MInteger Count( TorroVan.Messages.MXServiceApplicationSearchCriteria criteria_, TorroVan.LowLevel.Connection connection_)
		{
			// Identical to the Search request except for the format value count, so one criteria
			// object can be passed to both.
			return connection_.SendGet<TorroVan.Messages.MInteger>("/database/code({database})/xserviceapplication", new string[] {}, new TorroVan.LowLevel.IMessage[] {}, new string[] {"format", "criteria"}, new TorroVan.LowLevel.IMessage[] {new TorroVan.Messages.MCode("count"), criteria_});
		}

		///
		/// <summary>
		/// Create a XServiceApplication.
		/// </summary>
		public static TorroVan.Messages.MCode Create( TorroVan.Messages.MXServiceApplicationCreateData data_, TorroVan.LowLevel.Connection connection_)
		{
			// Posts the create data to the collection path itself and reads the reply as a code,
			// the message type that Load and the other per-application calls take in their path.
			return connection_.SendPost<TorroVan.Messages.MCode>("/database/code({database})/xserviceapplication", new string[] {}, new TorroVan.LowLevel.IMessage[] {}, data_);
		}

		///
		/// <summary>
		/// Load an single XServiceApplication.
		/// </summary>
		public static TorroVan.Messages.MXServiceApplicationInfo Load( TorroVan.Messages.MCode xserviceapplication_, TorroVan.LowLevel.Connection connection_)
		{
			// No query values are sent, so there is no format choice; the reply is read as an info
			// record.
			return connection_.SendGet<TorroVan.Messages.MXServiceApplicationInfo>("/database/code({database})/xserviceapplication/code({xserviceapplication})", new string[] {"xserviceapplication"}, new TorroVan.LowLevel.IMessage[] {xserviceapplication_}, new string[] {}, new TorroVan.LowLevel.IMessage[] {});
		}

		///
		/// <summary>
		/// Update an XServiceApplication.
		/// </summary>
		public static void Update( TorroVan.Messages.MCode xserviceapplication_, TorroVan.Messages.MXServiceApplicationUpdateData data_, TorroVan.LowLevel.Connection connection_)
		{
			// The update is a POST to an update action segment, not a PUT on the resource path,
			// and the update data is the body.
			connection_.SendPost<System.Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/update", new string[] {"xserviceapplication"}, new TorroVan.LowLevel.IMessage[] {xserviceapplication_}, data_);
		}

		///
		/// <summary>
		/// Desactivate an XServiceApplication.
		/// </summary>
		public static void Desactivate( TorroVan.Messages.MCode xserviceapplication_, TorroVan.LowLevel.Connection connection_)
		{
			// Sends no body; the desactivate segment alone selects the action, and Reactivate
			// mirrors it with the reactivate segment.
			connection_.SendPost<System.Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/desactivate", new string[] {"xserviceapplication"}, new TorroVan.LowLevel.IMessage[] {xserviceapplication_}, null);
		}

		///
		/// <summary>
		/// Reactivate an XServiceApplication.
		/// </summary>
		public static void Reactivate( TorroVan.Messages.MCode xserviceapplication_, TorroVan.LowLevel.Connection connection_)
		{
			// A body-less POST like Desactivate; nothing is read back.
			connection_.SendPost<System.Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/reactivate", new string[] {"xserviceapplication"}, new TorroVan.LowLevel.IMessage[] {xserviceapplication_}, null);
		}

		///
		/// <summary>
		/// Delete an XServiceApplication.
		/// </summary>
		public static void Delete( TorroVan.Messages.MCode xserviceapplication_, TorroVan.LowLevel.Connection connection_)
		{
			// Sends a DELETE on the same path that Load reads from.
			connection_.SendDelete<System.Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})", new string[] {"xserviceapplication"}, new TorroVan.LowLevel.IMessage[] {xserviceapplication_});
		}

		///
		/// <summary>
		/// Search for XSAVersion linked to a XSA.
		/// </summary>
		public static System.Collections.Generic.IList<TorroVan.Messages.MXSAVersionInfo> SearchVersions( TorroVan.Messages.MCode xserviceapplication_, TorroVan.Messages.MXSAVersionSearchCriteria criteria_, TorroVan.LowLevel.Connection connection_)
		{
			// Versions sit under the application's path. The application code fills the first
			// placeholder, and the format and criteria go as query values, as in the top-level
			// Search.
			return connection_.SendGet<System.Collections.Generic.IList<TorroVan.Messages.MXSAVersionInfo>>("/database/code({database})/xserviceapplication/code({xserviceapplication})/version", new string[] {"xserviceapplication"}, new TorroVan.LowLevel.IMessage[] {xserviceapplication_}, new string[] {"format", "criteria"}, new TorroVan.LowLevel.IMessage[] {new TorroVan.Messages.MCode("info"), criteria_});
		}

		///
		/// <summary>
		/// Count the XSAVersion(s) linked to a XSA which satisfy the given criteria.
		/// </summary>
		public static TorroVan.Messages.MInteger CountVersions( TorroVan.Messages.MCode xserviceapplication_, TorroVan.Messages.MXSAVersionSearchCriteria criteria_, TorroVan.LowLevel.Connection connection_)
		{
			// Same request as SearchVersions but with format count, so the reply is an integer.
			return connection_.SendGet<TorroVan.Messages.MInteger>("/database/code({database})/xserviceapplication/code({xserviceapplication})/version", new string[] {"xserviceapplication"}, new TorroVan.LowLevel.IMessage[] {xserviceapplication_}, new string[] {"format", "criteria"}, new TorroVan.LowLevel.IMessage[] {new TorroVan.Messages.MCode("count"), criteria_});
		}

		///
		/// <summary>
		/// Create XSAVersion linked to a XSA.
		/// </summary>
		public static TorroVan.Messages.MCode CreateVersion( TorroVan.Messages.MCode xserviceapplication_, TorroVan.Messages.MXSAVersionCreateData data_, TorroVan.LowLevel.Connection connection_)
		{
			// Uses SendPostMultipart rather than SendPost, so the create data is sent as a
			// multipart body; the reply is read as a code.
			return connection_.SendPostMultipart<TorroVan.Messages.MCode>("/database/code({database})/xserviceapplication/code({xserviceapplication})/version", new string[] {"xserviceapplication"}, new TorroVan.LowLevel.IMessage[] {xserviceapplication_}, data_);
		}

		///
		/// <summary>
		/// Load XSAVersion linked to a XSA.
		/// </summary>
		public static TorroVan.Messages.MXSAVersionInfo LoadVersion( TorroVan.Messages.MCode xserviceapplication_, TorroVan.Messages.MCode xsaversion_, TorroVan.LowLevel.Connection connection_)
		{
			// Two placeholders are filled by position, the application code first and the version
			// code second. Swapping them in the values array would address a different resource.
			return connection_.SendGet<TorroVan.Messages.MXSAVersionInfo>("/database/code({database})/xserviceapplication/code({xserviceapplication})/version/code({xsaversion})", new string[] {"xserviceapplication","xsaversion"}, new TorroVan.LowLevel.IMessage[] {xserviceapplication_,xsaversion_}, new string[] {}, new TorroVan.LowLevel.IMessage[] {});
		}

		///
		/// <summary>
		/// Download XSAVersion linked to a XSA.
		/// </summary>
		public static TorroVan.Types.BinaryData DownloadVersion( TorroVan.Messages.MCode xserviceapplication_, TorroVan.Messages.MCode xsaversion_, TorroVan.LowLevel.Connection connection_)
		{
			// Appends a file segment to the version path and reads the reply as binary data
			// instead of a message.
			return connection_.SendGet<TorroVan.Types.BinaryData>("/database/code({database})/xserviceapplication/code({xserviceapplication})/version/code({xsaversion})/file", new string[] {"xserviceapplication","xsaversion"}, new TorroVan.LowLevel.IMessage[] {xserviceapplication_,xsaversion_}, new string[] {}, new TorroVan.LowLevel.IMessage[] {});
		}

		///
		/// <summary>
		/// Delete XSAVersion linked to a XSA.
		/// </summary>
		public static void DeleteVersion( TorroVan.Messages.MCode xserviceapplication_, TorroVan.Messages.MCode xsaversion_, TorroVan.LowLevel.Connection connection_)
		{
			// Sends a DELETE on the path that LoadVersion reads; the parent application code is
			// still required.
			connection_.SendDelete<System.Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/version/code({xsaversion})", new string[] {"xserviceapplication","xsaversion"}, new TorroVan.LowLevel.IMessage[] {xserviceapplication_,xsaversion_});
		}

		///
		/// <summary>
		/// Search XSAMasterDataTable used in XSAVersion linked to a XSA.
		/// </summary>
		public static System.Collections.Generic.IList<TorroVan.Messages.MXSAMasterDataTableInfo> SearchMasterDataTables( TorroVan.Messages.MCode xserviceapplication_, TorroVan.Messages.MXSAMasterDataTableSearchCriteria criteria_, TorroVan.LowLevel.Connection connection_)
		{
			// Master data tables live under the mdt segment of the application path and follow the
			// same search, count, create, load and delete pattern as versions.
			return connection_.SendGet<System.Collections.Generic.IList<TorroVan.Messages.MXSAMasterDataTableInfo>>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt", new string[] {"xserviceapplication"}, new TorroVan.LowLevel.IMessage[] {xserviceapplication_}, new string[] {"format", "criteria"}, new TorroVan.LowLevel.IMessage[] {new TorroVan.Messages.MCode("info"), criteria_});
		}

		///
		/// <summary>
		/// Count the XSAMasterDataTable(s) used in XSAVersion linked to a XSA which satisfy the given criteria.
		/// </summary>
		public static TorroVan.Messages.MInteger CountMasterDataTables( TorroVan.Messages.MCode xserviceapplication_, TorroVan.Messages.MXSAMasterDataTableSearchCriteria criteria_, TorroVan.LowLevel.Connection connection_)
		{
			// Format count on the same mdt path and criteria as SearchMasterDataTables, returning
			// an integer.
			return connection_.SendGet<TorroVan.Messages.MInteger>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt", new string[] {"xserviceapplication"}, new TorroVan.LowLevel.IMessage[] {xserviceapplication_}, new string[] {"format", "criteria"}, new TorroVan.LowLevel.IMessage[] {new TorroVan.Messages.MCode("count"), criteria_});
		}

		///
		/// <summary>
		/// Create XSAMasterDataTable linked to a XSA.
		/// </summary>
		public static TorroVan.Messages.MCode CreateMasterDataTable( TorroVan.Messages.MCode xserviceapplication_, TorroVan.Messages.MXSAMasterDataTableCreateData data_, TorroVan.LowLevel.Connection connection_)
		{
			// A multipart POST like CreateVersion, with the reply read as a code.
			return connection_.SendPostMultipart<TorroVan.Messages.MCode>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt", new string[] {"xserviceapplication"}, new TorroVan.LowLevel.IMessage[] {xserviceapplication_}, data_);
		}

		///
		/// <summary>
		/// Load XSAMasterDataTable used in XSAVersion linked to a XSA.
		/// </summary>
		public static TorroVan.Messages.MXSAMasterDataTableInfo LoadMasterDataTable( TorroVan.Messages.MCode xserviceapplication_, TorroVan.Messages.MCode xsamasterdatatable_, TorroVan.LowLevel.Connection connection_)
		{
			// Loads one table's info record; both codes are bound by position, as in LoadVersion.
			return connection_.SendGet<TorroVan.Messages.MXSAMasterDataTableInfo>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt/code({xsamasterdatatable})", new string[] {"xserviceapplication","xsamasterdatatable"}, new TorroVan.LowLevel.IMessage[] {xserviceapplication_,xsamasterdatatable_}, new string[] {}, new TorroVan.LowLevel.IMessage[] {});
		}

		///
		/// <summary>
		/// Update XSAMasterDataTable used in XSAVersion linked to a XSA.
		/// </summary>
		public static void UpdateMasterDataTable( TorroVan.Messages.MCode xserviceapplication_, TorroVan.Messages.MCode xsamasterdatatable_, TorroVan.Messages.MXSAMasterDataTableUpdateData data_, TorroVan.LowLevel.Connection connection_)
		{
			// The update goes to an update action segment, as for the application itself, with the
			// update data as the POST body.
			connection_.SendPost<System.Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt/code({xsamasterdatatable})/update", new string[] {"xserviceapplication","xsamasterdatatable"}, new TorroVan.LowLevel.IMessage[] {xserviceapplication_,xsamasterdatatable_}, data_);
		}

		///
		/// <summary>
		/// Upload XSAMasterDataTable original file used in XSAVersion linked to a XSA.
		/// </summary>
		public static void UploadMasterDataTableOriginal( TorroVan.Messages.MCode xserviceapplication_, TorroVan.Messages.MCode xsamasterdatatable_, TorroVan.Types.BinaryData inputFile_, TorroVan.LowLevel.Connection connection_)
		{
			// SendPutFile sends the binary input as the body of a PUT to the original sub-path;
			// the reply is ignored.
			connection_.SendPutFile<System.Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt/code({xsamasterdatatable})/original", new string[] {"xserviceapplication","xsamasterdatatable"}, new TorroVan.LowLevel.IMessage[] {xserviceapplication_,xsamasterdatatable_}, inputFile_);
		}

		///
		/// <summary>
		/// Download XSAMasterDataTable original file used in XSAVersion linked to a XSA.
		/// </summary>
		public static TorroVan.Types.BinaryData DownloadMasterDataTableOriginal( TorroVan.Messages.MCode xserviceapplication_, TorroVan.Messages.MCode xsamasterdatatable_, TorroVan.LowLevel.Connection connection_)
		{
			// Reads the file under the original sub-path, the same path the original upload writes
			// to.
			return connection_.SendGet<TorroVan.Types.BinaryData>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt/code({xsamasterdatatable})/original", new string[] {"xserviceapplication","xsamasterdatatable"}, new TorroVan.LowLevel.IMessage[] {xserviceapplication_,xsamasterdatatable_}, new string[] {}, new TorroVan.LowLevel.IMessage[] {});
		}

		///
		/// <summary>
		/// Upload XSAMasterDataTable compiled file used in XSAVersion linked to a XSA.
		/// </summary>
		public static void UploadMasterDataTableCompiled( TorroVan.Messages.MCode xserviceapplication_, TorroVan.Messages.MCode xsamasterdatatable_, TorroVan.Types.BinaryData inputFile_, TorroVan.LowLevel.Connection connection_)
		{
			// Same kind of PUT as the original upload but to the compiled sub-path, so the two
			// uploads target different paths on the same table.
			connection_.SendPutFile<System.Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt/code({xsamasterdatatable})/compiled", new string[] {"xserviceapplication","xsamasterdatatable"}, new TorroVan.LowLevel.IMessage[] {xserviceapplication_,xsamasterdatatable_}, inputFile_);
		}

		///
		/// <summary>
		/// Download XSAMasterDataTable compiled file used in XSAVersion linked to a XSA.
		/// </summary>
		public static TorroVan.Types.BinaryData DownloadMasterDataTableCompiled( TorroVan.Messages.MCode xserviceapplication_, TorroVan.Messages.MCode xsamasterdatatable_, TorroVan.LowLevel.Connection connection_)
		{
			// Downloads from the compiled sub-path, pairing with UploadMasterDataTableCompiled on
			// the identical path.
			return connection_.SendGet<TorroVan.Types.BinaryData>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt/code({xsamasterdatatable})/compiled", new string[] {"xserviceapplication","xsamasterdatatable"}, new TorroVan.LowLevel.IMessage[] {xserviceapplication_,xsamasterdatatable_}, new string[] {}, new TorroVan.LowLevel.IMessage[] {});
		}

		///
		/// <summary>
		/// Delete XSAMasterDataTable used in XSAVersion linked to a XSA.
		/// </summary>
		public static void DeleteMasterDataTable( TorroVan.Messages.MCode xserviceapplication_, TorroVan.Messages.MCode xsamasterdatatable_, TorroVan.LowLevel.Connection connection_)
		{
			// Sends a DELETE on the table's own path, without the original or compiled suffix.
			connection_.SendDelete<System.Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt/code({xsamasterdatatable})", new string[] {"xserviceapplication","xsamasterdatatable"}, new TorroVan.LowLevel.IMessage[] {xserviceapplication_,xsamasterdatatable_});
		}
	}
}
