/*
 * Holds the filter and sort options for a search over workflow executions, sent as JSON under the
 * names in the JsonProperty attributes. Single-value criteria, date bounds and lists of codes sit
 * alongside whatever the class inherits from MSearchCriteria. The default constructor and
 * Initialize both end by setting HideLogicallyDeletedObjects to false, while the copy constructor
 * takes every value from the source instead.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	[Serializable()]
    public class MWFExecutionSearchCriteria : MSearchCriteria
    {
        [JsonProperty(PropertyName = "stateContaining")]
        public string StateContaining;

        [JsonProperty(PropertyName = "excludedState")]
        public MState ExcludedState;

        [JsonProperty(PropertyName = "graphNameContaining")]
        public string GraphNameContaining;

        [JsonProperty(PropertyName = "graphName")]
        public MCode GraphName;

        [JsonProperty(PropertyName = "graphId")]
        public MCode GraphId;

        /// <summary>
        /// Nullable, so unlike a plain bool it can be left unset; nothing assigns it a default, so
        /// it is null after construction.
        /// </summary>
        [JsonProperty(PropertyName = "startedOnObject")]
        public bool? StartedOnObject;

        [JsonProperty(PropertyName = "nodeTokenId")]
        public MCode NodeTokenId;

        [JsonProperty(PropertyName = "startedFromTokenId")]
        public MCode StartedFromTokenId;

        [JsonProperty(PropertyName = "minStartDate")]
        public DateTime? MinStartDate;

        [JsonProperty(PropertyName = "maxStartDate")]
        public DateTime? MaxStartDate;

        [JsonProperty(PropertyName = "minEndDate")]
        public DateTime? MinEndDate;

        [JsonProperty(PropertyName = "maxEndDate")]
        public DateTime? MaxEndDate;

        [JsonProperty(PropertyName = "startUser")]
        public MCode StartUser;

        /// <summary>
        /// The only criterion of this class given a default: InitializeSpecificFields sets it to
        /// false, so a new or re-initialized instance carries false rather than null.
        /// </summary>
        [JsonProperty(PropertyName = "hideLogicallyDeletedObjects")]
        public bool? HideLogicallyDeletedObjects;

        /// <summary>
        /// The list fields start as empty lists, so callers can Add without a null check; the copy
        /// constructor needs them non-null in the source too, since new List&lt;T&gt;(null) throws
        /// ArgumentNullException.
        /// </summary>
        [JsonProperty(PropertyName = "excludedStates")]
        public IList<MState> ExcludedStates = new List<MState>();

        [JsonProperty(PropertyName = "graphIds")]
        public IList<MCode> GraphIds = new List<MCode>();

        [JsonProperty(PropertyName = "objectIds")]
        public IList<MCode> ObjectIds = new List<MCode>();

        [JsonProperty(PropertyName = "objectTypes")]
        public IList<MCode> ObjectTypes = new List<MCode>();

		public MWFExecutionSearchCriteria() : base()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Sort column codes; ALL_SORTING_SORTCOLUMN holds all five in declaration order.
		/// </summary>
		public static readonly String SORTING_SORTCOLUMN_CODE_EXECUTION	= "CODEEXEC";
		public static readonly String SORTING_SORTCOLUMN_CODE_GRAPH		= "CODEGRAPH";
		public static readonly String SORTING_SORTCOLUMN_CREATION_DATE	= "CRDATE";
		public static readonly String SORTING_SORTCOLUMN_START_DATE		= "STARTDATE";
		public static readonly String SORTING_SORTCOLUMN_STOP_DATE		= "STOPDATE";

		public static readonly String[] ALL_SORTING_SORTCOLUMN = {
			SORTING_SORTCOLUMN_CODE_EXECUTION,
			SORTING_SORTCOLUMN_CODE_GRAPH,
			SORTING_SORTCOLUMN_CREATION_DATE,
			SORTING_SORTCOLUMN_START_DATE,
			SORTING_SORTCOLUMN_STOP_DATE
		};

		/// <summary>
		/// Copies field by field after the base copy. Each MCode or MState is rebuilt with
		/// Activator.CreateInstance on its runtime type, which calls that type's constructor taking
		/// the instance, so a subclass stays a subclass; a type without such a constructor makes it
		/// throw MissingMethodException. Lists become new lists holding the same element objects,
		/// so adding to one instance's list leaves the other unchanged, but the elements are
		/// shared.
		/// </summary>
		public MWFExecutionSearchCriteria(MWFExecutionSearchCriteria toCopy) : base(toCopy)
		{
			StateContaining = toCopy.StateContaining;
			ExcludedState = toCopy.ExcludedState != null ? (MState)Activator.CreateInstance(toCopy.ExcludedState.GetType(), toCopy.ExcludedState) : null;
			ExcludedStates = new List<MState>(toCopy.ExcludedStates);
			GraphNameContaining = toCopy.GraphNameContaining;
			GraphName = toCopy.GraphName != null ? (MCode)Activator.CreateInstance(toCopy.GraphName.GetType(), toCopy.GraphName) : null;
			GraphId = toCopy.GraphId != null ? (MCode)Activator.CreateInstance(toCopy.GraphId.GetType(), toCopy.GraphId) : null;
			GraphIds = new List<MCode>(toCopy.GraphIds);
			ObjectIds = new List<MCode>(toCopy.ObjectIds);
			StartedOnObject = toCopy.StartedOnObject;
			NodeTokenId = toCopy.NodeTokenId != null ? (MCode)Activator.CreateInstance(toCopy.NodeTokenId.GetType(), toCopy.NodeTokenId) : null;
			StartedFromTokenId = toCopy.StartedFromTokenId != null ? (MCode)Activator.CreateInstance(toCopy.StartedFromTokenId.GetType(), toCopy.StartedFromTokenId) : null;
			ObjectTypes = new List<MCode>(toCopy.ObjectTypes);
			MinStartDate = toCopy.MinStartDate;
			MaxStartDate = toCopy.MaxStartDate;
			MinEndDate = toCopy.MinEndDate;
			MaxEndDate = toCopy.MaxEndDate;
			StartUser = toCopy.StartUser != null ? (MCode)Activator.CreateInstance(toCopy.StartUser.GetType(), toCopy.StartUser) : null;
			// A null in the source stays null here; InitializeSpecificFields is not called, so the
			// false default is not re-applied.
			HideLogicallyDeletedObjects = toCopy.HideLogicallyDeletedObjects;
		}

		/// <summary>
		/// Resets the base state first, then restores the false default; the other criteria of this
		/// class keep their current values.
		/// </summary>
		public override void Initialize() 
		{
			base.Initialize();
			InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields()
		{
			HideLogicallyDeletedObjects = false;
		}


    }
}
