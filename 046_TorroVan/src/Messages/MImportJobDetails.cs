using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TorroVan.Messages
{
	/// <summary>
	/// Job details
	/// </summary>
	[Serializable]
	public class MImportJobDetails : MJobDetails
	{

		/// <summary>
		/// ERRORHANDLING_STOP_AND_ROLLBACK_BATCH_ON_ERROR, ERRORHANDLING_CONTINUE_ON_ERROR
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="errorHandling")]
		public string	/* string can be used for enum also */ ErrorHandling;
		public static readonly string ERRORHANDLING_STOP_AND_ROLLBACK_BATCH_ON_ERROR = "S";

		public static readonly string ERRORHANDLING_CONTINUE_ON_ERROR = "C";

		/// <summary>
		/// Lists every accepted error handling value; a new ERRORHANDLING_ constant must be added
		/// here too.
		/// </summary>
		public static readonly string[] ALL_ERRORHANDLING = {ERRORHANDLING_STOP_AND_ROLLBACK_BATCH_ON_ERROR, ERRORHANDLING_CONTINUE_ON_ERROR};

		/// <summary>
		/// Number of batch threads to process a batch job in parallel
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="batchThreads")]
		public int	BatchThreads;

		/// <summary>
		/// maximum processed batches for current execution
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="maximuProcessedBatches")]
		public int?	MaximuProcessedBatches;

		/// <summary>
		/// Datasource
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="importDataSource")]
		public MImportDataSource	ImportDataSource;

		/// <summary>
		/// Actions executed before the full process
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="beforeExecutionActions")]
		public IList<MAction>	BeforeExecutionActions = new List<MAction>();

		/// <summary>
		/// Actions executed before the batch process
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="beforeBatchActions")]
		public IList<MAction>	BeforeBatchActions = new List<MAction>();

		/// <summary>
		/// Actions executed during batch process
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="actions")]
		public IList<MAction>	Actions = new List<MAction>();

		/// <summary>
		/// Actions executed after the batch process
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="afterBatchActions")]
		public IList<MAction>	AfterBatchActions = new List<MAction>();

		/// <summary>
		/// Actions executed after the full process
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="afterExecutionActions")]
		public IList<MAction>	AfterExecutionActions = new List<MAction>();

		/// <summary>
		/// Default constructor initiatilizes with empty document / default values for basic and
		/// extended field types.
		/// </summary>
		public MImportJobDetails() :
				base()
		{
			// New job details default to stopping and rolling back the batch on error, with a
			// single batch thread.
			InitializeSpecificFields();
		}

		/// <summary>
		/// MImportJobDetails Copy Constructor, make a copy of another MImportJobDetails object
		/// </summary>
		public MImportJobDetails(MImportJobDetails toCopy ):
				base(toCopy)
		{
			ErrorHandling = toCopy.ErrorHandling;
			BatchThreads = toCopy.BatchThreads;
			MaximuProcessedBatches = toCopy.MaximuProcessedBatches;
			// Uses the runtime type so a database, mail, folder or other source subclass is copied
			// as that subclass; each subclass needs a copy constructor or this throws.
			ImportDataSource = toCopy.ImportDataSource ==null ? null : (MImportDataSource) Activator.CreateInstance(toCopy.ImportDataSource.GetType(), new object[]{toCopy.ImportDataSource });
			// Makes new lists so that adding or removing actions on the copy leaves the original
			// alone; the MAction objects themselves are shared, not copied. A null list in the
			// source throws here.
			BeforeExecutionActions = new List<MAction>(toCopy.BeforeExecutionActions);
			BeforeBatchActions = new List<MAction>(toCopy.BeforeBatchActions);
			Actions = new List<MAction>(toCopy.Actions);
			AfterBatchActions = new List<MAction>(toCopy.AfterBatchActions);
			AfterExecutionActions = new List<MAction>(toCopy.AfterExecutionActions);
		}

		public override void Initialize() {
			base.Initialize();
			InitializeSpecificFields();
			return;
		}
		void InitializeSpecificFields() {
			ErrorHandling = ERRORHANDLING_STOP_AND_ROLLBACK_BATCH_ON_ERROR;
			BatchThreads = 1;
			return;
		}

	}
}
