using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using TorroVan.LowLevel;

namespace TorroVan.Messages
{
    /// <summary>
    /// Generated class corresponding to the message type MActionSearchUniqueObject.
    /// </summary>
    [Serializable]
    public class MActionSearchUniqueObject
        : MAction
    {
        /// <summary>
        /// Each MCode field below is copied by its runtime type when it is not null.
        /// </summary>
        [JsonProperty(PropertyName = "objectType")] public MCode ObjectType; // MCode
        [JsonProperty(PropertyName = "parentExpression")] public string ParentExpression; // string
        [JsonProperty(PropertyName = "creationUser")] public MCode CreationUser; // MCode
        [JsonProperty(PropertyName = "indexFieldName")] public MCode IndexFieldName; // MCode
        [JsonProperty(PropertyName = "indexFieldValueExpression")] public string IndexFieldValueExpression; // string
        /// <summary>
        /// Holds a MORETHANONERESULTOPTIONS_* code; the default is "SW", stop the workflow.
        /// </summary>
        [JsonProperty(PropertyName = "moreThanOneResultOptions")] public string MoreThanOneResultOptions; // string
        /// <summary>
        /// Holds a NORESULTOPTIONS_* code; the default is "SW", stop the workflow.
        /// </summary>
        [JsonProperty(PropertyName = "noResultOptions")] public string NoResultOptions; // string
        [JsonProperty(PropertyName = "resultVariableName")] public string ResultVariableName; // string

        // Allowed choices for prop MoreThanOneResultOptions.
        public static readonly string MORETHANONERESULTOPTIONS_STOP_WORKFLOW = "SW";
        /// <summary>
        /// The codes belong to one property each: "NV" means newest value here but null value in
        /// NoResultOptions, so a code cannot be moved from one field to the other.
        /// </summary>
        public static readonly string MORETHANONERESULTOPTIONS_NULL_VALUE = "NLV";
        public static readonly string MORETHANONERESULTOPTIONS_OLDEST_VALUE = "OV";
        public static readonly string MORETHANONERESULTOPTIONS_NEWEST_VALUE = "NV";
        // Array of all allowed choices for prop MoreThanOneResultOptions.
        public static readonly string[] ALL_MORETHANONERESULTOPTIONS = new string[] {
            MORETHANONERESULTOPTIONS_STOP_WORKFLOW,
            MORETHANONERESULTOPTIONS_NULL_VALUE,
            MORETHANONERESULTOPTIONS_OLDEST_VALUE,
            MORETHANONERESULTOPTIONS_NEWEST_VALUE
        };
        // Allowed choices for prop NoResultOptions.
        public static readonly string NORESULTOPTIONS_STOP_WORKFLOW = "SW";
        /// <summary>
        /// Same string as MORETHANONERESULTOPTIONS_NEWEST_VALUE, but here it means a null result.
        /// </summary>
        public static readonly string NORESULTOPTIONS_NULL_VALUE = "NV";
        // Array of all allowed choices for prop NoResultOptions.
        public static readonly string[] ALL_NORESULTOPTIONS = new string[] {
            NORESULTOPTIONS_STOP_WORKFLOW,
            NORESULTOPTIONS_NULL_VALUE
        };

        /// <summary>
        /// Default constructor: initialize the message with default values.
        /// </summary>
        public MActionSearchUniqueObject()
            : base()
        {
            // By default the workflow stops when the search finds no result or more than one.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor by copying: perform deep copy of toCopy into the new message.
        /// </summary>
        /// <param name="toCopy">The message to copy</param>
        public MActionSearchUniqueObject(MActionSearchUniqueObject toCopy)
            : base(toCopy)
        {
            // Three nested codes are each rebuilt from their runtime type when they are not null.
            ObjectType = toCopy.ObjectType != null ? (MCode)Activator.CreateInstance(toCopy.ObjectType.GetType(), new object[] { toCopy.ObjectType }) : null;
            ParentExpression = toCopy.ParentExpression;
            CreationUser = toCopy.CreationUser != null ? (MCode)Activator.CreateInstance(toCopy.CreationUser.GetType(), new object[] { toCopy.CreationUser }) : null;
            IndexFieldName = toCopy.IndexFieldName != null ? (MCode)Activator.CreateInstance(toCopy.IndexFieldName.GetType(), new object[] { toCopy.IndexFieldName }) : null;
            IndexFieldValueExpression = toCopy.IndexFieldValueExpression;
            MoreThanOneResultOptions = toCopy.MoreThanOneResultOptions;
            NoResultOptions = toCopy.NoResultOptions;
            ResultVariableName = toCopy.ResultVariableName;
        }

        /// <summary>
        /// Fields initializer: set all fields (or prop) to their default values. (API v2)
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        /// <summary>
        /// Specific fields initializer: set the fields to their default values. (API v2)
        /// </summary>
        private void InitializeSpecificFields()
        {
            // Both options default to stopping the workflow; a caller must choose a value
            // explicitly to continue on an ambiguous or empty search.
            MoreThanOneResultOptions = MORETHANONERESULTOPTIONS_STOP_WORKFLOW;
            NoResultOptions = NORESULTOPTIONS_STOP_WORKFLOW;
        }
    }
}
