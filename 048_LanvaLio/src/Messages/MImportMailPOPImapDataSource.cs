/*
 * Shared settings for the POP3 and IMAP4 sources: a connection string, a password and an SSL flag,
 * on top of the port and user from the mail base. The copy constructor copies the three values
 * after the base copy; the constructor and Initialize set the SSL default.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MImportMailPOPImapDataSource : MImportMailDataSource
	{
#region Constructors

		public MImportMailPOPImapDataSource() : base()
		{
			InitializeSpecificFields();
		}

		public MImportMailPOPImapDataSource(MImportMailPOPImapDataSource toCopy) : base(toCopy)
		{
			Connection = toCopy.Connection;
			Password = toCopy.Password;
			UseSSL = toCopy.UseSSL;
		}

#endregion

#region Public Properties

		[JsonProperty(PropertyName = "connection")]
		public string Connection { get; set; }
		
		[JsonProperty(PropertyName = "password")]
		public string Password { get; set; }
		
		[JsonProperty(PropertyName = "useSSL")]
		public bool UseSSL { get; set; }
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
			// Default when the object is built or re-initialised; subclasses set their own
			// defaults after this runs.
			UseSSL = false;
		}

#endregion

	}
}
