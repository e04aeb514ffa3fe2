using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	/// <summary>
	/// A Document generation management Template
	/// </summary>
	[System.Serializable]
	public class MTemplate : IMessage
	{
		/// <summary>
		/// Free Marker Method
		/// </summary>
		public static readonly string METHOD_FREE_MARKER = "FM";

		/// <summary>
		/// Open Office Method
		/// </summary>
		public static readonly string METHOD_OPEN_OFFICE = "OO";

		/// <summary>
		/// All Possible Values
		/// </summary>
		public static readonly string[] ALL_METHOD = { METHOD_FREE_MARKER, METHOD_OPEN_OFFICE };

		/// <summary>
		/// Rich Text Format
		/// </summary>
		public static readonly string TARGET_RICH_TEXT_FORMAT = "RTF";

		/// <summary>
		/// Portable Document Format
		/// </summary>
		public static readonly string TARGET_PORTABLE_DOCUMENT_FORMAT = "PDF";

		/// <summary>
		/// Microsoft Word
		/// </summary>
		public static readonly string TARGET_MICROSOFT_WORD = "DOC";

		/// <summary>
		/// Open Document Text
		/// </summary>
		public static readonly string TARGET_OPEN_DOCUMENT_FORMAT = "ODF";

		/// <summary>
		/// Extensible Markup Language
		/// </summary>
		public static readonly string TARGET_XTENSIBLE_MARKUP_LANGUAGE = "XML";

		/// <summary>
		/// All Possible Values
		/// </summary>
		public static readonly string[] ALL_TARGET = { TARGET_RICH_TEXT_FORMAT, TARGET_PORTABLE_DOCUMENT_FORMAT, TARGET_MICROSOFT_WORD, TARGET_OPEN_DOCUMENT_FORMAT, TARGET_XTENSIBLE_MARKUP_LANGUAGE };


		/// <summary>
		/// Basename
		/// File Name without extension of the template 
		/// </summary>
		[JsonProperty(PropertyName = "basename")]
		public string Basename;

		/// <summary>
		/// Extraction
		/// XML file describing how to extract data from a selection of Data and pass them to the template file to produce its content embedded in a document
		/// </summary>
		[JsonProperty(PropertyName = "extraction")]
		public string Extraction;

		/// <summary>
		/// Method
		/// Method used to embed data in the Template. By Default : OO
		/// </summary>
		[JsonProperty(PropertyName = "method")]
		public string Method;

		/// <summary>
		/// Target
		/// Format of the generated Document. By default : ODF
		/// </summary>
		[JsonProperty(PropertyName = "target")]
		public string Target;


		/// <summary>
		/// Default Constructor
		/// </summary>
		public MTemplate()
		{
			// InitializeSpecificFields sets nothing, so Basename, Extraction, Method and Target
			// all start as null. Valid Method values are in ALL_METHOD and valid Target values are
			// in ALL_TARGET, but these fields are plain strings and nothing here checks them.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="toCopy">Message to copy</param>
		public MTemplate(MTemplate toCopy)
		{
			// All four fields are strings, so copying the references gives a copy that is fully
			// independent of the source.
			Basename = toCopy.Basename;
			Extraction = toCopy.Extraction;
			Method = toCopy.Method;
			Target = toCopy.Target;
		}

		/// <summary>
		/// Initialize the message
		/// </summary>
		public virtual void Initialize()
		{
			// The four fields keep their current values after this call.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Initialize the specific fields of message MTemplate
		/// </summary>
		private void InitializeSpecificFields()
		{
		}
	}
}
