/*
 * Adds IMAP settings, a TLS flag and a folder name, to the POP/IMAP mail source. Defaults are set
 * level by level: the POP/IMAP base sets UseSSL to false, then this class sets UseTLS to false and
 * FolderName to "INBOX"; the copy constructor takes all of them from the source instead.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MImportIMAP4DataSource : MImportMailPOPImapDataSource
	{
#region Constructors

		public MImportIMAP4DataSource() : base()
		{
			InitializeSpecificFields();
		}

		public MImportIMAP4DataSource(MImportIMAP4DataSource toCopy) : base(toCopy)
		{
			UseTLS = toCopy.UseTLS;
			FolderName = toCopy.FolderName;
		}

#endregion

#region Public Properties

		[JsonProperty(PropertyName = "useTLS")]
		public bool UseTLS { get; set; }
		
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
			UseTLS = false;
			FolderName = "INBOX";
		}

#endregion

	}
}
