/*
 * One named variable read from XML: its name, the XPath that selects it and a mode. The default
 * constructor and Initialize set Mode to String; the copy constructor copies all three values and
 * skips that default.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MImportXMLFormatVariable : IMessage
	{
#region Constructors

		public MImportXMLFormatVariable() : base()
		{
			InitializeSpecificFields();
		}

		public MImportXMLFormatVariable(MImportXMLFormatVariable toCopy)
		{
			Name = toCopy.Name;
			Xpath = toCopy.Xpath;
			Mode = toCopy.Mode;
		}

#endregion

#region Public Properties

		[JsonProperty(PropertyName = "name")]
		public string Name { get; set; }
		
		[JsonProperty(PropertyName = "xpath")]
		public string Xpath { get; set; }
		
		[JsonProperty(PropertyName = "mode")]
		public EImportXMLVariableMode Mode { get; set; }
#endregion

#region Public Methods

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

#endregion

#region Private Methods
		private void InitializeSpecificFields()
		{
			// Also the value a new variable has when JSON leaves out "mode", since the
			// deserialiser starts from the default constructor.
			Mode = EImportXMLVariableMode.String;
		}

#endregion

	}
}
