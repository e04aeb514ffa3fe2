namespace TorroVan.Messages
{
	using TorroVan.JsonAttributes;
	using TorroVan.LowLevel;
	using Newtonsoft.Json;
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Batch info extended with variables, document names and log lines. Both lists start empty.
	/// </summary>
	[Serializable]
	public class MImportBatchFullInfo : MImportBatchInfo
	{
		[JsonProperty(PropertyName = "variables")]
		public string Variables;
		[JsonProperty(PropertyName = "documents")]
		public IList<string> Documents = new List<string>();
		[JsonProperty(PropertyName = "logs")]
		public IList<string> Logs = new List<string>();

		public MImportBatchFullInfo()
		{
			InitializeSpecificFields();
		}

		public MImportBatchFullInfo(MImportBatchFullInfo toCopy) : base(toCopy)
		{
			Variables = toCopy.Variables;
			// New lists, so changes made to the copy stay off the source.
			Documents = new List<string>(toCopy.Documents);
			Logs = new List<string>(toCopy.Logs);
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
