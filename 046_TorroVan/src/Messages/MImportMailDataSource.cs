using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TorroVan.Messages
{
	/// <summary>
	/// This message contains common extended definition for all mail data source
	///  POP, IMAP, MS Graph...
	/// </summary>
	[Serializable]
	public class MImportMailDataSource : MImportDataSource
	{

		/// <summary>
		/// port
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="port")]
		public int?	Port;

		/// <summary>
		/// user
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="user")]
		public string	User;

		/// <summary>
		/// Default constructor initiatilizes with empty document / default values for basic and
		/// extended field types.
		/// </summary>
		public MImportMailDataSource() :
				base()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// MImportMailDataSource Copy Constructor, make a copy of another MImportMailDataSource object
		/// </summary>
		public MImportMailDataSource(MImportMailDataSource toCopy ):
				base(toCopy)
		{
			// Port is nullable; a null port is copied as null.
			Port = toCopy.Port;
			User = toCopy.User;
		}

		/// <summary>
		/// Has no defaults of its own; Port and User keep their values.
		/// </summary>
		public override void Initialize() {
			base.Initialize();
			InitializeSpecificFields();
			return;
		}
		void InitializeSpecificFields() {
			return;
		}

	}
}
