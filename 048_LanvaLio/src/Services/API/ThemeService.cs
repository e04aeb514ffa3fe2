using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using LanvaLio.Connection;
using LanvaLio.Messages;
using TorroVan.Types;

namespace LanvaLio.Services.API {
	/// <summary>
	/// Thread System -Theme, Tag Settings, Configuration Variables API service
	///
	/// This class SHOULD NOT be instancied.
	/// Please use corresponding method in <see cref="SincroneServices"/> and <see cref="AsincroneServices"/>
	///
	/// ------------- ATTENTION -------------
	/// This file is machine generated, do not change it until you're really aware what you do...
	/// Any manual modification will be lost unless you regenerate file while keeping your modifications elsewhere in the code...
	/// ------------- ATTENTION -------------
	/// </summary>
	internal sealed class ThemeService : IThemeService, IService {
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="pConnection">Connection instance to the server</param>
		public ThemeService(IConnection pConnection) {
			// Stored once and never replaced, so every call made by this instance goes through the
			// same connection.
			this.Connection = pConnection;
		}

		/// <summary>
		/// Connection instance to the server
		/// </summary>
		public IConnection Connection { get; }

		/// <summary>
		/// Load current theme configuration of the database
		/// </summary>
		public MDatabaseThemeConfiguration LoadThemeConfiguration() {
			// No value for {database} is passed in this call's path arrays, so filling it in is
			// left to the connection. The four empty arrays are path names, path values, query
			// names and query values, each paired by position.
			return Connection.SendGet<MDatabaseThemeConfiguration>( "/database/code({database})/theme/configuration", new string[0], new IMessage[0], new string[0], new IMessage[0] );
		}

		/// <summary>
		/// Load current theme configuration of the database
		/// </summary>
		public Task<MDatabaseThemeConfiguration> LoadThemeConfigurationAsync() {
			return Connection.SendGetAsync<MDatabaseThemeConfiguration>( "/database/code({database})/theme/configuration", new string[0], new IMessage[0], new string[0], new IMessage[0] );
		}

		/// <summary>
		/// Save theme configuration of the database
		/// </summary>
		public void SaveThemeConfiguration( MDatabaseThemeConfiguration pThemeConfiguration ) {
			// PUT sends the whole configuration as the request body. Any setting missing from the
			// object is sent as whatever the object holds, not merged with the stored one.
			Connection.SendPut<object>( "/database/code({database})/theme/configuration", new string[0], new IMessage[0], pThemeConfiguration );
		}

		/// <summary>
		/// Save theme configuration of the database
		/// </summary>
		public Task SaveThemeConfigurationAsync( MDatabaseThemeConfiguration pThemeConfiguration ) {
			return Connection.SendPutAsync<object>( "/database/code({database})/theme/configuration", new string[0], new IMessage[0], pThemeConfiguration );
		}

		/// <summary>
		/// Logo of iris application
		/// </summary>
		public BinaryData GetDefaultLogo() {
			// The caller owns the returned BinaryData and should dispose it, as the ToFile
			// variants do with using.
			return Connection.SendGet<BinaryData>( "/database/code({database})/theme/defaultlogo", new string[0], new IMessage[0], new string[0], new IMessage[0] );
		}

		/// <summary>
		/// Save logo of iris application to given file
		/// Logo of iris application
		/// </summary>
		public void GetDefaultLogoToFile( string pDestinationFile ) {
			// The name is checked before any request, so a blank or whitespace-only name throws
			// without contacting the server.
			if( string.IsNullOrWhiteSpace( pDestinationFile ) ) {
				throw new System.ArgumentException( "Destination file name is null or empty", nameof( pDestinationFile ) );
			}

			using( BinaryData lResponse = GetDefaultLogo() ) {
				// For a bare name such as "logo.png" this returns an empty string, so no folder is
				// created and the file goes to the current working directory.
				string lStorageFolder = Path.GetDirectoryName( pDestinationFile );
				if( !string.IsNullOrWhiteSpace( lStorageFolder ) && !Directory.Exists( lStorageFolder ) ) {
					// CreateDirectory also builds missing parent folders, so "a/b/logo.png" works
					// even when "a" does not exist.
					Directory.CreateDirectory( lStorageFolder );
				}

				// This runs inside the using block, so the response is disposed even when the copy
				// throws.
				lResponse.CopyToUnmanagedFile( pDestinationFile );
			}
		}

		/// <summary>
		/// Logo of iris application
		/// </summary>
		public Task<BinaryData> GetDefaultLogoAsync() {
			return Connection.SendGetAsync<BinaryData>( "/database/code({database})/theme/defaultlogo", new string[0], new IMessage[0], new string[0], new IMessage[0] );
		}

		/// <summary>
		/// Save logo of iris application to given file
		/// Logo of iris application
		/// </summary>
		public async Task GetDefaultLogoToFileAsync( string pDestinationFile ) {
			// Checked before the await, so a blank name faults the returned task without sending a
			// request.
			if( string.IsNullOrWhiteSpace( pDestinationFile ) ) {
				throw new System.ArgumentException( "Destination file name is null or empty", nameof( pDestinationFile ) );
			}

			// Disposal waits until the copy has finished. Returning the task without awaiting it
			// here would dispose the response too early.
			using( BinaryData lResponse = await GetDefaultLogoAsync() ) {
				string lStorageFolder = Path.GetDirectoryName( pDestinationFile );
				if( !string.IsNullOrWhiteSpace( lStorageFolder ) && !Directory.Exists( lStorageFolder ) ) {
					Directory.CreateDirectory( lStorageFolder );
				}

				lResponse.CopyToUnmanagedFile( pDestinationFile );
			}
		}

		/// <summary>
		/// Logo of a database
		/// </summary>
		public BinaryData GetDatabaseLogo( MCode pDatabase ) {
			// Unlike the other calls, this one supplies {database} from pDatabase. The code passed
			// in, not the connection's own, picks which database's logo is fetched.
			return Connection.SendGet<BinaryData>( "/database/code({database})/theme/databaselogo", new string[] { "database" }, new IMessage[] { pDatabase }, new string[0], new IMessage[0] );
		}

		/// <summary>
		/// Save logo of a database to given file
		/// Logo of a database
		/// </summary>
		public void GetDatabaseLogoToFile( MCode pDatabase, string pDestinationFile ) {
			// Validated before the download, so a blank name never costs a request.
			if( string.IsNullOrWhiteSpace( pDestinationFile ) ) {
				throw new System.ArgumentException( "Destination file name is null or empty", nameof( pDestinationFile ) );
			}

			// The same folder and disposal rules apply as in GetDefaultLogoToFile.
			using( BinaryData lResponse = GetDatabaseLogo( pDatabase ) ) {
				string lStorageFolder = Path.GetDirectoryName( pDestinationFile );
				if( !string.IsNullOrWhiteSpace( lStorageFolder ) && !Directory.Exists( lStorageFolder ) ) {
					Directory.CreateDirectory( lStorageFolder );
				}

				lResponse.CopyToUnmanagedFile( pDestinationFile );
			}
		}

		/// <summary>
		/// Logo of a database
		/// </summary>
		public Task<BinaryData> GetDatabaseLogoAsync( MCode pDatabase ) {
			return Connection.SendGetAsync<BinaryData>( "/database/code({database})/theme/databaselogo", new string[] { "database" }, new IMessage[] { pDatabase }, new string[0], new IMessage[0] );
		}

		/// <summary>
		/// Save logo of a database to given file
		/// Logo of a database
		/// </summary>
		public async Task GetDatabaseLogoToFileAsync( MCode pDatabase, string pDestinationFile ) {
			if( string.IsNullOrWhiteSpace( pDestinationFile ) ) {
				throw new System.ArgumentException( "Destination file name is null or empty", nameof( pDestinationFile ) );
			}

			// The response must be awaited inside the using, so it stays alive until
			// CopyToUnmanagedFile returns.
			using( BinaryData lResponse = await GetDatabaseLogoAsync( pDatabase ) ) {
				string lStorageFolder = Path.GetDirectoryName( pDestinationFile );
				if( !string.IsNullOrWhiteSpace( lStorageFolder ) && !Directory.Exists( lStorageFolder ) ) {
					Directory.CreateDirectory( lStorageFolder );
				}

				lResponse.CopyToUnmanagedFile( pDestinationFile );
			}
		}

		/// <summary>
		/// List the available themes
		/// </summary>
		public IList<MString> ListAvailableThemes() {
			// The result is a list of names and carries no theme content. The names are presumably
			// the values the theme configuration expects.
			return Connection.SendGet<IList<MString>>( "/database/code({database})/theme/theme", new string[0], new IMessage[0], new string[0], new IMessage[0] );
		}

		/// <summary>
		/// List the available themes
		/// </summary>
		public Task<IList<MString>> ListAvailableThemesAsync() {
			return Connection.SendGetAsync<IList<MString>>( "/database/code({database})/theme/theme", new string[0], new IMessage[0], new string[0], new IMessage[0] );
		}

		/// <summary>
		/// List the available icon sets
		/// </summary>
		public IList<MString> ListAvailableIconSets() {
			// The same endpoint shape as the theme list, differing only in the last path segment.
			return Connection.SendGet<IList<MString>>( "/database/code({database})/theme/iconset", new string[0], new IMessage[0], new string[0], new IMessage[0] );
		}

		/// <summary>
		/// List the available icon sets
		/// </summary>
		public Task<IList<MString>> ListAvailableIconSetsAsync() {
			return Connection.SendGetAsync<IList<MString>>( "/database/code({database})/theme/iconset", new string[0], new IMessage[0], new string[0], new IMessage[0] );
		}

	}
}
