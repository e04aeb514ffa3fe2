/*
 * XML import format that adds an XSLT string, an XPath and a list of variable definitions to the
 * format type from MImportFormat. The list starts empty rather than null, and the copy constructor
 * builds new variable objects so edits to the copy do not reach the source. Initialize adds no
 * defaults of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MImportXMLFormat : MImportFormat
	{
#region Constructors

		public MImportXMLFormat() : base()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Runs the base copy first so the format type is copied too; the two strings are then
		/// assigned directly.
		/// </summary>
		public MImportXMLFormat(MImportXMLFormat toCopy) : base(toCopy)
		{
			Xslt = toCopy.Xslt;
			Xpath = toCopy.Xpath;
			// This copies the list and each variable object; a null Variables value stays null.
			Variables = toCopy.Variables?.Select(v => (MImportXMLFormatVariable)Activator.CreateInstance(v.GetType(), v)).ToList();
		}

#endregion

#region Public Properties

		[JsonProperty(PropertyName = "xslt")]
		public string Xslt { get; set; }
		
		[JsonProperty(PropertyName = "xpath")]
		public string Xpath { get; set; }
		
		/// <summary>
		/// List variable definitions
		/// </summary>
		[JsonProperty(PropertyName = "variables")]
		public IList<MImportXMLFormatVariable> Variables { get; set; } = new List<MImportXMLFormatVariable>();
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
		}

#endregion

	}
}
