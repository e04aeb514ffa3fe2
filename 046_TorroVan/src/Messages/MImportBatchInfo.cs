namespace TorroVan.Messages
{
	using TorroVan.JsonAttributes;
	using TorroVan.LowLevel;
	using Newtonsoft.Json;
	using System;

	/// <summary>
	/// Summary of an import batch. ProcessingCount is a plain int, so it defaults to 0.
	/// </summary>
	[Serializable]
	public class MImportBatchInfo : IMessage
	{
		[JsonProperty(PropertyName = "id")]
		public MCode Id;
		[JsonProperty(PropertyName = "state")]
		public MState State;
		[JsonProperty(PropertyName = "job")]
		public MCode Job;
		[JsonProperty(PropertyName = "createUser")]
		public MCode CreateUser;
		[JsonProperty(PropertyName = "createDate")]
		public DateTime CreateDate;
		[JsonProperty(PropertyName = "path")]
		public string Path;
		[JsonProperty(PropertyName = "processingCount")]
		public int ProcessingCount;

		public MImportBatchInfo()
		{
			InitializeSpecificFields();
		}

		public MImportBatchInfo(MImportBatchInfo toCopy)
		{
			// Each code and state member is copied through its runtime type's copy constructor.
			// Null members stay null.
			Id = toCopy.Id == null ? null : (MCode) Activator.CreateInstance(toCopy.Id.GetType(),toCopy.Id);
			State = toCopy.State == null ? null : (MState) Activator.CreateInstance(toCopy.State.GetType(),toCopy.State);
			Job = toCopy.Job == null ? null : (MCode) Activator.CreateInstance(toCopy.Job.GetType(),toCopy.Job);
			CreateUser = toCopy.CreateUser == null ? null : (MCode) Activator.CreateInstance(toCopy.CreateUser.GetType(),toCopy.CreateUser);
			CreateDate = toCopy.CreateDate;
			Path = toCopy.Path;
			ProcessingCount = toCopy.ProcessingCount;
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
