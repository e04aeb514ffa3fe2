using System;
using System.Linq;
using TorroVan.LowLevel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TorroVan.Messages
{
	/// <summary>
	/// Object that defines variable extracted with xpath from each XML file
	/// </summary>
	[Serializable]
	public class MImportXMLFormatVariable : IMessage
	{

		/// <summary>
		/// variable name
		/// </summary>
		[JsonProperty(PropertyName="name")]
		public string	Name;

		/// <summary>
		/// variable xpath
		/// </summary>
		[JsonProperty(PropertyName="xpath")]
		public string	Xpath;

		/// <summary>
		/// extracted values mode : MODE_STRING, MODE_STRING_ARRAY
		/// </summary>
		[JsonProperty(PropertyName="mode")]
		public string	/* string can be used for enum also */ Mode;
		public static readonly string MODE_STRING = "S";

		public static readonly string MODE_STRING_ARRAY = "A";

		/// <summary>
		/// Lists every accepted mode value; a new MODE_ constant must be added here too.
		/// </summary>
		public static readonly string[] ALL_MODE = {MODE_STRING, MODE_STRING_ARRAY};

		/// <summary>
		/// Default constructor initiatilizes with empty document / default values for basic and
		/// extended field types.
		/// </summary>
		public MImportXMLFormatVariable() :
				base()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// MImportXMLFormatVariable Copy Constructor, make a copy of another MImportXMLFormatVariable object
		/// </summary>
		public MImportXMLFormatVariable(MImportXMLFormatVariable toCopy ):
				base()
		{
			Name = toCopy.Name;
			Xpath = toCopy.Xpath;
			Mode = toCopy.Mode;
		}

		public virtual void Initialize() {
			InitializeSpecificFields();
			return;
		}
		void InitializeSpecificFields() {
			// A new variable extracts a single string unless set to the array mode.
			Mode = MODE_STRING;
			return;
		}

	}
}
