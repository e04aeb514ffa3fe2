namespace TorroVan.Messages
{
	using TorroVan.JsonAttributes;
	using TorroVan.LowLevel;
	using Newtonsoft.Json;
	using System;

	/// <summary>
	/// One history entry for an object: who acted, when, the resulting state, and action text.
	/// </summary>
	[Serializable]
	public class MHistoricEntry : IMessage
	{
		[JsonProperty(PropertyName = "objectCode")]
		public MCode ObjectCode;
		[JsonProperty(PropertyName = "user")]
		public MCode User;
		[JsonProperty(PropertyName = "date")]
		public DateTime Date;
		[JsonProperty(PropertyName = "state")]
		public MState State;
		[JsonProperty(PropertyName = "previousAction")]
		public string PreviousAction;
		[JsonProperty(PropertyName = "detailAction")]
		public string DetailAction;

		public MHistoricEntry()
		{
			InitializeSpecificFields();
		}

		public MHistoricEntry(MHistoricEntry toCopy)
		{
			// Code and state members are copied through their runtime types. A null member stays
			// null.
			ObjectCode = toCopy.ObjectCode == null ? null : (MCode) Activator.CreateInstance(toCopy.ObjectCode.GetType(),toCopy.ObjectCode);
			User = toCopy.User == null ? null : (MCode) Activator.CreateInstance(toCopy.User.GetType(),toCopy.User);
			Date = toCopy.Date;
			State = toCopy.State == null ? null : (MState) Activator.CreateInstance(toCopy.State.GetType(),toCopy.State);
			PreviousAction = toCopy.PreviousAction;
			DetailAction = toCopy.DetailAction;
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
