using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TorroVan.Messages
{
	/// <summary>
	/// This message contains extended definition of VFS import data source
	/// </summary>
	[Serializable]
	public class MImportVFSDataSource : MImportDataSource
	{

		/// <summary>
		/// rootPath
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="rootPath")]
		public string	RootPath;

		/// <summary>
		/// incomingDirectory
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="incomingDirectory")]
		public string	IncomingDirectory;

		/// <summary>
		/// outgoingDirectory
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="outgoingDirectory")]
		public string	OutgoingDirectory;

		/// <summary>
		/// errorDirectory
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="errorDirectory")]
		public string	ErrorDirectory;

		/// <summary>
		/// workDirectory
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="workDirectory")]
		public string	WorkDirectory;

		/// <summary>
		/// behaviour at the beginning of each run : ONSTARTBEHAVIOUR_CREATE, ONSTARTBEHAVIOUR_MOVE
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="onStartBehaviour")]
		public string	/* string can be used for enum also */ OnStartBehaviour;
		public static readonly string ONSTARTBEHAVIOUR_CREATE = "C";

		public static readonly string ONSTARTBEHAVIOUR_MOVE = "M";

		/// <summary>
		/// Lists every accepted on-start value; the start, success and failure sets use the same
		/// letters C and M, so a value is only meaningful together with its field.
		/// </summary>
		public static readonly string[] ALL_ONSTARTBEHAVIOUR = {ONSTARTBEHAVIOUR_CREATE, ONSTARTBEHAVIOUR_MOVE};

		/// <summary>
		/// file to be created at the beginning of each run
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="onStartFile")]
		public string	OnStartFile;

		/// <summary>
		/// behaviour at the end of each batch without errors: ONSUCCESSBEHAVIOUR_CREATE, ONSUCCESSBEHAVIOUR_MOVE, ONSUCCESSBEHAVIOUR_DELETE
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="onSuccessBehaviour")]
		public string	/* string can be used for enum also */ OnSuccessBehaviour;
		public static readonly string ONSUCCESSBEHAVIOUR_CREATE = "C";

		public static readonly string ONSUCCESSBEHAVIOUR_MOVE = "M";

		public static readonly string ONSUCCESSBEHAVIOUR_DELETE = "D";

		/// <summary>
		/// Lists every accepted on-success value; D for delete exists for success and failure but
		/// not for start.
		/// </summary>
		public static readonly string[] ALL_ONSUCCESSBEHAVIOUR = {ONSUCCESSBEHAVIOUR_CREATE, ONSUCCESSBEHAVIOUR_MOVE, ONSUCCESSBEHAVIOUR_DELETE};

		/// <summary>
		/// file to be created at the end of each batch without error
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="onSuccessFile")]
		public string	OnSuccessFile;

		/// <summary>
		/// behaviour at the end of each batch with errors: ONFAILUREBEHAVIOUR_CREATE, ONFAILUREBEHAVIOUR_MOVE, ONFAILUREBEHAVIOUR_DELETE
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="onFailureBehaviour")]
		public string	/* string can be used for enum also */ OnFailureBehaviour;
		public static readonly string ONFAILUREBEHAVIOUR_CREATE = "C";

		public static readonly string ONFAILUREBEHAVIOUR_MOVE = "M";

		public static readonly string ONFAILUREBEHAVIOUR_DELETE = "D";

		/// <summary>
		/// Lists every accepted on-failure value; a new ONFAILUREBEHAVIOUR_ constant must be added
		/// here too.
		/// </summary>
		public static readonly string[] ALL_ONFAILUREBEHAVIOUR = {ONFAILUREBEHAVIOUR_CREATE, ONFAILUREBEHAVIOUR_MOVE, ONFAILUREBEHAVIOUR_DELETE};

		/// <summary>
		/// file to be created at the end of each batch with error
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="onFailureFile")]
		public string	OnFailureFile;

		/// <summary>
		/// batchSearchOptions
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="batchSearchOptions")]
		public MImportBatchSearchOptions	BatchSearchOptions;

		/// <summary>
		/// documentSearchOptions
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="documentSearchOptions")]
		public MImportDocumentSearchOptions	DocumentSearchOptions;

		/// <summary>
		/// quietPeriod
		/// 	
		/// </summary>
		[JsonProperty(PropertyName="quietPeriod")]
		public int?	QuietPeriod;

		/// <summary>
		/// Default constructor initiatilizes with empty document / default values for basic and
		/// extended field types.
		/// </summary>
		public MImportVFSDataSource() :
				base()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// MImportVFSDataSource Copy Constructor, make a copy of another MImportVFSDataSource object
		/// </summary>
		public MImportVFSDataSource(MImportVFSDataSource toCopy ):
				base(toCopy)
		{
			RootPath = toCopy.RootPath;
			IncomingDirectory = toCopy.IncomingDirectory;
			OutgoingDirectory = toCopy.OutgoingDirectory;
			ErrorDirectory = toCopy.ErrorDirectory;
			WorkDirectory = toCopy.WorkDirectory;
			OnStartBehaviour = toCopy.OnStartBehaviour;
			OnStartFile = toCopy.OnStartFile;
			OnSuccessBehaviour = toCopy.OnSuccessBehaviour;
			OnSuccessFile = toCopy.OnSuccessFile;
			OnFailureBehaviour = toCopy.OnFailureBehaviour;
			OnFailureFile = toCopy.OnFailureFile;
			// Both search option objects are copied by runtime type, so a copy can be changed
			// without touching the original; a null option stays null.
			BatchSearchOptions = toCopy.BatchSearchOptions ==null ? null : (MImportBatchSearchOptions) Activator.CreateInstance(toCopy.BatchSearchOptions.GetType(), new object[]{toCopy.BatchSearchOptions });
			DocumentSearchOptions = toCopy.DocumentSearchOptions ==null ? null : (MImportDocumentSearchOptions) Activator.CreateInstance(toCopy.DocumentSearchOptions.GetType(), new object[]{toCopy.DocumentSearchOptions });
			QuietPeriod = toCopy.QuietPeriod;
		}

		public override void Initialize() {
			base.Initialize();
			InitializeSpecificFields();
			return;
		}
		void InitializeSpecificFields() {
			// Unlike the folder source, which defaults to 1, the default quiet period here is 0.
			QuietPeriod = 0;
			return;
		}

	}
}
