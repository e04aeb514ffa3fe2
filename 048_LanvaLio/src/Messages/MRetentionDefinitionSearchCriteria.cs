/*
 * Holds filters for searching retention definitions, on top of the id, state, counting, paging and
 * sorting criteria of MSearchCriteria. It adds substring filters on code, label and description,
 * an action given as a string, and lower and upper bounds for the two durations. The nested
 * SortingSortColumn class lists the column names this search offers for sorting.
 */
using System;

using Newtonsoft.Json;

using LanvaLio;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
    /// MRetentionDefinitionSearchCriteria
    /// </summary>
    [Serializable]
    public class MRetentionDefinitionSearchCriteria : MSearchCriteria
    {
        #region Constructors and Destructors
        public MRetentionDefinitionSearchCriteria() : base()
        {
			InitializeSpecificFields();
        }

		/// <summary>
		/// The base copy runs first. Every field here is a string or a nullable long, so plain
		/// assignment already gives an independent copy.
		/// </summary>
		public MRetentionDefinitionSearchCriteria(MRetentionDefinitionSearchCriteria toCopy) : base(toCopy)
        {
			CodeContaining = toCopy.CodeContaining;
			LabelContaining = toCopy.LabelContaining;
			DescriptionContaining = toCopy.DescriptionContaining;
			Action = toCopy.Action;
			RetMinMinDuration = toCopy.RetMinMinDuration;
			RetMinMaxDuration = toCopy.RetMinMaxDuration;
			RetVerMinDuration = toCopy.RetVerMinDuration;
			RetVerMaxDuration = toCopy.RetVerMaxDuration;
        }

		#region Interfaces Implementations
		public override void Initialize()
        {
			base.Initialize();
			InitializeSpecificFields();
        }
		#endregion
		#endregion

		#region Fields
		[JsonProperty(PropertyName = "codeContaining")]
		public string CodeContaining { get; set; }

		[JsonProperty(PropertyName = "labelContaining")]
		public string LabelContaining { get; set; }

		[JsonProperty(PropertyName = "descriptionContaining")]
		public string DescriptionContaining { get; set; }

		/// <summary>
		/// Unlike the enum-typed Action of MRetentionDefinitionUpdateData, this filter is a plain
		/// string. Its value is not checked against ERetentionDefinitionAction anywhere in this
		/// class.
		/// </summary>
		[JsonProperty(PropertyName = "action")]
		public string Action { get; set; }

		/// <summary>
		/// Each duration bound is nullable, so any bound can be left without a value. This class
		/// does not enforce any order between a minimum and its maximum.
		/// </summary>
		[JsonProperty(PropertyName = "retMinMinDuration")]
		public Nullable<long> RetMinMinDuration { get; set; }

		[JsonProperty(PropertyName = "retMinMaxDuration")]
		public Nullable<long> RetMinMaxDuration { get; set; }

		[JsonProperty(PropertyName = "retVerMinDuration")]
		public Nullable<long> RetVerMinDuration { get; set; }

		[JsonProperty(PropertyName = "retVerMaxDuration")]
		public Nullable<long> RetVerMaxDuration { get; set; }
		#endregion

		#region Initialization Methods
		private void InitializeSpecificFields()
        {
        }
        #endregion
		
		#region Sorting
		/// <summary>
		/// Usable sorting columns
		/// </summary>
		public static class SortingSortColumn
		{
			/// <summary>
			/// Code
			/// </summary>
			public const string Code = "CODE";
			/// <summary>
			/// Label
			/// </summary>
			public const string Label = "LABEL";
			/// <summary>
			/// Description
			/// </summary>
			public const string Description = "DESCRIPTION";
		}
		#endregion
		}
}
