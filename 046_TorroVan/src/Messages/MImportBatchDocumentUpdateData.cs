namespace TorroVan.Messages
{
	using TorroVan.JsonAttributes;
	using TorroVan.LowLevel;
	using Newtonsoft.Json;
	using System;

	/// <summary>
	/// Base for batch document messages. Variables is free-form text.
	/// </summary>
	[Serializable]
	public class MImportBatchDocumentUpdateData : IMessage
	{
		[JsonProperty(PropertyName = "variables")]
		public string Variables;

		public MImportBatchDocumentUpdateData()
		{
			InitializeSpecificFields();
		}

		public MImportBatchDocumentUpdateData(MImportBatchDocumentUpdateData toCopy)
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
