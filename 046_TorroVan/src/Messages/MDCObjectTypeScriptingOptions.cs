/*
 * Holds the scripting settings of an object type: a relative script path and twenty-three boolean
 * switches named after steps such as create, update, move, delete, sign and transfer requests,
 * each serialized under a camelCase JSON key. The default constructor and Initialize set every
 * switch to false; RelativeScriptPath is not set there and starts as null. The copy constructor
 * assigns all 24 fields, and since they are bools and one string, the copy shares no mutable
 * object with the source.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    #region Class MDCObjectTypeScriptingOptions
    [System.Serializable]
    public class MDCObjectTypeScriptingOptions : IMessage
    {
        /// <summary>
        /// No default is assigned, so it is null after construction and Initialize keeps whatever
        /// value it holds.
        /// </summary>
        [JsonProperty(PropertyName="relativeScriptPath")]
        public string RelativeScriptPath;
        /// <summary>
        /// The switches are independent values; this class sets no rule tying one to another, such
        /// as a before flag to its after flag.
        /// </summary>
        [JsonProperty(PropertyName="prepareCreate")]
        public bool PrepareCreate;
        [JsonProperty(PropertyName="beforeCreate")]
        public bool BeforeCreate;
        [JsonProperty(PropertyName="afterCreate")]
        public bool AfterCreate;
        [JsonProperty(PropertyName="beforeUpdate")]
        public bool BeforeUpdate;
        [JsonProperty(PropertyName="afterUpdate")]
        public bool AfterUpdate;
        [JsonProperty(PropertyName="beforeMove")]
        public bool BeforeMove;
        [JsonProperty(PropertyName="afterMove")]
        public bool AfterMove;
        [JsonProperty(PropertyName="beforeDelete")]
        public bool BeforeDelete;
        [JsonProperty(PropertyName="afterDelete")]
        public bool AfterDelete;
        [JsonProperty(PropertyName="beforeLogicalDelete")]
        public bool BeforeLogicalDelete;
        [JsonProperty(PropertyName="afterLogicalDelete")]
        public bool AfterLogicalDelete;
        [JsonProperty(PropertyName="beforeLogicalUndelete")]
        public bool BeforeLogicalUndelete;
        [JsonProperty(PropertyName="afterLogicalUndelete")]
        public bool AfterLogicalUndelete;
        [JsonProperty(PropertyName="prepareSign")]
        public bool PrepareSign;
        [JsonProperty(PropertyName="beforeSign")]
        public bool BeforeSign;
        [JsonProperty(PropertyName="afterSign")]
        public bool AfterSign;
        [JsonProperty(PropertyName="beforeAddSignature")]
        public bool BeforeAddSignature;
        [JsonProperty(PropertyName="afterAddSignature")]
        public bool AfterAddSignature;
        [JsonProperty(PropertyName="onAskLTATransfer")]
        public bool OnAskLTATransfer;
        [JsonProperty(PropertyName="onAskLTARestore")]
        public bool OnAskLTARestore;
        [JsonProperty(PropertyName="computeRetentionDefinition")]
        public bool ComputeRetentionDefinition;
        [JsonProperty(PropertyName="computeParent")]
        public bool ComputeParent;
        [JsonProperty(PropertyName="displayInViewer")]
        public bool DisplayInViewer;


        /// <summary>
        /// default constructor
        /// </summary>
        public MDCObjectTypeScriptingOptions()
        {
            InitializeSpecificFields();
        }


        /// <summary>
        /// deep copy constructor
        /// </summary>
        public MDCObjectTypeScriptingOptions(MDCObjectTypeScriptingOptions toCopy)
        {
            // A plain field-by-field copy; adding a field to this class needs a matching line
            // here, or the copy gets the field's default instead.
            RelativeScriptPath = toCopy.RelativeScriptPath;
            PrepareCreate = toCopy.PrepareCreate;
            BeforeCreate = toCopy.BeforeCreate;
            AfterCreate = toCopy.AfterCreate;
            BeforeUpdate = toCopy.BeforeUpdate;
            AfterUpdate = toCopy.AfterUpdate;
            BeforeMove = toCopy.BeforeMove;
            AfterMove = toCopy.AfterMove;
            BeforeDelete = toCopy.BeforeDelete;
            AfterDelete = toCopy.AfterDelete;
            BeforeLogicalDelete = toCopy.BeforeLogicalDelete;
            AfterLogicalDelete = toCopy.AfterLogicalDelete;
            BeforeLogicalUndelete = toCopy.BeforeLogicalUndelete;
            AfterLogicalUndelete = toCopy.AfterLogicalUndelete;
            PrepareSign = toCopy.PrepareSign;
            BeforeSign = toCopy.BeforeSign;
            AfterSign = toCopy.AfterSign;
            BeforeAddSignature = toCopy.BeforeAddSignature;
            AfterAddSignature = toCopy.AfterAddSignature;
            OnAskLTATransfer = toCopy.OnAskLTATransfer;
            OnAskLTARestore = toCopy.OnAskLTARestore;
            ComputeRetentionDefinition = toCopy.ComputeRetentionDefinition;
            ComputeParent = toCopy.ComputeParent;
            DisplayInViewer = toCopy.DisplayInViewer;
        }

        /// <summary>
        /// Returns this object to the same state as when it was first instantiated using a default public constructor.
        /// </summary>
        public virtual void Initialize()
        {
            // Resets the switches only; RelativeScriptPath keeps its current value.
            InitializeSpecificFields();
        }

        /// <summary>
        /// On a new instance these assignments match the bool default of false; they matter when
        /// Initialize reuses an instance whose switches were set.
        /// </summary>
        private void InitializeSpecificFields()
        {
            #region Init of fields having non-null default values
            PrepareCreate = false;
            BeforeCreate = false;
            AfterCreate = false;
            BeforeUpdate = false;
            AfterUpdate = false;
            BeforeMove = false;
            AfterMove = false;
            BeforeDelete = false;
            AfterDelete = false;
            BeforeLogicalDelete = false;
            AfterLogicalDelete = false;
            BeforeLogicalUndelete = false;
            AfterLogicalUndelete = false;
            PrepareSign = false;
            BeforeSign = false;
            AfterSign = false;
            BeforeAddSignature = false;
            AfterAddSignature = false;
            OnAskLTATransfer = false;
            OnAskLTARestore = false;
            ComputeRetentionDefinition = false;
            ComputeParent = false;
            DisplayInViewer = false;
            #endregion

            #region Initialisation of lists of messages and nullable fields
            #endregion
        }

    }
    #endregion

}
