namespace TorroVan.Messages
{
	using TorroVan.JsonAttributes;
	using TorroVan.LowLevel;
	using Newtonsoft.Json;
	using System;

	/// <summary>
	/// How batches are found. Mode takes one of the MODE values, and the file format may be any
	/// MImportFormat subclass.
	/// </summary>
	[Serializable]
	public class MImportBatchSearchOptions : IMessage
	{
		[JsonProperty(PropertyName = "mode")]
		public string Mode;
		[JsonProperty(PropertyName = "batchFileNameGlob")]
		public string BatchFileNameGlob;
		[JsonProperty(PropertyName = "batchFileFormat")]
		public MImportFormat BatchFileFormat;
		[JsonProperty(PropertyName = "batchDirectoryBE")]
		public string BatchDirectoryBE;
		[JsonProperty(PropertyName = "recurseInSubdirectories")]
		public bool RecurseInSubdirectories;
		[JsonProperty(PropertyName = "sortDirectories")]
		public bool SortDirectories;
		[JsonProperty(PropertyName = "divertLog")]
		public bool DivertLog;

		public MImportBatchSearchOptions()
		{
			InitializeSpecificFields();
		}

		public MImportBatchSearchOptions(MImportBatchSearchOptions toCopy)
		{
			Mode = toCopy.Mode;
			BatchFileNameGlob = toCopy.BatchFileNameGlob;
			// The copy keeps the format's concrete type. A null format stays null.
			BatchFileFormat = toCopy.BatchFileFormat == null ? null : (MImportFormat) Activator.CreateInstance(toCopy.BatchFileFormat.GetType(),toCopy.BatchFileFormat);
			BatchDirectoryBE = toCopy.BatchDirectoryBE;
			RecurseInSubdirectories = toCopy.RecurseInSubdirectories;
			SortDirectories = toCopy.SortDirectories;
			DivertLog = toCopy.DivertLog;
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
			// All three switches default to off, both at construction and on reset.
			RecurseInSubdirectories = false;
			SortDirectories = false;
			DivertLog = false;
		}

		public static readonly string MODE_SUBDIRECTORY = "SUB";
		public static readonly string MODE_FILE_INSIDE_SUBDIRECTORY = "FIS";
		public static readonly string MODE_FILE_IN_ROOT = "FIR";
		public static readonly string[] ALL_MODE = {MODE_SUBDIRECTORY,MODE_FILE_INSIDE_SUBDIRECTORY,MODE_FILE_IN_ROOT};
	}
}
