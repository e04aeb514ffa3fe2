/*
 * A search filter for workflow executions, extending MSearchCriteria with state, graph, object,
 * token, user and date-range criteria plus sort-column codes. Single-value filters are null when
 * unused, list filters start empty, and every property may be absent in JSON. The copy constructor
 * copies the base part, then duplicates each code object, each state object and each list. The
 * parameterless constructor and Initialize set HideLogicallyDeletedObjects to false.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages {

	[Serializable]
	public class MWFExecutionSearchCriteria : MSearchCriteria {
		
		/// <summary>
		/// Sort-column codes grouped as string constants. Because they are const, their values are
		/// compiled into callers, so changing one requires rebuilding the callers.
		/// </summary>
		public static class SortingSortColumn {
			public const string CodeExecution = "CODEEXEC";
			public const string CodeGraph = "CODEGRAPH";
			public const string StartDate = "STARTDATE";
			public const string StopDate = "STOPDATE";
			public const string CreationDate = "CRDATE";
		}

		[JsonProperty(PropertyName = "stateContaining", Required = Required.Default)]
		public string StateContaining { get; set; }

		[JsonProperty(PropertyName = "excludedState", Required = Required.Default)]
		public MState ExcludedState { get; set; }

		/// <summary>
		/// Separate from ExcludedState. This list starts empty rather than null, so an absent JSON
		/// key still yields a list.
		/// </summary>
		[JsonProperty(PropertyName = "excludedStates", Required = Required.Default)]
		public IList<MState> ExcludedStates { get; set; } = new List<MState>();

		[JsonProperty(PropertyName = "graphNameContaining", Required = Required.Default)]
		public string GraphNameContaining { get; set; }

		[JsonProperty(PropertyName = "graphName", Required = Required.Default)]
		public MCode GraphName { get; set; }

		[JsonProperty(PropertyName = "graphId", Required = Required.Default)]
		public MCode GraphId { get; set; }

		[JsonProperty(PropertyName = "graphIds", Required = Required.Default)]
		public IList<MCode> GraphIds { get; set; } = new List<MCode>();

		[JsonProperty(PropertyName = "objectIds", Required = Required.Default)]
		public IList<MCode> ObjectIds { get; set; } = new List<MCode>();

		/// <summary>
		/// A nullable bool, so the filter has three states: null when unset, otherwise true or
		/// false.
		/// </summary>
		[JsonProperty(PropertyName = "startedOnObject", Required = Required.Default)]
		public bool? StartedOnObject { get; set; }

		[JsonProperty(PropertyName = "nodeTokenId", Required = Required.Default)]
		public MCode NodeTokenId { get; set; }

		[JsonProperty(PropertyName = "startedFromTokenId", Required = Required.Default)]
		public MCode StartedFromTokenId { get; set; }

		[JsonProperty(PropertyName = "objectTypes", Required = Required.Default)]
		public IList<MCode> ObjectTypes { get; set; } = new List<MCode>();

		/// <summary>
		/// Start and end dates each have their own nullable lower and upper bound; a null bound is
		/// simply unset.
		/// </summary>
		[JsonProperty(PropertyName = "minStartDate", Required = Required.Default)]
		public DateTime? MinStartDate { get; set; }

		[JsonProperty(PropertyName = "maxStartDate", Required = Required.Default)]
		public DateTime? MaxStartDate { get; set; }

		[JsonProperty(PropertyName = "minEndDate", Required = Required.Default)]
		public DateTime? MinEndDate { get; set; }

		[JsonProperty(PropertyName = "maxEndDate", Required = Required.Default)]
		public DateTime? MaxEndDate { get; set; }

		[JsonProperty(PropertyName = "startUser", Required = Required.Default)]
		public MCode StartUser { get; set; }

		[JsonProperty(PropertyName = "hideLogicallyDeletedObjects", Required = Required.Default)]
		public bool? HideLogicallyDeletedObjects { get; set; }

		public MWFExecutionSearchCriteria() {
			InitializeSpecificFields();
		}

		public MWFExecutionSearchCriteria(MWFExecutionSearchCriteria toCopy) : base(toCopy) {
			StateContaining = toCopy.StateContaining;
			// The state is rebuilt through a constructor of its runtime type that takes the
			// original, so the copy does not share it. A null state stays null.
			ExcludedState = toCopy.ExcludedState != null ? (MState)Activator.CreateInstance(toCopy.ExcludedState.GetType(), toCopy.ExcludedState) : null;
			// Builds a new list over the same MState objects; the list itself is separate from the
			// source.
			ExcludedStates = new List<MState>(toCopy.ExcludedStates);
			GraphNameContaining = toCopy.GraphNameContaining;
			GraphName = toCopy.GraphName != null ? (MCode)Activator.CreateInstance(toCopy.GraphName.GetType(), toCopy.GraphName) : null;
			GraphId = toCopy.GraphId != null ? (MCode)Activator.CreateInstance(toCopy.GraphId.GetType(), toCopy.GraphId) : null;
			GraphIds = new List<MCode>(toCopy.GraphIds);
			ObjectIds = new List<MCode>(toCopy.ObjectIds);
			// Nullable values are copied by assignment, so nulls carry over to the copy.
			StartedOnObject = toCopy.StartedOnObject;
			NodeTokenId = toCopy.NodeTokenId != null ? (MCode)Activator.CreateInstance(toCopy.NodeTokenId.GetType(), toCopy.NodeTokenId) : null;
			StartedFromTokenId = toCopy.StartedFromTokenId != null ? (MCode)Activator.CreateInstance(toCopy.StartedFromTokenId.GetType(), toCopy.StartedFromTokenId) : null;
			ObjectTypes = new List<MCode>(toCopy.ObjectTypes);
			MinStartDate = toCopy.MinStartDate;
			MaxStartDate = toCopy.MaxStartDate;
			MinEndDate = toCopy.MinEndDate;
			MaxEndDate = toCopy.MaxEndDate;
			StartUser = toCopy.StartUser != null ? (MCode)Activator.CreateInstance(toCopy.StartUser.GetType(), toCopy.StartUser) : null;
			HideLogicallyDeletedObjects = toCopy.HideLogicallyDeletedObjects;
		}

        /// <summary>
        /// Resets the base criteria first, then the local hook puts HideLogicallyDeletedObjects
        /// back to false.
        /// </summary>
        public override void Initialize() {
            base.Initialize();
		    InitializeSpecificFields();
        }

        /// <summary>
        /// Only this property gets a non-null default. Copying an object that holds null here keeps
        /// null, because the copy constructor does not run this hook.
        /// </summary>
        private void InitializeSpecificFields() {
            HideLogicallyDeletedObjects = false;
        }
	}
}
