namespace TorroVan.Messages
{
	using TorroVan.JsonAttributes;
	using TorroVan.LowLevel;
	using Newtonsoft.Json;
	using System;

	/// <summary>
	/// Update message that only replaces the batch variables.
	/// </summary>
	[Serializable]
	public class MImportBatchUpdateData : IMessage
	{
		[JsonProperty(PropertyName = "variables")]
		public string Variables;

		public MImportBatchUpdateData()
		{
			InitializeSpecificFields();
		}

		public MImportBatchUpdateData(MImportBatchUpdateData toCopy)
		{
			Variables = toCopy.Variables;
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
