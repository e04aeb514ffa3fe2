using System;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// MTaskCreateLogInfo Create container automatically generated from its abstract definition
	/// </summary>
	[Serializable]
	public class MTaskCreateLogInfo : MLoggingDetail
	{
		// Priority values
		static public readonly int PRIORITY_VERY_LOW = -2;
		/// <summary>
		/// The scale runs from -2 to 2 with 0 as normal. An int field starts at 0, so a new
		/// instance starts at normal priority. These values repeat the ones in MTaskData and must
		/// be kept equal to them.
		/// </summary>
		static public readonly int PRIORITY_LOW = -1;
		static public readonly int PRIORITY_NORMAL = 0;
		static public readonly int PRIORITY_HIGH = 1;
		static public readonly int PRIORITY_VERY_HIGH = 2;

		/// <summary>
		/// Constructor
		/// </summary>
		public MTaskCreateLogInfo() : base()
		{
			// Initialization
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public MTaskCreateLogInfo(MTaskCreateLogInfo toCopy) : base (toCopy)
		{
			// The codes are cloned through their runtime types and the dates copy by value.
			// Description is a string and is immutable, so sharing the reference is fine.
			ParentTaskCode = toCopy.ParentTaskCode != null ? (MCode)Activator.CreateInstance(toCopy.ParentTaskCode.GetType(), toCopy.ParentTaskCode) : null;
			Operator = toCopy.Operator != null ? (MCode)Activator.CreateInstance(toCopy.Operator.GetType(), toCopy.Operator) : null;
			Priority = toCopy.Priority;
			OpportunDate = toCopy.OpportunDate;
			Limit1Date = toCopy.Limit1Date;
			Limit2Date = toCopy.Limit2Date;
			Description = toCopy.Description;
		}

		/// <summary>
		/// Reset
		/// </summary>
		public override void Initialize()
		{
			// Base class
			base.Initialize();

			// Fields specific to this class
			InitializeSpecificFields();
		}

		/// <summary>
		/// Empty, so a reset leaves the log fields as they were.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}

		// Reference attributes
		/// <summary>
		/// ParentTaskCode
		/// </summary>
		[JsonProperty(PropertyName = "parentTaskCode")]
		public MCode ParentTaskCode;

		/// <summary>
		/// Operator
		/// </summary>
		[JsonProperty(PropertyName = "operator")]
		public MCode Operator;

		/// <summary>
		/// Priority
		/// </summary>
		[JsonProperty(PropertyName = "priority")]
		public int Priority;

		/// <summary>
		/// OpportunDate
		/// </summary>
		[JsonProperty(PropertyName = "opportunDate")]
		public DateTime? OpportunDate;

		/// <summary>
		/// Limit1Date
		/// </summary>
		[JsonProperty(PropertyName = "limit1Date")]
		public DateTime? Limit1Date;

		/// <summary>
		/// Limit2Date
		/// </summary>
		[JsonProperty(PropertyName = "limit2Date")]
		public DateTime? Limit2Date;

		/// <summary>
		/// Description
		/// </summary>
		[JsonProperty(PropertyName = "description")]
		public string Description;
	}
}
