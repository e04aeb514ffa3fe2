/*
 * Abstract base for workflow graph nodes sent as JSON, holding the settings shared by every node
 * kind: code, timeout, repetition, localized labels and descriptions, layout, guard, and enter and
 * exit actions. SdsType writes the runtime class name under "sdstype", the property named in the
 * class's converter attribute. A new node gets TimeoutType NONE with IsRepeatable and IsStart
 * false. Subclass constructors and Initialize overrides run this class's setup first, then their
 * own.
 */
using System;
using System.Collections.Generic;
using TorroVan.JsonAttributes;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages {

    [Serializable]
    [JsonConverter(typeof(JsonSubtypes), "sdstype")]
    public abstract class MWFNode : IMessage {
        [JsonProperty(PropertyName = "id")]
        public long? Id;

        [JsonProperty(PropertyName = "code")]
        public MCode Code;

        public static readonly string TIMEOUTTYPE_DURATION = "DURATION";

        public static readonly string TIMEOUTTYPE_FIELD = "FIELD";

        public static readonly string TIMEOUTTYPE_NONE = "NONE";

        /// <summary>
        /// Holds the three timeout-type codes; TimeoutType is a plain string and is not checked
        /// against this array here.
        /// </summary>
        public static readonly string[] ALL_TIMEOUTTYPE = new string[] { TIMEOUTTYPE_DURATION, TIMEOUTTYPE_FIELD, TIMEOUTTYPE_NONE };
        [JsonProperty(PropertyName = "timeoutType")]
        public string TimeoutType;

        [JsonProperty(PropertyName = "timeout")]
        public MDuration Timeout;

        [JsonProperty(PropertyName = "timeoutField")]
        public MCode TimeoutField;

        [JsonProperty(PropertyName = "isRepeatable")]
        public bool IsRepeatable;

        /// <summary>
        /// Nullable, so an unset limit (null) stays distinct from 0.
        /// </summary>
        [JsonProperty(PropertyName = "maxRepetitions")]
        public int? MaxRepetitions;

        [JsonProperty(PropertyName = "graph")]
        public MCode Graph;

        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();

        [JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();

        /// <summary>
        /// Computed from the runtime type, e.g. "MWFNodeEnd" for an MWFNodeEnd, so renaming a
        /// subclass changes the value written to JSON.
        /// </summary>
        [JsonProperty(PropertyName = "sdstype")]
        public string SdsType { get { return this.GetType().Name; } }

        [JsonProperty(PropertyName = "type")]
        public string Type;

        [JsonProperty(PropertyName = "isStart")]
        public bool IsStart;

        [JsonProperty(PropertyName = "joinType")]
        public string JoinType;



        [JsonProperty(PropertyName = "guard")]
        public string Guard;

        [JsonProperty(PropertyName = "layoutInfo")]
        public MWFLayoutInfo LayoutInfo;

        [JsonProperty(PropertyName = "exitScript")]
        public string ExitScript;

        [JsonProperty(PropertyName = "enterActions")]
        public IList<MAction> EnterActions = new List<MAction>();

        [JsonProperty(PropertyName = "exitActions")]
        public IList<MAction> ExitActions = new List<MAction>();



        /// <summary>
        ///   <para>Creates a new instance of type 'WFNode'.</para>
        /// </summary>
        public MWFNode() {
            InitializeSpecificFields();
        }


        /// <summary>
        ///   <para>Creates a new instance of type 'WFNode', initializing its fields with default values:</para>
        ///   <list type="bullet">
        ///   </list>
        ///   <para>Field 'Id' must be initialized separately.</para>
        ///   <para>Field 'Code' must be initialized separately.</para>
        /// </summary>
        public MWFNode(MWFNode toCopy) {
            this.Id = toCopy.Id;
            // Shared fields are copied here for every subclass. MCode, MDuration and MWFLayoutInfo
            // values are cloned through their runtime type's one-argument constructor, with null
            // staying null, while strings, bools and nullables are assigned.
            this.Code = toCopy.Code != null ? (MCode) Activator.CreateInstance(toCopy.Code.GetType(), new object[] { toCopy.Code }) : null;
            this.TimeoutType = toCopy.TimeoutType;
            this.Timeout = toCopy.Timeout != null ? (MDuration) Activator.CreateInstance(toCopy.Timeout.GetType(), new object[] { toCopy.Timeout }) : null;
            this.TimeoutField = toCopy.TimeoutField != null ? (MCode) Activator.CreateInstance(toCopy.TimeoutField.GetType(), new object[] { toCopy.TimeoutField }) : null;
            this.IsRepeatable = toCopy.IsRepeatable;
            this.MaxRepetitions = toCopy.MaxRepetitions;
            this.Graph = toCopy.Graph != null ? (MCode) Activator.CreateInstance(toCopy.Graph.GetType(), new object[] { toCopy.Graph }) : null;
            // New lists whose elements are shared with the source; a null source list throws
            // ArgumentNullException.
            this.Labels = new List<MLocalizedLabel>(toCopy.Labels);
            this.Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
            this.Type = toCopy.Type;
            this.IsStart = toCopy.IsStart;
            this.JoinType = toCopy.JoinType;
            this.Guard = toCopy.Guard;
            this.LayoutInfo = toCopy.LayoutInfo != null ? (MWFLayoutInfo) Activator.CreateInstance(toCopy.LayoutInfo.GetType(), new object[] { toCopy.LayoutInfo }) : null;
            this.ExitScript = toCopy.ExitScript;
            this.EnterActions = new List<MAction>(toCopy.EnterActions);
            this.ExitActions = new List<MAction>(toCopy.ExitActions);
        }

            
        /// <summary>
        /// Resets only TimeoutType, IsRepeatable and IsStart; Id, Code, the lists and all other
        /// fields keep their values.
        /// </summary>
        public virtual void Initialize() {
            InitializeSpecificFields();
        }


        private void InitializeSpecificFields() {
            this.TimeoutType = TIMEOUTTYPE_NONE;
            this.IsRepeatable = false;
            this.IsStart = false;
        }

    }
}
