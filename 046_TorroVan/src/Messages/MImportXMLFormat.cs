using System;
using System.Collections.Generic;
using System.Linq;
using TorroVan.LowLevel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TorroVan.Messages
{
	/// <summary>
	/// Object that contains format specification for XML
	/// </summary>
	[Serializable]
	public class MImportXMLFormat : MImportFormat
	{

		/// <summary>
		/// XSLT file to be applied to xml input file
		/// </summary>
		[JsonProperty(PropertyName="xslt")]
		public string	Xslt;

		/// <summary>
		/// xpath expression to split input file
		/// </summary>
		[JsonProperty(PropertyName="xpath")]
		public string	Xpath;

		/// <summary>
		/// variables
		/// </summary>
		[JsonProperty(PropertyName="variables")]
		public IList<MImportXMLFormatVariable>	Variables = new List<MImportXMLFormatVariable>();

		/// <summary>
		/// Default constructor initiatilizes with empty document / default values for basic and
		/// extended field types.
		/// </summary>
		public MImportXMLFormat() :
				base()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// MImportXMLFormat Copy Constructor, make a copy of another MImportXMLFormat object
		/// </summary>
		public MImportXMLFormat(MImportXMLFormat toCopy ):
				base(toCopy)
		{
			Xslt = toCopy.Xslt;
			Xpath = toCopy.Xpath;
			// This copies the list and each variable object; a null Variables value stays null.
			Variables = toCopy.Variables?.Select(v => (MImportXMLFormatVariable)Activator.CreateInstance(v.GetType(), v)).ToList();
		}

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
