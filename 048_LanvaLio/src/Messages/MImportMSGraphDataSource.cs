/*
 * Mail source settings that add a client id, client secret, tenant id and folder name to the port
 * and user from MImportMailDataSource. Defaults come from the base classes first, then FolderName
 * is set here.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MImportMSGraphDataSource : MImportMailDataSource
	{
#region Constructors

		public MImportMSGraphDataSource() : base()
		{
			InitializeSpecificFields();
		}

		public MImportMSGraphDataSource(MImportMSGraphDataSource toCopy) : base(toCopy)
		{
			ClientId = toCopy.ClientId;
			ClientSecret = toCopy.ClientSecret;
			TenantId = toCopy.TenantId;
			FolderName = toCopy.FolderName;
		}

#endregion

#region Public Properties

		[JsonProperty(PropertyName = "clientId")]
		public string ClientId { get; set; }
		
		[JsonProperty(PropertyName = "clientSecret")]
		public string ClientSecret { get; set; }
		
		[JsonProperty(PropertyName = "tenantId")]
		public string TenantId { get; set; }
		
		[JsonProperty(PropertyName = "folderName")]
		public string FolderName { get; set; }
#endregion

#region Public Methods

		public override void Initialize()
		{
			base.Initialize ();
			InitializeSpecificFields();
		}

#endregion

#region Private Methods
		private void InitializeSpecificFields()
		{
			// Set by the default constructor and by Initialize after the base defaults; the copy
			// constructor does not call this and takes the source's folder instead.
			FolderName = "INBOX";
		}

#endregion

	}
}
