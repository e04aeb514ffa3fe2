/*
 * Extends MDatabaseCreateData with a state. The base copy constructor copies the create fields
 * first, then the state is cloned through its runtime type's copy constructor.
 */
using System;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MDatabaseFullInfo : MDatabaseCreateData
	{
		[JsonProperty(PropertyName = "state")]
		public MState State { get; set; }

		public MDatabaseFullInfo()
		{
			InitializeSpecificFields();
		}

		public MDatabaseFullInfo(MDatabaseFullInfo toCopy) : base(toCopy)
		{
			State = toCopy.State == null ? null : (MState) Activator.CreateInstance(toCopy.State.GetType(), toCopy.State);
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
