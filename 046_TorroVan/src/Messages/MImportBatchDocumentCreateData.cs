namespace TorroVan.Messages
{
	using TorroVan.Types;
	using Newtonsoft.Json;
	using System;

	/// <summary>
	/// A batch document carrying a file name and its binary content. Binary starts as an empty
	/// instance, never null.
	/// </summary>
	[Serializable]
	public class MImportBatchDocumentCreateData : MImportBatchDocumentUpdateData
	{
		[JsonProperty(PropertyName = "filename")]
		public string Filename;
		[JsonProperty(PropertyName = "binary")]
		public BinaryData Binary = new BinaryData();

		public MImportBatchDocumentCreateData()
		{
			InitializeSpecificFields();
		}

		public MImportBatchDocumentCreateData(MImportBatchDocumentCreateData toCopy) : base(toCopy)
		{
			Filename = toCopy.Filename;
			Binary = toCopy.Binary;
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
