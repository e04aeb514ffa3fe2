using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TorroVan.Messages
{
	/// <summary>
	/// Object that contains import format specification
	/// </summary>
	[Serializable]
	public class MImportFormat : IMessage
	{

		/// <summary>
		/// Type of batch format, MImportFormat
		/// </summary>
		[JsonProperty(PropertyName="type")]
		public string	/* string can be used for enum also */ Type;
		public static readonly string TYPE_BINARY = "BIN";

		public static readonly string TYPE_CSV = "CSV";

		public static readonly string TYPE_XML = "XML";

		/// <summary>
		/// Lists every accepted type value; a new TYPE_ constant must be added here too.
		/// </summary>
		public static readonly string[] ALL_TYPE = {TYPE_BINARY, TYPE_CSV, TYPE_XML};
		/// <summary>
		/// Default constructor initiatilizes with empty document / default values for basic and
		/// extended field types.
		/// </summary>
		public MImportFormat() :
				base()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// MImportFormat Copy Constructor, make a copy of another MImportFormat object
		/// </summary>
		public MImportFormat(MImportFormat toCopy ):
				base()
		{
			// Only Type is copied here; subclasses copy their own fields in their own copy
			// constructors.
			Type = toCopy.Type;
		}

		public virtual void Initialize() {
			InitializeSpecificFields();
			return;
		}
		void InitializeSpecificFields() {
			return;
		}

	}
}
