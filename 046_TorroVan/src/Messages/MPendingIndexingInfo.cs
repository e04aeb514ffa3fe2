/*
 * Extends the pending-indexing data with its own code, a state, a creation date and optional start
 * and error details. The copy constructor first lets the base copy Object and Priority, then
 * copies the fields declared here, cloning Code and State through their runtime types.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	[Serializable]

	public class MPendingIndexingInfo : MPendingIndexingData
	{
		public MPendingIndexingInfo()
		{
			InitializeSpecificFields();
		}
		public MPendingIndexingInfo(MPendingIndexingInfo toCopy) : base(toCopy)
		{
            Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
            State = toCopy.State != null ? (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null;
            CreationDate = toCopy.CreationDate;
            StartDate = toCopy.StartDate;
            ErrorDate = toCopy.ErrorDate;
            ErrorText = toCopy.ErrorText;
		}

		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}

		[JsonProperty(PropertyName = "code")]
		public MCode Code;

		[JsonProperty(PropertyName = "state")]
		public MState State;

		/// <summary>
		/// Not nullable, so an unset creation date reads as DateTime.MinValue; the start and error
		/// dates below stay null until set.
		/// </summary>
		[JsonProperty(PropertyName = "creationDate")]
		public DateTime CreationDate;

		[JsonProperty(PropertyName = "startDate")]
		public DateTime? StartDate;

		[JsonProperty(PropertyName = "errorDate")]
		public DateTime? ErrorDate;

		[JsonProperty(PropertyName = "errorText")]
		public string ErrorText;
	}
}
