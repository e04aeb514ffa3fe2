/*
 * Extends MDCObjectBaseCreateData with binary content. A copy first rebuilds the inherited parts
 * in the base class and then BinaryContent, and Initialize runs the base hook before this class's
 * own.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MDCObjectCreateData : MDCObjectBaseCreateData
	{
		[JsonProperty(PropertyName = "binaryContent")]
		public MDCObjectVersionCreateData BinaryContent;
		
		public MDCObjectCreateData()
		{
			InitializeSpecificFields();
		}
		
		public MDCObjectCreateData(MDCObjectCreateData toCopy) : base(toCopy)
		{
			BinaryContent = toCopy.BinaryContent != null ? (MDCObjectVersionCreateData) Activator.CreateInstance(toCopy.BinaryContent.GetType(), toCopy.BinaryContent) : null;
		}
		
		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
