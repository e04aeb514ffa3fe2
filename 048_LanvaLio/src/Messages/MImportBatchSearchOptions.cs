/*
 * Configures how import batches are searched for: a search mode, a file-name glob, the batch file
 * format, a directory, and three switches for recursion, sorting and log diversion. The
 * constructor and Initialize both reset all three switches to false. The copy constructor clones
 * the format through its runtime type.
 */
using LanvaLio.Enums;
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MImportBatchSearchOptions : IMessage
	{
		#region Public properties

		[JsonProperty(PropertyName = "mode")]
		public EImportBatchSearchMode Mode { get; set; }

		[JsonProperty(PropertyName = "batchFileNameGlob")]
		public string BatchFileNameGlob { get; set; }

		/// <summary>
		/// The property is declared as the base MImportFormat, so it can hold MImportCSVFormat,
		/// MImportBINFormat or another subclass. The copy keeps that subclass because the clone is
		/// built from the value's runtime type.
		/// </summary>
		[JsonProperty(PropertyName = "batchFileFormat")]
		public MImportFormat BatchFileFormat { get; set; }

		[JsonProperty(PropertyName = "batchDirectoryBE")]
		public string BatchDirectoryBE { get; set; }

		[JsonProperty(PropertyName = "recurseInSubdirectories")]
		public bool RecurseInSubdirectories { get; set; }

		[JsonProperty(PropertyName = "sortDirectories")]
		public bool SortDirectories { get; set; }

		[JsonProperty(PropertyName = "divertLog")]
		public bool DivertLog { get; set; }

		#endregion


		#region Constructors

		public MImportBatchSearchOptions()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public MImportBatchSearchOptions(MImportBatchSearchOptions toCopy)
		{
			this.Mode = toCopy.Mode;
			this.BatchFileNameGlob = toCopy.BatchFileNameGlob;
			this.BatchFileFormat = toCopy.BatchFileFormat == null ? null : (MImportFormat)Activator.CreateInstance(toCopy.BatchFileFormat.GetType(), toCopy.BatchFileFormat);
			this.BatchDirectoryBE = toCopy.BatchDirectoryBE;
			this.RecurseInSubdirectories = toCopy.RecurseInSubdirectories;
			this.SortDirectories = toCopy.SortDirectories;
			this.DivertLog = toCopy.DivertLog;
		}
		#endregion


        #region Initializations

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            // A bool is already false by default, so these lines only take effect when Initialize
            // resets an object whose switches were changed.
            this.RecurseInSubdirectories = false;
            this.SortDirectories = false;
            this.DivertLog = false;
        }
        #endregion
    }
}
