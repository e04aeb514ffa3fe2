namespace TorroVan.Messages {
    ///<summary>
    ///Class <code>MThesaurusInfo</code> provides details on a <code>Thesaurus</code> resource.
    ///</summary>
    [System.Serializable]
    public class MThesaurusInfo : MThesaurusCreateData {

        ///<summary>
        ///Property <code>state/code</code> indicates in details the resource's state. The default value is the value of 
        /// <code>State.ACTIVE_CODE</code> constant.
        ///Please see <code>IRIS::Next API User Manual</code> for further description on resource's states and transitions.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "state")]
        public MState State;

        ///<summary>
        ///Property <code>creationDate</code> contains the creation date in UTC. This is a read-only field.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "creationDate")]
        public System.DateTime CreationDate;

        ///<summary>
        ///Property <code>updateDate</code> contains the last modification date in UTC. This is a read-only field.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "updateDate")]
        public System.DateTime UpdateDate;

        ///<summary>
        ///Class <code>MThesaurusInfo</code> provides details on a <code>Thesaurus</code> resource.
        ///</summary>
        public MThesaurusInfo() {
            InitializeSpecificFields();
        }

        ///<summary>
        ///Class <code>MThesaurusInfo</code> provides details on a <code>Thesaurus</code> resource.
        ///</summary>
        public MThesaurusInfo(MThesaurusInfo toCopy) : base(toCopy) {
            // The copy is built with the runtime type of State, so a subclass stays a subclass.
            // That type must have a public constructor taking one instance of itself, or
            // CreateInstance throws. A null State stays null.
            State = toCopy.State != null ? (MState) System.Activator.CreateInstance(toCopy.State.GetType(), new object[] {toCopy.State}) : null;
            // DateTime is a value type, so this copies the value itself.
            CreationDate = toCopy.CreationDate;
            UpdateDate = toCopy.UpdateDate;
        }

        /// <summary>
        /// The base reset runs first and this class adds no defaults of its own. A reset therefore
        /// leaves State and both dates as they are.
        /// </summary>
        public override void Initialize() {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields() {
        }
    }
}
