/*
 * Base message for an import file format, holding only its format type; subclasses such as
 * MImportXMLFormat add their own fields and override the virtual Initialize here, which itself
 * sets nothing.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MImportFormat : IMessage
	{
#region Constructors

		public MImportFormat() : base()
		{
			InitializeSpecificFields();
		}

		public MImportFormat(MImportFormat toCopy)
		{
			Type = toCopy.Type;
		}

#endregion

#region Public Properties

		[JsonProperty(PropertyName = "type")]
		public EImportFormatType Type { get; set; }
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
		}

#endregion

	}
}
