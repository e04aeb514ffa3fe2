namespace TorroVan.Messages {
    ///<summary>
    ///Class <code>MThesaurusUpdateLogInfo</code> provides log details on a <code>Thesaurus</code> resource which has been updated.
    ///</summary>
    [System.Serializable]
    public class MThesaurusUpdateLogInfo : MLoggingDetail {

        ///<summary>
        ///Property <code>state</code> which is set if the <code>update</code> made on a <code>Thesaurus</code> instance concern 
        /// a change state.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "state")]
        public MValueChangeInfo State;

        ///<summary>
        ///Property <code>labels</code> contains the modification detail about the set of localized <code>MLocalizedLabel</code> of this instance.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "labels")]
        public System.Collections.Generic.IList<MLocalizedValueChangeInfo> Labels = new System.Collections.Generic.List<MLocalizedValueChangeInfo>();

        ///<summary>
        ///Property <code>descriptions</code> contains the modification detail about the localized <code>MLocalizedDescription</code> of this instance.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "descriptions")]
        public System.Collections.Generic.IList<MLocalizedValueChangeInfo> Descriptions = new System.Collections.Generic.List<MLocalizedValueChangeInfo>();

        ///<summary>
        ///Property <code>createdConcepts</code> contains the list of <code>MThesaurusConceptCreateLogInfo</code> which contains 
        /// some details about the created <code>MThesaurusConcept</code>.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "createdConcepts")]
        public System.Collections.Generic.IList<MThesaurusConceptCreateLogInfo> CreatedConcepts = new System.Collections.Generic.List<MThesaurusConceptCreateLogInfo>();

        ///<summary>
        ///Property <code>updatedConcepts</code> contains the list of <code>MThesaurusConceptUpdateLogInfo</code> which contains 
        /// some details about the updated <code>MThesaurusConcept</code>.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "updatedConcepts")]
        public System.Collections.Generic.IList<MThesaurusConceptUpdateLogInfo> UpdatedConcepts = new System.Collections.Generic.List<MThesaurusConceptUpdateLogInfo>();

        ///<summary>
        ///Property <code>deletedConcepts</code> contains the list of <code>MThesaurusConceptDeleteLogInfo</code> which contains 
        /// some details about the deleted <code>MThesaurusConcept</code>.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "deletedConcepts")]
        public System.Collections.Generic.IList<MThesaurusConceptDeleteLogInfo> DeletedConcepts = new System.Collections.Generic.List<MThesaurusConceptDeleteLogInfo>();
        
        ///<summary>
        ///Property <code>createdMicroThesaurus</code> contains the list of <code>MMicroThesaurusCreateLogInfo</code> which contains 
        /// some details about the created <code>MMicroThesaurus</code>.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "createdMicroThesaurus")]
        public System.Collections.Generic.IList<MMicroThesaurusCreateLogInfo> CreatedMicroThesaurus = new System.Collections.Generic.List<MMicroThesaurusCreateLogInfo>();

        ///<summary>
        ///Property <code>updatedMicroThesaurus</code> contains the list of <code>MMicroThesaurusUpdateLogInfo</code> which contains 
        /// some details about the updated <code>MMicroThesaurus</code>.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "updatedMicroThesaurus")]
        public System.Collections.Generic.IList<MMicroThesaurusUpdateLogInfo> UpdatedMicroThesaurus = new System.Collections.Generic.List<MMicroThesaurusUpdateLogInfo>();

        ///<summary>
        ///Property <code>deletedMicroThesaurus</code> contains the list of <code>MMicroThesaurusDeleteLogInfo</code> 
        /// which contains 
        /// some details about the deleted <code>MMicroThesaurus</code>.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "deletedMicroThesaurus")]
        public System.Collections.Generic.IList<MMicroThesaurusDeleteLogInfo> DeletedMicroThesaurus = new System.Collections.Generic.List<MMicroThesaurusDeleteLogInfo>();
            
        ///<summary>
        ///Property <code>createdConceptTypes</code> contains the list of <code>MThesaurusConceptTypeCreateLogInfo</code> which contains 
        /// some details about the created <code>MThesaurusConceptTypeCreateLogInfo</code>.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "createdConceptTypes")]
        public System.Collections.Generic.IList<MThesaurusConceptTypeCreateLogInfo> CreatedConceptTypes = new System.Collections.Generic.List<MThesaurusConceptTypeCreateLogInfo>();

        ///<summary>
        ///Property <code>updatedConceptTypes</code> contains the list of <code>MThesaurusConceptTypeUpdateLogInfo</code> which contains 
        /// some details about the updated <code>MThesaurusConceptTypeUpdateLogInfo</code>.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "updatedConceptTypes")]
        public System.Collections.Generic.IList<MThesaurusConceptTypeUpdateLogInfo> UpdatedConceptTypes = new System.Collections.Generic.List<MThesaurusConceptTypeUpdateLogInfo>();
        
        ///<summary>
        ///Property <code>deletedConceptTypes</code> contains the list of <code>MThesaurusConceptTypeDeleteLogInfo</code> 
        /// which contains some details about the deleted <code>MThesaurusConceptTypeDeleteLogInfo</code>.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "deletedConceptTypes")]
        public System.Collections.Generic.IList<MThesaurusConceptTypeDeleteLogInfo> DeletedConceptTypes = new System.Collections.Generic.List<MThesaurusConceptTypeDeleteLogInfo>();

        ///<summary>
        ///Class <code>MThesaurusUpdateLogInfo</code> provides log details on a <code>Thesaurus</code> resource which has been updated.
        ///</summary>
        public MThesaurusUpdateLogInfo() {
            // Every list starts empty rather than null, so callers can iterate over them without
            // null checks.
            InitializeSpecificFields();
        }

        ///<summary>
        ///Class <code>MThesaurusUpdateLogInfo</code> provides log details on a <code>Thesaurus</code> resource which has been updated.
        ///</summary>
        public MThesaurusUpdateLogInfo(MThesaurusUpdateLogInfo toCopy) : base(toCopy) {
            // All eleven log lists are copied shallowly: each list is new, but the change-info
            // items in it are shared with the source.
            Labels = new System.Collections.Generic.List<MLocalizedValueChangeInfo>(toCopy.Labels);
            Descriptions = new System.Collections.Generic.List<MLocalizedValueChangeInfo>(toCopy.Descriptions);
            // State is copied through its runtime type's copy constructor, and a null State stays
            // null.
            State = toCopy.State != null ? (MValueChangeInfo) System.Activator.CreateInstance(toCopy.State.GetType(), new object[] {toCopy.State}) : null;
            CreatedConcepts = new System.Collections.Generic.List<MThesaurusConceptCreateLogInfo>(toCopy.CreatedConcepts);
            UpdatedConcepts = new System.Collections.Generic.List<MThesaurusConceptUpdateLogInfo>(toCopy.UpdatedConcepts);
            DeletedConcepts = new System.Collections.Generic.List<MThesaurusConceptDeleteLogInfo>(toCopy.DeletedConcepts);
            CreatedMicroThesaurus = new System.Collections.Generic.List<MMicroThesaurusCreateLogInfo>(toCopy.CreatedMicroThesaurus);
            UpdatedMicroThesaurus = new System.Collections.Generic.List<MMicroThesaurusUpdateLogInfo>(toCopy.UpdatedMicroThesaurus);
            DeletedMicroThesaurus = new System.Collections.Generic.List<MMicroThesaurusDeleteLogInfo>(toCopy.DeletedMicroThesaurus);
            CreatedConceptTypes = new System.Collections.Generic.List<MThesaurusConceptTypeCreateLogInfo>(toCopy.CreatedConceptTypes);
            UpdatedConceptTypes = new System.Collections.Generic.List<MThesaurusConceptTypeUpdateLogInfo>(toCopy.UpdatedConceptTypes);
            DeletedConceptTypes = new System.Collections.Generic.List<MThesaurusConceptTypeDeleteLogInfo>(toCopy.DeletedConceptTypes);
        }

        /// <summary>
        /// Calls the MLoggingDetail reset only. Logged lists keep their contents.
        /// </summary>
        public override void Initialize() {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields() {
        }
    }
}
