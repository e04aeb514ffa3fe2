namespace TorroVan.Messages {
    ///<summary>
    ///Class <code>MThesaurusSynonym</code> contains synonym entries for a particular language.
    ///</summary>
    ///
    ///<remarks>
    ///<para>
    ///The criteria <code>language</code> must contains a valid ISO 639-1 language code, it can't be empty.
    ///</para>
    ///</remarks>
    [System.Serializable]
    public class MThesaurusSynonym : MLocalizedItem {

        ///<summary>
        ///Property <code>synonyms</code> contains a list of synonym entries related to the language criteria.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "synonyms")]
        public System.Collections.Generic.IList<string> Synonyms = new System.Collections.Generic.List<string>();

        ///<summary>
        ///Class <code>MThesaurusSynonym</code> contains synonym entries for a particular language.
        ///</summary>
        ///
        ///<remarks>
        ///<para>
        ///The criteria <code>language</code> must contains a valid ISO 639-1 language code, it can't be empty.
        ///</para>
        ///</remarks>
        public MThesaurusSynonym() {
            InitializeSpecificFields();
        }

        ///<summary>
        ///Class <code>MThesaurusSynonym</code> contains synonym entries for a particular language.
        ///</summary>
        ///
        ///<remarks>
        ///<para>
        ///The criteria <code>language</code> must contains a valid ISO 639-1 language code, it can't be empty.
        ///</para>
        ///</remarks>
        public MThesaurusSynonym(MThesaurusSynonym toCopy) : base(toCopy) {
            // The copy gets its own list of synonyms. Strings are immutable, so sharing them is
            // harmless.
            Synonyms = new System.Collections.Generic.List<string>(toCopy.Synonyms);
        }

        /// <summary>
        /// Synonyms is not cleared. Only the base fields are reset.
        /// </summary>
        public override void Initialize() {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields() {
        }
    }
}
