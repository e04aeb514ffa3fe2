/*
 * Adds a code to MDCObjectClassUpdateData. The copy constructor first lets the base copy the index
 * model, labels and descriptions, then rebuilds Code through its runtime type.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MDCObjectClassCreateData : MDCObjectClassUpdateData
	{
		[JsonProperty(PropertyName = "code")]
		public MCode Code;
		
		public MDCObjectClassCreateData()
		{
			InitializeSpecificFields();
		}
		
		public MDCObjectClassCreateData(MDCObjectClassCreateData toCopy) : base(toCopy)
		{
			Code = toCopy.Code != null ? (MCode) Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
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
