/*
 * Extends MDCObjectClassCreateData with a state value, forming a three-level chain. Each
 * constructor and Initialize run the update level, then the create level, before handling State
 * here.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MDCObjectClassInfo : MDCObjectClassCreateData
	{
		[JsonProperty(PropertyName = "state")]
		public MState State;
		
		public MDCObjectClassInfo()
		{
			InitializeSpecificFields();
		}
		
		public MDCObjectClassInfo(MDCObjectClassInfo toCopy) : base(toCopy)
		{
			State = toCopy.State != null ? (MState) Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null;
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
