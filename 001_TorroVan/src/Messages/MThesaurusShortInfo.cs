namespace TorroVan.Messages {
    ///<summary>
    ///Class <code>MThesaurusShortInfo</code> provides short details on a <code>Thesaurus</code> resource.
    ///</summary>
    [System.Serializable]
    public class MThesaurusShortInfo : MInstanceShortInfo {

        ///<summary>
        ///Class <code>MThesaurusShortInfo</code> provides short details on a <code>Thesaurus</code> resource.
        ///</summary>
        public MThesaurusShortInfo() {
            // No field has a default here, so all state comes from MInstanceShortInfo.
            InitializeSpecificFields();
        }

        ///<summary>
        ///Class <code>MThesaurusShortInfo</code> provides short details on a <code>Thesaurus</code> resource.
        ///</summary>
        public MThesaurusShortInfo(MThesaurusShortInfo toCopy) : base(toCopy) {
        }

        /// <summary>
        /// This adds nothing to the base reset.
        /// </summary>
        public override void Initialize() {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields() {
        }
    }
}
