namespace TorroVan.Messages {
    ///<summary>
    ///Class <code>MThesaurusLinkLogInfo</code> provides log details on a <code>Thesaurus</code> link resource.
    ///</summary>
    [System.Serializable]
    public class MThesaurusLinkLogInfo : TorroVan.LowLevel.IMessage {

        ///<summary>
        ///Property <code>type</code> contains the mandatory <code>String</code> of the new or old Thesaurus link's type of 
        /// this instance.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "type")]
        public string Type;

        ///<summary>
        ///Property <code>referencedCode</code> contains the mandatory <code>String</code> code to the concept source or 
        /// concept destination of this instance.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "referencedCode")]
        public string ReferencedCode;

        ///<summary>
        ///Property <code>referencedLabels</code> contains the mandatory <code>MLocalizedDescription</code> of the new 
        /// concept source or concept destination of this instance.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "referencedLabels")]
        public System.Collections.Generic.IList<MLocalizedDescription> ReferencedLabels = new System.Collections.Generic.List<MLocalizedDescription>();

        ///<summary>
        ///Property <code>from</code> indicates if the link is from source to destination(<code>true</code>) 
        /// or from destination to source(<code>false</code>).
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "from")]
        public bool From;

        ///<summary>
        ///Class <code>MThesaurusLinkLogInfo</code> provides log details on a <code>Thesaurus</code> link resource.
        ///</summary>
        public MThesaurusLinkLogInfo() {
            // Type and ReferencedCode start as null, From starts as false, and ReferencedLabels
            // starts as an empty list.
            InitializeSpecificFields();
        }

        ///<summary>
        ///Class <code>MThesaurusLinkLogInfo</code> provides log details on a <code>Thesaurus</code> link resource.
        ///</summary>
        public MThesaurusLinkLogInfo(MThesaurusLinkLogInfo toCopy) {
            // Strings are immutable, so assigning the reference is enough for a copy.
            Type = toCopy.Type;
            ReferencedCode = toCopy.ReferencedCode;
            // Gives the copy its own list, but the MLocalizedDescription items in it are the same
            // objects as in the source.
            ReferencedLabels = new System.Collections.Generic.List<MLocalizedDescription>(toCopy.ReferencedLabels);
            From = toCopy.From;
        }

        public virtual void Initialize() {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields() {
        }
    }
}
