using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TorroVan.Messages
{
	/// <summary>
	/// This message contains extended definition of IMAP4 import data source
	/// </summary>
	[Serializable]
	public class MImportIMAP4DataSource : MImportMailPOPImapDataSource
	{

		/// <summary>
		/// yes to use TLS
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="useTLS")]
		public bool	UseTLS;

		/// <summary>
		/// folderName
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="folderName")]
		public string	FolderName;

		/// <summary>
		/// Default constructor initiatilizes with empty document / default values for basic and
		/// extended field types.
		/// </summary>
		public MImportIMAP4DataSource() :
				base()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// MImportIMAP4DataSource Copy Constructor, make a copy of another MImportIMAP4DataSource object
		/// </summary>
		public MImportIMAP4DataSource(MImportIMAP4DataSource toCopy ):
				base(toCopy)
		{
			UseTLS = toCopy.UseTLS;
			FolderName = toCopy.FolderName;
		}

		/// <summary>
		/// Resets the mail base fields first, then turns TLS off and sets the folder back to INBOX.
		/// </summary>
		public override void Initialize() {
			base.Initialize();
			InitializeSpecificFields();
			return;
		}
		void InitializeSpecificFields() {
			UseTLS = false;
			// Default folder when none is configured.
			FolderName = "INBOX";
			return;
		}

	}
}
