using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TorroVan.Messages
{
	/// <summary>
	/// object that contains document search option
	/// </summary>
	[Serializable]
	public class MImportDocumentSearchOptions : IMessage
	{

		/// <summary>
		/// mode used for import documents into batch : MODE_CONTAINED_IN_BATCH_FILE, MODE_ONE_FILE_FOR_ALL_DOCUMENTS, MODE_ONE_FILE_PER_DOCUMENT
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="mode")]
		public string	/* string can be used for enum also */ Mode;

		/// <summary>
		/// document file name glob patten
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="documentFileNameGlob")]
		public string	DocumentFileNameGlob;

		/// <summary>
		/// document file format, MODE_ONE_FILE_FOR_ALL_DOCUMENTS, MODE_ONE_FILE_PER_DOCUMENT
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="documentFileFormat")]
		public MImportFormat	DocumentFileFormat;

		/// <summary>
		/// document directory base name
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="documentDirectoryBE")]
		public string	DocumentDirectoryBE;
		public static readonly string MODE_CONTAINED_IN_BATCH_FILE = "SAM";

		public static readonly string MODE_ONE_FILE_FOR_ALL_DOCUMENTS = "ONE";

		public static readonly string MODE_ONE_FILE_PER_DOCUMENT = "MUL";

		/// <summary>
		/// Lists every accepted mode value; a new MODE_ constant must be added here too to count as
		/// valid.
		/// </summary>
		public static readonly string[] ALL_MODE = {MODE_CONTAINED_IN_BATCH_FILE, MODE_ONE_FILE_FOR_ALL_DOCUMENTS, MODE_ONE_FILE_PER_DOCUMENT};

		/// <summary>
		/// Default constructor initiatilizes with empty document / default values for basic and
		/// extended field types.
		/// </summary>
		public MImportDocumentSearchOptions() :
				base()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// MImportDocumentSearchOptions Copy Constructor, make a copy of another MImportDocumentSearchOptions object
		/// </summary>
		public MImportDocumentSearchOptions(MImportDocumentSearchOptions toCopy ):
				base()
		{
			Mode = toCopy.Mode;
			DocumentFileNameGlob = toCopy.DocumentFileNameGlob;
			// Uses the runtime type of the format so a subclass such as MImportXMLFormat is copied
			// as that subclass; each possible type needs a public constructor taking one argument
			// of its own type, or the copy throws.
			DocumentFileFormat = toCopy.DocumentFileFormat ==null ? null : (MImportFormat) Activator.CreateInstance(toCopy.DocumentFileFormat.GetType(), new object[]{toCopy.DocumentFileFormat });
			DocumentDirectoryBE = toCopy.DocumentDirectoryBE;
		}

		/// <summary>
		/// Has no defaults to reset, so Mode, the glob, the format and the directory keep their
		/// values.
		/// </summary>
		public virtual void Initialize() {
			InitializeSpecificFields();
			return;
		}
		void InitializeSpecificFields() {
			return;
		}

	}
}
