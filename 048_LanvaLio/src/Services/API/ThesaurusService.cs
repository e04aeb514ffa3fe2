using System.Collections.Generic;
using System.Threading.Tasks;
using LanvaLio.Connection;
using LanvaLio.Messages;

namespace LanvaLio.Services.API {
	/// <summary>
	/// Thesaurus API service
	/// Configures and implements document classification using corporate thesarurus
	///
	/// This class SHOULD NOT be instancied.
	/// Please use corresponding method in <see cref="SincroneServices"/> and <see cref="AsincroneServices"/>
	///
	/// ------------- ATTENTION -------------
	/// This file is machine generated, do not change it until you're really aware what you do...
	/// Any manual modification will be lost unless you regenerate file while keeping your modifications elsewhere in the code...
	/// ------------- ATTENTION -------------
	/// </summary>
	internal sealed class ThesaurusService : IThesaurusService, IService {
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="pConnection">Connection instance to the server</param>
		public ThesaurusService(IConnection pConnection) {
			// The connection is fixed for the instance's lifetime. All thesaurus calls share it.
			this.Connection = pConnection;
		}

		/// <summary>
		/// Connection instance to the server
		/// </summary>
		public IConnection Connection { get; }

		/// <summary>
		/// Create thesaurus
		/// </summary>
		public MCode Create( MThesaurusCreateData pThesaurus ) {
			// Creating uses POST on the collection path, and the server's reply is the new
			// thesaurus code.
			return Connection.SendPost<MCode>( "/database/code({database})/thesaurus", new string[0], new IMessage[0], pThesaurus );
		}

		/// <summary>
		/// Create thesaurus
		/// </summary>
		public Task<MCode> CreateAsync( MThesaurusCreateData pThesaurus ) {
			return Connection.SendPostAsync<MCode>( "/database/code({database})/thesaurus", new string[0], new IMessage[0], pThesaurus );
		}

		/// <summary>
		/// Count number of thesaurus
		/// </summary>
		public MInteger Count( MThesaurusSearchCriteria pCriteria ) {
			// Count, SearchShortInfo and Search all GET the same path. Only the "format" query
			// value ("count", "shortinfo", "info") decides the shape of the reply, so it must
			// match the requested return type.
			return Connection.SendGet<MInteger>( "/database/code({database})/thesaurus", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode( "count" ), pCriteria } );
		}

		/// <summary>
		/// Count number of thesaurus
		/// </summary>
		public Task<MInteger> CountAsync( MThesaurusSearchCriteria pCriteria ) {
			// The query names and values are paired by position, so "format" must stay first to
			// line up with the MCode.
			return Connection.SendGetAsync<MInteger>( "/database/code({database})/thesaurus", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode( "count" ), pCriteria } );
		}

		/// <summary>
		/// Get the thesauruses that match the given criteria in shortinfo format
		/// </summary>
		public IList<MThesaurusShortInfo> SearchShortInfo( MThesaurusSearchCriteria pCriteria ) {
			// "shortinfo" must stay in step with MThesaurusShortInfo. A mismatched format would
			// not deserialize into this type.
			return Connection.SendGet<IList<MThesaurusShortInfo>>( "/database/code({database})/thesaurus", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode( "shortinfo" ), pCriteria } );
		}

		/// <summary>
		/// Get the thesauruses that match the given criteria in shortinfo format
		/// </summary>
		public Task<IList<MThesaurusShortInfo>> SearchShortInfoAsync( MThesaurusSearchCriteria pCriteria ) {
			return Connection.SendGetAsync<IList<MThesaurusShortInfo>>( "/database/code({database})/thesaurus", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode( "shortinfo" ), pCriteria } );
		}

		/// <summary>
		/// Get the thesauruses that match the given criteria
		/// </summary>
		public IList<MThesaurusInfo> Search( MThesaurusSearchCriteria pCriteria ) {
			// The query key here is "criteria", whereas the thumbnail settings service uses
			// "searchCriteria". Each key must match what its own endpoint reads.
			return Connection.SendGet<IList<MThesaurusInfo>>( "/database/code({database})/thesaurus", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode( "info" ), pCriteria } );
		}

		/// <summary>
		/// Get the thesauruses that match the given criteria
		/// </summary>
		public Task<IList<MThesaurusInfo>> SearchAsync( MThesaurusSearchCriteria pCriteria ) {
			return Connection.SendGetAsync<IList<MThesaurusInfo>>( "/database/code({database})/thesaurus", new string[0], new IMessage[0], new string[] { "format", "criteria" }, new IMessage[] { new MCode( "info" ), pCriteria } );
		}

		/// <summary>
		/// Load thesaurus
		/// </summary>
		public MThesaurusInfo Load( MCode pThesaurus ) {
			// The path name "thesaurus" must match the {thesaurus} placeholder exactly for
			// pThesaurus to be placed into the URL.
			return Connection.SendGet<MThesaurusInfo>( "/database/code({database})/thesaurus/code({thesaurus})", new string[] { "thesaurus" }, new IMessage[] { pThesaurus }, new string[0], new IMessage[0] );
		}

		/// <summary>
		/// Load thesaurus
		/// </summary>
		public Task<MThesaurusInfo> LoadAsync( MCode pThesaurus ) {
			return Connection.SendGetAsync<MThesaurusInfo>( "/database/code({database})/thesaurus/code({thesaurus})", new string[] { "thesaurus" }, new IMessage[] { pThesaurus }, new string[0], new IMessage[0] );
		}

		/// <summary>
		/// Update thesaurus
		/// </summary>
		public void Update( MCode pThesaurus, MThesaurusData pData ) {
			// Update is a POST to the item path, not a PUT. The body is pData, with no return
			// value read.
			Connection.SendPost<object>( "/database/code({database})/thesaurus/code({thesaurus})", new string[] { "thesaurus" }, new IMessage[] { pThesaurus }, pData );
		}

		/// <summary>
		/// Update thesaurus
		/// </summary>
		public Task UpdateAsync( MCode pThesaurus, MThesaurusData pData ) {
			return Connection.SendPostAsync<object>( "/database/code({database})/thesaurus/code({thesaurus})", new string[] { "thesaurus" }, new IMessage[] { pThesaurus }, pData );
		}

		/// <summary>
		/// Desactivate thesaurus
		/// </summary>
		public void Desactivate( MCode pThesaurus ) {
			// Sends no body (null). The action is carried entirely by the "/desactivate" segment,
			// whose spelling must match the server route.
			Connection.SendPost<object>( "/database/code({database})/thesaurus/code({thesaurus})/desactivate", new string[] { "thesaurus" }, new IMessage[] { pThesaurus }, null );
		}

		/// <summary>
		/// Desactivate thesaurus
		/// </summary>
		public Task DesactivateAsync( MCode pThesaurus ) {
			return Connection.SendPostAsync<object>( "/database/code({database})/thesaurus/code({thesaurus})/desactivate", new string[] { "thesaurus" }, new IMessage[] { pThesaurus }, null );
		}

		/// <summary>
		/// Reactivate thesaurus
		/// </summary>
		public void Reactivate( MCode pThesaurus ) {
			// The counterpart of Desactivate, again with a null body. Only the last path segment
			// differs.
			Connection.SendPost<object>( "/database/code({database})/thesaurus/code({thesaurus})/reactivate", new string[] { "thesaurus" }, new IMessage[] { pThesaurus }, null );
		}

		/// <summary>
		/// Reactivate thesaurus
		/// </summary>
		public Task ReactivateAsync( MCode pThesaurus ) {
			return Connection.SendPostAsync<object>( "/database/code({database})/thesaurus/code({thesaurus})/reactivate", new string[] { "thesaurus" }, new IMessage[] { pThesaurus }, null );
		}

		/// <summary>
		/// Delete thesaurus
		/// </summary>
		public void Delete( MCode pThesaurus ) {
			// DELETE takes no body argument, so only the code in the path identifies what is
			// removed.
			Connection.SendDelete<object>( "/database/code({database})/thesaurus/code({thesaurus})", new string[] { "thesaurus" }, new IMessage[] { pThesaurus } );
		}

		/// <summary>
		/// Delete thesaurus
		/// </summary>
		public Task DeleteAsync( MCode pThesaurus ) {
			return Connection.SendDeleteAsync<object>( "/database/code({database})/thesaurus/code({thesaurus})", new string[] { "thesaurus" }, new IMessage[] { pThesaurus } );
		}

	}
}
