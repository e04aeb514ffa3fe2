namespace TorroVan.Messages
{
	using TorroVan.JsonAttributes;
	using TorroVan.LowLevel;
	using Newtonsoft.Json;
	using System;

	/// <summary>
	/// Creates an import batch for a job at a path. Variables is free-form text.
	/// </summary>
	[Serializable]
	public class MImportBatchCreateData : IMessage
	{
		[JsonProperty(PropertyName = "job")]
		public MCode Job;
		[JsonProperty(PropertyName = "path")]
		public string Path;
		[JsonProperty(PropertyName = "variables")]
		public string Variables;

		public MImportBatchCreateData()
		{
			InitializeSpecificFields();
		}

		public MImportBatchCreateData(MImportBatchCreateData toCopy)
		{
			// The job code is copied through its runtime type. A null job stays null.
			Job = toCopy.Job == null ? null : (MCode) Activator.CreateInstance(toCopy.Job.GetType(),toCopy.Job);
			Path = toCopy.Path;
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
