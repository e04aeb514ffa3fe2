using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
	/// The job dispatch will consist of reading the configured source and generate batches according to the definition of the source and the user configurations.<br/>
	/// Then, a job will be launched for each of the generated batches.
	/// When each batch is launched, each of the before batch actions will be passed in sequence, then the main actions of each document in the batch will be executed and finally the after batch actions will be passed.
	/// </summary>
	[Serializable]
	public class MImportJobDetails : MJobDetails
	{
		/// <summary>
		/// List of executions that are launched before all generated batches are launched
		/// </summary>
		[JsonProperty(PropertyName = "beforeExecutionActions")]
		public IList<MAction> BeforeExecutionActions { get; set; } = new List<MAction>();
		
		/// <summary>
		/// List of executions that are launched before each batch
		/// </summary>
		[JsonProperty(PropertyName = "beforeBatchActions")]
		public IList<MAction> BeforeBatchActions { get; set; } = new List<MAction>();
		
		/// <summary>
		/// List of main actions to be launched by each document of each batch
		/// </summary>
		[JsonProperty(PropertyName = "actions")]
		public IList<MAction> Actions { get; set; } = new List<MAction>();
		
		/// <summary>
		/// List of executions that are launched after each batch
		/// </summary>
		[JsonProperty(PropertyName = "afterBatchActions")]
		public IList<MAction> AfterBatchActions { get; set; } = new List<MAction>();
		
		/// <summary>
		/// List of executions that are launched after all generated batches are launched
		/// </summary>
		[JsonProperty(PropertyName = "afterExecutionActions")]
		public IList<MAction> AfterExecutionActions { get; set; } = new List<MAction>();
#region Constructors

		public MImportJobDetails() : base()
		{
			InitializeSpecificFields();
		}

		public MImportJobDetails(MImportJobDetails toCopy) : base(toCopy)
		{
			ErrorHandling = toCopy.ErrorHandling;
			BatchThreads = toCopy.BatchThreads;
			MaximuProcessedBatches = toCopy.MaximuProcessedBatches;
			// The data source is rebuilt through its runtime type, so a database, mail or folder
			// source keeps all of its subclass fields.
			ImportDataSource = toCopy.ImportDataSource == null ? null : (MImportDataSource) Activator.CreateInstance(toCopy.ImportDataSource.GetType(), toCopy.ImportDataSource);
			// The five action lists are new lists, but they hold the same MAction objects.
			// Changing an action also changes it in the original. A null list throws here.
			BeforeExecutionActions = new List<MAction>(toCopy.BeforeExecutionActions);
			BeforeBatchActions = new List<MAction>(toCopy.BeforeBatchActions);
			Actions = new List<MAction>(toCopy.Actions);
			AfterBatchActions = new List<MAction>(toCopy.AfterBatchActions);
			AfterExecutionActions = new List<MAction>(toCopy.AfterExecutionActions);
		}

#endregion

#region Public Properties

		[JsonProperty(PropertyName = "errorHandling")]
		public EImportJobErrorHandling ErrorHandling { get; set; }
		
		/// <summary>
		/// Maximum number of simultaneous batches to be processed
		/// </summary>
		[JsonProperty(PropertyName = "batchThreads")]
		public int BatchThreads { get; set; }
		
		/// <summary>
		/// Maximum number of batches to be processed by the task. Whenever this number is exceeded the job will be paused
		/// </summary>
		[JsonProperty(PropertyName = "maximuProcessedBatches")]
		public int? MaximuProcessedBatches { get; set; }
		
		/// <summary>
		/// Data source for import content that is the source of all content to be imported and whose definition is encapsulated in a separate object
		/// </summary>
		[JsonProperty(PropertyName = "importDataSource")]
		public MImportDataSource ImportDataSource { get; set; }
#endregion

#region Public Methods

		public override void Initialize()
		{
			base.Initialize ();
			InitializeSpecificFields();
		}

#endregion

#region Private Methods
		private void InitializeSpecificFields()
		{
			// By default an error stops the batch and rolls it back, and one batch runs at a time.
			// MaximuProcessedBatches stays null, so no limit is set.
			ErrorHandling = EImportJobErrorHandling.StopAndRollbackBatchOnError;
			BatchThreads = 1;
		}

#endregion

	}
}
