using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TorroVan.Messages
{
	/// <summary>
	/// This message contains common extended definition for all mail data source with authentification
	///  POP / IMAP
	/// </summary>
	[Serializable]
	public class MImportMailPOPImapDataSource : MImportMailDataSource
	{

		/// <summary>
		/// connection
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="connection")]
		public string	Connection;

		/// <summary>
		/// password
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="password")]
		public string	Password;

		/// <summary>
		/// yes to use @SSL
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="useSSL")]
		public bool	UseSSL;

		/// <summary>
		/// Default constructor initiatilizes with empty document / default values for basic and
		/// extended field types.
		/// </summary>
		public MImportMailPOPImapDataSource() :
				base()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// MImportMailPOPImapDataSource Copy Constructor, make a copy of another MImportMailPOPImapDataSource object
		/// </summary>
		public MImportMailPOPImapDataSource(MImportMailPOPImapDataSource toCopy ):
				base(toCopy)
		{
			Connection = toCopy.Connection;
			Password = toCopy.Password;
			// The cast from bool is a no-op; the value is copied as it is.
			UseSSL = toCopy.UseSSL;
		}

		public override void Initialize() {
			base.Initialize();
			InitializeSpecificFields();
			return;
		}
		/// <summary>
		/// Only UseSSL is reset; Connection and Password keep their values.
		/// </summary>
		void InitializeSpecificFields() {
			UseSSL = false;
			return;
		}

	}
}
