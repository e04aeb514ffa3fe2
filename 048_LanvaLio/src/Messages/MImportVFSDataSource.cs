/*
 * Settings for importing from a file system source: a root path, incoming, outgoing, error and
 * work directories, a behaviour and file name for each of the start, success and failure cases,
 * nested batch and document search options, and a quiet period. The default constructor and
 * Initialize set only QuietPeriod, to 0, after the base defaults. The copy constructor copies
 * strings and enum values directly and rebuilds both nested option objects, so edits to the copy's
 * options do not reach the source.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MImportVFSDataSource : MImportDataSource
	{
#region Constructors

		public MImportVFSDataSource() : base()
		{
			InitializeSpecificFields();
		}

		public MImportVFSDataSource(MImportVFSDataSource toCopy) : base(toCopy)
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
			// Each option object is created through its runtime type's copy constructor, keeping
			// any subclass; a null option stays null. For the document options this also copies
			// their format in the same way.
			BatchSearchOptions = toCopy.BatchSearchOptions == null ? null : (MImportBatchSearchOptions) Activator.CreateInstance(toCopy.BatchSearchOptions.GetType(), toCopy.BatchSearchOptions);
			DocumentSearchOptions = toCopy.DocumentSearchOptions == null ? null : (MImportDocumentSearchOptions) Activator.CreateInstance(toCopy.DocumentSearchOptions.GetType(), toCopy.DocumentSearchOptions);
			QuietPeriod = toCopy.QuietPeriod;
		}

#endregion

#region Public Properties

		[JsonProperty(PropertyName = "rootPath")]
		public string RootPath { get; set; }
		
		[JsonProperty(PropertyName = "incomingDirectory")]
		public string IncomingDirectory { get; set; }
		
		[JsonProperty(PropertyName = "outgoingDirectory")]
		public string OutgoingDirectory { get; set; }
		
		[JsonProperty(PropertyName = "errorDirectory")]
		public string ErrorDirectory { get; set; }
		
		[JsonProperty(PropertyName = "workDirectory")]
		public string WorkDirectory { get; set; }
		
		/// <summary>
		/// Each behaviour enum is paired with the file field after it, and the two are copied and
		/// serialised separately.
		/// </summary>
		[JsonProperty(PropertyName = "onStartBehaviour")]
		public EImportVFSOnStartBehaviour OnStartBehaviour { get; set; }
		
		[JsonProperty(PropertyName = "onStartFile")]
		public string OnStartFile { get; set; }
		
		[JsonProperty(PropertyName = "onSuccessBehaviour")]
		public EImportVFSOnSuccessBehaviour OnSuccessBehaviour { get; set; }
		
		[JsonProperty(PropertyName = "onSuccessFile")]
		public string OnSuccessFile { get; set; }
		
		[JsonProperty(PropertyName = "onFailureBehaviour")]
		public EImportVFSOnFailureBehaviour OnFailureBehaviour { get; set; }
		
		[JsonProperty(PropertyName = "onFailureFile")]
		public string OnFailureFile { get; set; }
		
		/// <summary>
		/// batch search options
		/// </summary>
		[JsonProperty(PropertyName = "batchSearchOptions")]
		public MImportBatchSearchOptions BatchSearchOptions { get; set; }
		
		[JsonProperty(PropertyName = "documentSearchOptions")]
		public MImportDocumentSearchOptions DocumentSearchOptions { get; set; }
		
		[JsonProperty(PropertyName = "quietPeriod")]
		public int? QuietPeriod { get; set; }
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
			// Unlike the STD source, which defaults to 1, this source defaults to 0; a null in the
			// JSON overrides either.
			QuietPeriod = 0;
		}

#endregion

	}
}
