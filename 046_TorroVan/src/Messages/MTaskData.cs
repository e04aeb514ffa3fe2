using System;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// MTaskData Create container automatically generated from its abstract definition
	/// </summary>
	[Serializable]
	public class MTaskData : TorroVan.LowLevel.IMessage
	{
		// Priority values
		static public readonly int PRIORITY_VERY_LOW = -2;
		/// <summary>
		/// The priority scale runs from -2 (very low) to 2 (very high), and the default 0 means
		/// normal. The same values are declared in MTaskCreateLogInfo and MTaskSearchCriteria.
		/// </summary>
		static public readonly int PRIORITY_LOW = -1;
		static public readonly int PRIORITY_NORMAL = 0;
		static public readonly int PRIORITY_HIGH = 1;
		static public readonly int PRIORITY_VERY_HIGH = 2;

		// Completion percent values
		static public readonly int COMPLETE_PERCENT_0 = 0;
		/// <summary>
		/// The constants give completion in steps of 25, from 0 to 100. Complete is a plain int, so
		/// nothing here rejects other values.
		/// </summary>
		static public readonly int COMPLETE_PERCENT_25 = 25;
		static public readonly int COMPLETE_PERCENT_50 = 50;
		static public readonly int COMPLETE_PERCENT_75 = 75;
		static public readonly int COMPLETE_PERCENT_100 = 100;

		/// <summary>
		/// Constructor
		/// </summary>
		public MTaskData() : base()
		{
			// Initialization
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public MTaskData(MTaskData toCopy)
		{
			// Unlike the derived classes, this does not chain to another copy constructor. Every
			// field here is a value type or a string, so plain assignment already gives an
			// independent copy.
			OpportunDate = toCopy.OpportunDate;
			Limit1Date = toCopy.Limit1Date;
			Limit2Date = toCopy.Limit2Date;
			Priority = toCopy.Priority;
			Complete = toCopy.Complete;
			Description = toCopy.Description;
			Recall = toCopy.Recall;
		}

		/// <summary>
		/// Reset
		/// </summary>
		public virtual void Initialize()
		{
			// Fields specific to this class
			InitializeSpecificFields();
		}

		/// <summary>
		/// Empty, so Initialize leaves every field as it is.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}

		// Dependent attribute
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
		/// Priority
		/// </summary>
		[JsonProperty(PropertyName = "priority")]
		public int Priority;

		/// <summary>
		/// Complete
		/// </summary>
		[JsonProperty(PropertyName = "complete")]
		public int Complete;

		/// <summary>
		/// Description
		/// </summary>
		[JsonProperty(PropertyName = "description")]
		public string Description;

		/// <summary>
		/// Recall
		/// </summary>
		[JsonProperty(PropertyName = "recall")]
		public int? Recall;
	}
}
