namespace TorroVan.Messages {
    ///<summary>
    ///Class <code>MThesaurusData</code> contains data for creation or update of a <code>thesaurus</code>.
    ///</summary>
    ///
    ///<remarks>
    ///<para>
    ///For more details, please see our description of <inline parameterref="thesaurusData" /> in 
    ///the IRIS Technical documents.
    ///</para>
    ///</remarks>
    ///
    ///<seealso cref="TorroVan.API.IThesaurusAPI.Create()"/>
    [System.Serializable]
    public class MThesaurusData : TorroVan.LowLevel.IMessage {

        ///<summary>
        ///Property <code>autoId</code> is a <code>flag</code> that represents if the <code>Concept</code>'s code will be automatically generated(<b>true</b>) or not(<b>false</b>). The default value is false.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "autoId")]
        public bool AutoId;

        ///<summary>
        ///Property <code>labels</code> contains the label's trilingual values for the <code>Thesaurus</code> being created.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "labels")]
        public System.Collections.Generic.IList<MLocalizedLabel> Labels = new System.Collections.Generic.List<MLocalizedLabel>();

        ///<summary>
        ///Property <code>descriptions</code> contains the description's trilingual values for the <code>Thesaurus</code> being created. 
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "descriptions")]
        public System.Collections.Generic.IList<MLocalizedDescription> Descriptions = new System.Collections.Generic.List<MLocalizedDescription>();

        ///<summary>
        ///Property <code>conceptTypes</code> contains the list of <code>MThesaurusConceptType</code> for the <code>Thesaurus</code> being created.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "conceptTypes")]
        public System.Collections.Generic.IList<MThesaurusConceptType> ConceptTypes = new System.Collections.Generic.List<MThesaurusConceptType>();

        ///<summary>
        ///Property <code>linkTypes</code> contains the list of <code>MThesaurusLinkType</code> for the <code>Thesaurus</code> being created.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "linkTypes")]
        public System.Collections.Generic.IList<MThesaurusLinkType> LinkTypes = new System.Collections.Generic.List<MThesaurusLinkType>();

        ///<summary>
        ///Property <code>microThesauri</code> contains the list of <code>MMicroThesaurus</code> for the <code>Thesaurus</code> being created.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "microThesauri")]
        public System.Collections.Generic.IList<MMicroThesaurus> MicroThesauri = new System.Collections.Generic.List<MMicroThesaurus>();

        ///<summary>
        ///Property <code>concepts</code> contains the list of <code>MThesaurusConcept</code> for the <code>Thesaurus</code> being created.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "concepts")]
        public System.Collections.Generic.IList<MThesaurusConcept> Concepts = new System.Collections.Generic.List<MThesaurusConcept>();

        ///<summary>
        ///Property <code>links</code> contains the list of <code>MThesaurusLink</code> for the <code>Thesaurus</code> being created.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "links")]
        public System.Collections.Generic.IList<MThesaurusLink> Links = new System.Collections.Generic.List<MThesaurusLink>();

        ///<summary>
        ///Class <code>MThesaurusData</code> contains data for creation or update of a <code>thesaurus</code>.
        ///</summary>
        ///
        ///<remarks>
        ///<para>
        ///For more details, please see our description of <inline parameterref="thesaurusData" /> in 
        ///the IRIS Technical documents.
        ///</para>
        ///</remarks>
        ///
        ///<seealso cref="TorroVan.API.IThesaurusAPI.Create()"/>
        public MThesaurusData() {
            // Only AutoId gets a default here; the lists already start empty from their field
            // initializers.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Each list is rebuilt so that adding or removing items on the copy leaves the source list
        /// alone, but the items themselves are shared with the source. Passing null for toCopy
        /// throws, and so does a source list that was set to null.
        /// </summary>
        public MThesaurusData(MThesaurusData toCopy) {
            Labels = new System.Collections.Generic.List<MLocalizedLabel>(toCopy.Labels);
            AutoId = toCopy.AutoId;
            // AutoId is a plain bool, so copying it cannot fail and needs no null check.
            Descriptions = new System.Collections.Generic.List<MLocalizedDescription>(toCopy.Descriptions);
            ConceptTypes = new System.Collections.Generic.List<MThesaurusConceptType>(toCopy.ConceptTypes);
            LinkTypes = new System.Collections.Generic.List<MThesaurusLinkType>(toCopy.LinkTypes);
            MicroThesauri = new System.Collections.Generic.List<MMicroThesaurus>(toCopy.MicroThesauri);
            Concepts = new System.Collections.Generic.List<MThesaurusConcept>(toCopy.Concepts);
            Links = new System.Collections.Generic.List<MThesaurusLink>(toCopy.Links);
        }

        /// <summary>
        /// Resets AutoId to false only. Lists that were filled or replaced keep their contents.
        /// </summary>
        public virtual void Initialize() {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields() {
            AutoId = false;
        }
    }
}
