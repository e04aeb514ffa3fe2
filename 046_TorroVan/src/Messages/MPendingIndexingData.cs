/*
 * Describes one indexing job by an object code and an integer priority, which is 0 unless set;
 * MPendingIndexingInfo extends it with status fields.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	[Serializable]
	/// <summary>Repräsentiert die Daten eines Indizierungsauftrages.</summary>
	public class MPendingIndexingData : IMessage
	{
		public MPendingIndexingData()
		{
			InitializeSpecificFields();
		}
		public MPendingIndexingData(MPendingIndexingData toCopy)
		{
            // Null stays null; any other code is copied as its runtime type.
            Object = toCopy.Object != null ? (MCode)Activator.CreateInstance(toCopy.Object.GetType(), toCopy.Object) : null;
            Priority = toCopy.Priority;
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}

		[JsonProperty(PropertyName = "object")]
		public MCode Object;

		[JsonProperty(PropertyName = "priority")]
		public int Priority;
	}
}
