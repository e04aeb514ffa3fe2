using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TorroVan.Messages
{
	/// <summary>
	/// This message contains extended definition of Office 365 import data source
	/// </summary>
	[Serializable]
	public class MImportMSGraphDataSource : MImportMailDataSource
	{

		/// <summary>
		/// client id
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="clientId")]
		public string	ClientId;

		/// <summary>
		/// client secret
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="clientSecret")]
		public string	ClientSecret;

		/// <summary>
		/// tenant id
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="tenantId")]
		public string	TenantId;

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
		public MImportMSGraphDataSource() :
				base()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// MImportMSGraphDataSource Copy Constructor, make a copy of another MImportMSGraphDataSource object
		/// </summary>
		public MImportMSGraphDataSource(MImportMSGraphDataSource toCopy ):
				base(toCopy)
		{
			// The client secret is copied as a plain string along with the other identifiers.
			ClientId = toCopy.ClientId;
			ClientSecret = toCopy.ClientSecret;
			TenantId = toCopy.TenantId;
			FolderName = toCopy.FolderName;
		}

		public override void Initialize() {
			base.Initialize();
			InitializeSpecificFields();
			return;
		}
		void InitializeSpecificFields() {
			// Default folder, the same INBOX default the IMAP4 source uses.
			FolderName = "INBOX";
			return;
		}

	}
}
