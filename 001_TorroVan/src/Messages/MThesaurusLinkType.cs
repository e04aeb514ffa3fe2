namespace TorroVan.Messages {
    ///<summary>
    ///Class <code>MThesaurusLinkType</code> provides details on the properties of <code>Link</code> type of a <code>Thesaurus</code>.
    ///</summary>
    [System.Serializable]
    public class MThesaurusLinkType : TorroVan.LowLevel.IMessage {

        ///<summary>
        ///Property <code>code</code> provides the unique code associated with this thesaurus link type.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "code")]
        public MCode Code;
        
        ///<summary>
        ///Property <code>state</code> indicates in details the resource's state. The default value is the value of 
        /// <code>State.ACTIVE_CODE</code> constant.
        ///Please see <code>IRIS::Next API User Manual</code> for further description on resource's states and transitions.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "state")]
        public string State;

        ///<summary>
        ///Property <code>kind</code> indicates in details if the thesaurus link is hierarchical or not
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "kind")]
        public string Kind;

        ///<summary>
        ///Property <code>labels</code> contains the label's trilingual values for the element being created.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "labels")]
        public System.Collections.Generic.IList<MLocalizedLabel> Labels = new System.Collections.Generic.List<MLocalizedLabel>();
        
        ///<summary>
        ///Property <code>inverseLabels</code> contains the inverse label's trilingual values for the element being created.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "inverseLabels")]
        public System.Collections.Generic.IList<MLocalizedLabel> InverseLabels = new System.Collections.Generic.List<MLocalizedLabel>();

        ///<summary>
        ///Property <code>descriptions</code> contains the description's trilingual values for the element being created. 
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "descriptions")]
        public System.Collections.Generic.IList<MLocalizedDescription> Descriptions = new System.Collections.Generic.List<MLocalizedDescription>();
        
        ///<summary>
        ///Property <code>inverseDescriptions</code> contains the inverse description's trilingual values for the 
        /// element being created. 
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "inverseDescriptions")]
        public System.Collections.Generic.IList<MLocalizedDescription> InverseDescriptions = new System.Collections.Generic.List<MLocalizedDescription>();

        ///<summary>
        ///Class <code>MThesaurusLinkType</code> provides details on the properties of <code>Link</code> type of a <code>Thesaurus</code>.
        ///</summary>
        public MThesaurusLinkType() {
            InitializeSpecificFields();
        }

        ///<summary>
        ///Class <code>MThesaurusLinkType</code> provides details on the properties of <code>Link</code> type of a <code>Thesaurus</code>.
        ///</summary>
        ///
        ///<remarks>
        ///<para>
        ///A thesaurus link type can have multiple labels in multiple languages, but all associated to the same <code>MCode.codeset</code>. It 
        ///is important for the code of the <code>Localized Label</code> to be equal to the code of the main 
        /// <code>MThesaurus</code> instance.
        ///</para>
        ///</remarks>
        ///
        ///<seealso cref="MThesaurusData"/>
        public MThesaurusLinkType(MThesaurusLinkType toCopy) {
            // Code is copied through its runtime type's copy constructor, while the four label and
            // description lists are copied shallowly.
            Code = toCopy.Code != null ? (MCode) System.Activator.CreateInstance(toCopy.Code.GetType(), new object[] {toCopy.Code}) : null;
            State = toCopy.State;
            Kind = toCopy.Kind;
            Labels = new System.Collections.Generic.List<MLocalizedLabel>(toCopy.Labels);
            InverseLabels = new System.Collections.Generic.List<MLocalizedLabel>(toCopy.InverseLabels);
            Descriptions = new System.Collections.Generic.List<MLocalizedDescription>(toCopy.Descriptions);
            InverseDescriptions = new System.Collections.Generic.List<MLocalizedDescription>(toCopy.InverseDescriptions);
        }

        /// <summary>
        /// Expected values of State. The field is a plain string and nothing here checks it against
        /// these values.
        /// </summary>
        public static readonly string STATE_ACTIVE = "A";
        public static readonly string STATE_INACTIVE = "I";
        /// <summary>
        /// This array is readonly only as a field, so code outside can still overwrite its
        /// elements.
        /// </summary>
        public static readonly string[] ALL_STATE = new string[] { STATE_ACTIVE, STATE_INACTIVE };
        /// <summary>
        /// Expected values of Kind, which is likewise not validated here.
        /// </summary>
        public static readonly string KIND_HIERARCHICAL = "H";
        public static readonly string KIND_SEE_ALSO = "S";
        public static readonly string[] ALL_KIND = new string[] { KIND_HIERARCHICAL, KIND_SEE_ALSO };

        public virtual void Initialize() {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields() {
        }
    }
}
