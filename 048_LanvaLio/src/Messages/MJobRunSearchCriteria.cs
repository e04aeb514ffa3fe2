using System;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages {
	
	/// <summary>
	/// Search criteria for Jobs execution.
	/// </summary>
    [Serializable]
	public class MJobRunSearchCriteria : MSearchCriteria {
		
		/// <summary>
		/// Default MJobRunSearchCriteria constructor.
		/// </summary>
		public MJobRunSearchCriteria(): base() {
			// Fills only the fields this class adds; the base constructor has already set the
			// inherited search fields.
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// MJobRunSearchCriteria constructor for copy.
		/// </summary>
		public MJobRunSearchCriteria(MJobRunSearchCriteria toCopy): base(toCopy) {
			// The copy is built through the runtime type's copy constructor, so a subclass of
			// MCode keeps its own type; that subclass must have a constructor taking one instance
			// of itself, or creation fails at run time.
			Job = toCopy.Job != null ? (MCode)Activator.CreateInstance(toCopy.Job.GetType(), new object[] { toCopy.Job }) : null;
			MinBeginDate = toCopy.MinBeginDate;
			MaxBeginDate = toCopy.MaxBeginDate;
			MinEndDate = toCopy.MinEndDate;
			MaxEndDate = toCopy.MaxEndDate;
			// Nullable dates and flag are value copies; null means the bound is not applied.
			Success = toCopy.Success;
		
		}
		
		/// <summary>
		/// Search on Job to search for.
		/// </summary>
		[JsonProperty(PropertyName = "job")]
		public MCode Job { get; set; }
		
		/// <summary>
		/// Specify the minimum job begin date or no criteria if null.
		/// </summary>
		[JsonProperty(PropertyName = "minBeginDate")]
		public DateTime? MinBeginDate { get; set; }
		
		/// <summary>
		/// Specify the maximum job begin date or no criteria if null.
		/// </summary>
		[JsonProperty(PropertyName = "maxBeginDate")]
		public DateTime? MaxBeginDate { get; set; }
		
		/// <summary>
		/// Specify the minimum job end date or no criteria if null.
		/// </summary>
		[JsonProperty(PropertyName = "minEndDate")]
		public DateTime? MinEndDate { get; set; }
		
		/// <summary>
		/// Specify the maximum job end date or no criteria if null.
		/// </summary>
		[JsonProperty(PropertyName = "maxEndDate")]
		public DateTime? MaxEndDate { get; set; }
		
		/// <summary>
		/// Specify a job result state (success/failed) or no criteria if null.
		/// </summary>
		[JsonProperty(PropertyName = "success")]
		public bool? Success { get; set; }
		
		/// <summary>
		/// Initialize all the message fields to their default value.
		/// </summary>
		public override void Initialize() {
			// Base fields are reset first, then this class's own fields, so a base reset can never
			// overwrite them.
			base.Initialize();
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// Initialize specific message fields to their default value.
		/// </summary>
		private void InitializeSpecificFields() {
		}
		
		/// <summary>
		/// Column names sent as text to the service; changing a value changes the sort request on
		/// the wire.
		/// </summary>
		public static class SortingSortColumn {
			public const string Begin = "BEGIN";
			public const string End = "END";
		}
	}
}
