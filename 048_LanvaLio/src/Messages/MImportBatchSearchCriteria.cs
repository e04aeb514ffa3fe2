/*
 * Adds batch-specific filters to the shared MSearchCriteria: a job, a processing count and a path
 * fragment. It also lists the column names a sort can use. The copy constructor lets the base copy
 * its fields, then clones the job and copies the rest.
 */
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MImportBatchSearchCriteria : MSearchCriteria
	{
		#region Public properties

		[JsonProperty(PropertyName = "job")]
		public MCode Job { get; set; }

		/// <summary>
		/// This is nullable, so an unset count (null) can be told apart from a count of zero.
		/// </summary>
		[JsonProperty(PropertyName = "processingCount")]
		public int? ProcessingCount { get; set; }

		[JsonProperty(PropertyName = "pathContaining")]
		public string PathContaining { get; set; }
		#endregion


		#region Constructors

		public MImportBatchSearchCriteria() : base()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public MImportBatchSearchCriteria(MImportBatchSearchCriteria toCopy) : base(toCopy)
		{
			this.Job = toCopy.Job == null ? null : (MCode)Activator.CreateInstance(toCopy.Job.GetType(), toCopy.Job);
			this.ProcessingCount = toCopy.ProcessingCount;
			this.PathContaining = toCopy.PathContaining;
		}
		#endregion


		#region Initializations

		public override void Initialize()
		{
			base.Initialize();
			this.InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
		#endregion


		#region Public classes

		/// <summary>
		/// These are fixed column identifiers for sorting. They are upper-case names such as
		/// PROC_COUNT, not the property names.
		/// </summary>
		public static class SortingSortColumn
		{
			public const string Id = "ID";
			public const string Path = "PATH";
			public const string State = "STATE";
			public const string ProcCount = "PROC_COUNT";
		}
		#endregion
	}
}
