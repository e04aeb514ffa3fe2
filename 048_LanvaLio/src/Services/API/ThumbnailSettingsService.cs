using System.Collections.Generic;
using System.Threading.Tasks;
using LanvaLio.Connection;
using LanvaLio.Messages;

namespace LanvaLio.Services.API {
	/// <summary>
	/// Thumbnail settings API service
	///
	/// This class SHOULD NOT be instancied.
	/// Please use corresponding method in <see cref="SincroneServices"/> and <see cref="AsincroneServices"/>
	///
	/// ------------- ATTENTION -------------
	/// This file is machine generated, do not change it until you're really aware what you do...
	/// Any manual modification will be lost unless you regenerate file while keeping your modifications elsewhere in the code...
	/// ------------- ATTENTION -------------
	/// </summary>
	internal sealed class ThumbnailSettingsService : IThumbnailSettingsService, IService {
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="pConnection">Connection instance to the server</param>
		public ThumbnailSettingsService(IConnection pConnection) {
			// All thumbnail settings calls share this single connection.
			this.Connection = pConnection;
		}

		/// <summary>
		/// Connection instance to the server
		/// </summary>
		public IConnection Connection { get; }

		/// <summary>
		/// Create thumbnail
		/// </summary>
		public MCode Create( MThumbnailSettingsCreateData pThumbnail ) {
			// POST on the collection creates an entry, and the server returns its new code.
			return Connection.SendPost<MCode>( "/database/code({database})/thumbnailsettings", new string[0], new IMessage[0], pThumbnail );
		}

		/// <summary>
		/// Create thumbnail
		/// </summary>
		public Task<MCode> CreateAsync( MThumbnailSettingsCreateData pThumbnail ) {
			return Connection.SendPostAsync<MCode>( "/database/code({database})/thumbnailsettings", new string[0], new IMessage[0], pThumbnail );
		}

		/// <summary>
		/// Count search thumbnail
		/// </summary>
		public MInteger Count( MThumbnailSettingsSearchCriteria pSearchCriteria ) {
			// The query key is "searchCriteria", not "criteria" as in the thesaurus service.
			// Renaming it would send the criteria under a name this endpoint may not read.
			return Connection.SendGet<MInteger>( "/database/code({database})/thumbnailsettings", new string[0], new IMessage[0], new string[] { "format", "searchCriteria" }, new IMessage[] { new MCode( "count" ), pSearchCriteria } );
		}

		/// <summary>
		/// Count search thumbnail
		/// </summary>
		public Task<MInteger> CountAsync( MThumbnailSettingsSearchCriteria pSearchCriteria ) {
			return Connection.SendGetAsync<MInteger>( "/database/code({database})/thumbnailsettings", new string[0], new IMessage[0], new string[] { "format", "searchCriteria" }, new IMessage[] { new MCode( "count" ), pSearchCriteria } );
		}

		/// <summary>
		/// Search thumbnail
		/// </summary>
		public IList<MThumbnailSettingsInfo> Search( MThumbnailSettingsSearchCriteria pSearchCriteria ) {
			// It shares the path and key with Count. Only the "format" value "info" selects a list
			// rather than an integer, and it must agree with the requested return type.
			return Connection.SendGet<IList<MThumbnailSettingsInfo>>( "/database/code({database})/thumbnailsettings", new string[0], new IMessage[0], new string[] { "format", "searchCriteria" }, new IMessage[] { new MCode( "info" ), pSearchCriteria } );
		}

		/// <summary>
		/// Search thumbnail
		/// </summary>
		public Task<IList<MThumbnailSettingsInfo>> SearchAsync( MThumbnailSettingsSearchCriteria pSearchCriteria ) {
			return Connection.SendGetAsync<IList<MThumbnailSettingsInfo>>( "/database/code({database})/thumbnailsettings", new string[0], new IMessage[0], new string[] { "format", "searchCriteria" }, new IMessage[] { new MCode( "info" ), pSearchCriteria } );
		}

		/// <summary>
		/// Load thumbnail
		/// </summary>
		public MThumbnailSettingsInfo Load( MCode pThumbnailsettings ) {
			// The path name "thumbnailsettings" must match the {thumbnailsettings} placeholder for
			// the code to land in the URL.
			return Connection.SendGet<MThumbnailSettingsInfo>( "/database/code({database})/thumbnailsettings/code({thumbnailsettings})", new string[] { "thumbnailsettings" }, new IMessage[] { pThumbnailsettings }, new string[0], new IMessage[0] );
		}

		/// <summary>
		/// Load thumbnail
		/// </summary>
		public Task<MThumbnailSettingsInfo> LoadAsync( MCode pThumbnailsettings ) {
			return Connection.SendGetAsync<MThumbnailSettingsInfo>( "/database/code({database})/thumbnailsettings/code({thumbnailsettings})", new string[] { "thumbnailsettings" }, new IMessage[] { pThumbnailsettings }, new string[0], new IMessage[0] );
		}

		/// <summary>
		/// Update thumbnail
		/// </summary>
		public void Update( MCode pThumbnailsettings, MThumbnailSettingsData pThumbnail ) {
			// Update uses POST on the item path with the data as the body. The reply is typed
			// object and discarded.
			Connection.SendPost<object>( "/database/code({database})/thumbnailsettings/code({thumbnailsettings})", new string[] { "thumbnailsettings" }, new IMessage[] { pThumbnailsettings }, pThumbnail );
		}

		/// <summary>
		/// Update thumbnail
		/// </summary>
		public Task UpdateAsync( MCode pThumbnailsettings, MThumbnailSettingsData pThumbnail ) {
			return Connection.SendPostAsync<object>( "/database/code({database})/thumbnailsettings/code({thumbnailsettings})", new string[] { "thumbnailsettings" }, new IMessage[] { pThumbnailsettings }, pThumbnail );
		}

		/// <summary>
		/// Desactivate thumbnail
		/// </summary>
		public void Desactivate( MCode pThumbnailsettings ) {
			// No body is sent. The "/desactivate" segment alone selects the action, so its
			// spelling must match the server route.
			Connection.SendPost<object>( "/database/code({database})/thumbnailsettings/code({thumbnailsettings})/desactivate", new string[] { "thumbnailsettings" }, new IMessage[] { pThumbnailsettings }, null );
		}

		/// <summary>
		/// Desactivate thumbnail
		/// </summary>
		public Task DesactivateAsync( MCode pThumbnailsettings ) {
			return Connection.SendPostAsync<object>( "/database/code({database})/thumbnailsettings/code({thumbnailsettings})/desactivate", new string[] { "thumbnailsettings" }, new IMessage[] { pThumbnailsettings }, null );
		}

		/// <summary>
		/// Reactivate thumbnail
		/// </summary>
		public void Reactivate( MCode pThumbnailsettings ) {
			// Mirrors Desactivate, with a null body and a different final segment.
			Connection.SendPost<object>( "/database/code({database})/thumbnailsettings/code({thumbnailsettings})/reactivate", new string[] { "thumbnailsettings" }, new IMessage[] { pThumbnailsettings }, null );
		}

		/// <summary>
		/// Reactivate thumbnail
		/// </summary>
		public Task ReactivateAsync( MCode pThumbnailsettings ) {
			return Connection.SendPostAsync<object>( "/database/code({database})/thumbnailsettings/code({thumbnailsettings})/reactivate", new string[] { "thumbnailsettings" }, new IMessage[] { pThumbnailsettings }, null );
		}

		/// <summary>
		/// Delete thumbnail
		/// </summary>
		public void Delete( MCode pThumbnailsettings ) {
			// Only the code in the path identifies the entry, since DELETE carries no body here.
			Connection.SendDelete<object>( "/database/code({database})/thumbnailsettings/code({thumbnailsettings})", new string[] { "thumbnailsettings" }, new IMessage[] { pThumbnailsettings } );
		}

		/// <summary>
		/// Delete thumbnail
		/// </summary>
		public Task DeleteAsync( MCode pThumbnailsettings ) {
			return Connection.SendDeleteAsync<object>( "/database/code({database})/thumbnailsettings/code({thumbnailsettings})", new string[] { "thumbnailsettings" }, new IMessage[] { pThumbnailsettings } );
		}

	}
}
