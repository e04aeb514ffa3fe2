namespace TorroVan.Messages
{
	using Newtonsoft.Json;
	using System;

	/// <summary>
	/// Document info that adds nothing to the update data fields.
	/// </summary>
	[Serializable]
	public class MImportBatchDocumentInfo : MImportBatchDocumentUpdateData
	{
		public MImportBatchDocumentInfo()
		{
			InitializeSpecificFields();
		}

		public MImportBatchDocumentInfo(MImportBatchDocumentInfo toCopy) : base(toCopy)
		{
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
