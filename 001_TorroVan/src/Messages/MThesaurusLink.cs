namespace TorroVan.Messages {
    ///<summary>
    ///Class <code>MThesaurusLink</code> provides details on the <code>Link</code> of a <code>Thesaurus</code> instance.
    ///</summary>
    ///
    ///<seealso cref="TorroVan.Messages.MThesaurusData"/>
    [System.Serializable]
    public class MThesaurusLink : TorroVan.LowLevel.IMessage {

        ///<summary>
        ///Property <code>type</code> contains the mandatory <code>MCode</code> of the link's type of this instance.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "type")]
        public MCode Type;

        ///<summary>
        ///Property <code>sourceConcept</code> contains the mandatory <code>MCode</code> of the source concept of the link.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "sourceConcept")]
        public MCode SourceConcept;

        ///<summary>
        ///Property <code>destinationConcept</code> contains the mandatory <code>MCode</code> of the destination concept of the link.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "destinationConcept")]
        public MCode DestinationConcept;

        ///<summary>
        ///Class <code>MThesaurusLink</code> provides details on the <code>Link</code> of a <code>Thesaurus</code> instance.
        ///</summary>
        ///
        ///<seealso cref="TorroVan.Messages.MThesaurusData"/>
        public MThesaurusLink() {
            InitializeSpecificFields();
        }

        ///<summary>
        ///Class <code>MThesaurusLink</code> provides details on the <code>Link</code> of a <code>Thesaurus</code> instance.
        ///</summary>
        ///
        ///<seealso cref="TorroVan.Messages.MThesaurusData"/>
        public MThesaurusLink(MThesaurusLink toCopy) {
            // Each code is copied through the copy constructor of its runtime type, so the new
            // link holds no MCode shared with the source. A null code stays null instead of
            // throwing.
            Type = toCopy.Type != null ? (MCode) System.Activator.CreateInstance(toCopy.Type.GetType(), new object[] {toCopy.Type}) : null;
            SourceConcept = toCopy.SourceConcept != null ? (MCode) System.Activator.CreateInstance(toCopy.SourceConcept.GetType(), new object[] {toCopy.SourceConcept}) : null;
            DestinationConcept = toCopy.DestinationConcept != null ? (MCode) System.Activator.CreateInstance(toCopy.DestinationConcept.GetType(), new object[] {toCopy.DestinationConcept}) : null;
        }

        /// <summary>
        /// No field has a default, so calling this changes nothing.
        /// </summary>
        public virtual void Initialize() {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields() {
        }
    }
}
