using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TorroVan.Messages
{
	/// <summary>
	/// This message contains extended definition of POP3 import data source
	/// </summary>
	[Serializable]
	public class MImportPOP3DataSource : MImportMailPOPImapDataSource
	{

		/// <summary>
		/// Default constructor initiatilizes with empty document / default values for basic and
		/// extended field types.
		/// </summary>
		public MImportPOP3DataSource() :
				base()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// MImportPOP3DataSource Copy Constructor, make a copy of another MImportPOP3DataSource object
		/// </summary>
		public MImportPOP3DataSource(MImportPOP3DataSource toCopy ):
				base(toCopy)
		{
		}

		/// <summary>
		/// Only passes through to the POP/IMAP reset; this type adds no fields.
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
