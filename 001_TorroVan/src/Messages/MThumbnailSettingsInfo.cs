namespace TorroVan.Messages {
    ///<summary>
    ///Class <code>MThumbnailSettingsInfo</code> provides details on a <code>ThumbnailSettings</code> resource.
    ///</summary>
    [System.Serializable]
    public class MThumbnailSettingsInfo : MThumbnailSettingsCreateData {

        ///<summary>
        ///Property <code>state/code</code> indicates in details the resource's state. The default value is the value of 
        /// <code>State.ACTIVE_CODE</code> constant.
        ///Please see <code>IRIS::Next API User Manual</code> for further description on resource's states and transitions.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "state")]
        public MState State;

        ///<summary>
        ///Class <code>MThumbnailSettingsInfo</code> provides details on a <code>ThumbnailSettings</code> resource.
        ///</summary>
        public MThumbnailSettingsInfo() {
            InitializeSpecificFields();
        }

        public MThumbnailSettingsInfo(MThumbnailSettingsInfo toCopy) : base(toCopy) {
            // State is copied the same way as Code in the base class, and a null State stays null.
            State = toCopy.State != null ? (MState) System.Activator.CreateInstance(toCopy.State.GetType(), new object[] {toCopy.State}) : null;
        }
        
        /// <summary>
        /// The reset puts Mode back to MODE_FIRST_PAGE through the base class and leaves State as
        /// it is.
        /// </summary>
        public override void Initialize() {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields() {
        }
    }
}
