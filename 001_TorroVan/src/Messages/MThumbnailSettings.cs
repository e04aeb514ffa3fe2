using System.Collections.Generic;
using Newtonsoft.Json;

namespace TorroVan.Messages {
    ///<summary>
    ///Class <code>MThumbnailSettingsCreateData</code> contains data for creation of a <code>thumbnailSettings</code>.
    ///</summary>
    ///
    ///<remarks>
    ///<para>
    ///For more details, please see our description of <inline parameterref="thumbnailSettings" /> in 
    ///the Next Technical documents.
    ///</para>
    ///</remarks>
    ///
    ///<seealso cref="TorroVan.API.IThumbnailSettingsAPI.Create()"/>
    [System.Serializable]
    public class MThumbnailSettingsCreateData : MThumbnailSettingsData {
        /// <summary>
        /// Code is sent only with create data. MThumbnailSettingsData leaves it out so it can also
        /// be used for updates.
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code;

        ///<summary>
        ///Class <code>MThumbnailSettingsCreateData</code> contains data for creation of a <code>thumbnailSettings</code>.
        ///</summary>
        ///
        ///<remarks>
        ///<para>
        ///For more details, please see our description of <inline parameterref="thumbnailSettings" /> in 
        ///the Next Technical documents.
        ///</para>
        ///</remarks>
        ///
        ///<seealso cref="TorroVan.API.IThumbnailSettingsAPI.Create()"/>
        public MThumbnailSettingsCreateData() {
            InitializeSpecificFields();
        }

        /// <summary>
        /// The base part is copied first, including Mode, and then Code is copied through its
        /// runtime type.
        /// </summary>
        public MThumbnailSettingsCreateData(MThumbnailSettingsCreateData toCopy) : base(toCopy) {
            Code = toCopy.Code != null ? (MCode) System.Activator.CreateInstance(toCopy.Code.GetType(), new object[] {toCopy.Code}) : null;
        }

        public override void Initialize() {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields() {
        }
    }

    ///<summary>
    ///Class <code>MThumbnailSettingsData</code> contains data for creation or update of a <code>thumbnailSettings</code>.
    ///</summary>
    ///
    ///<remarks>
    ///<para>
    ///For more details, please see our description of <inline parameterref="thumbnailSettings" /> in 
    ///the Next Technical documents.
    ///</para>
    ///</remarks>
    ///
    ///<seealso cref="TorroVan.API.IThumbnailSettingsAPI.Create()"/>
    [System.Serializable]
    public class MThumbnailSettingsData : TorroVan.LowLevel.IMessage {
        /// <summary>
        /// Width and Height are nullable, so an unset value stays null rather than becoming 0.
        /// Whether JSON writes them as null depends on the serializer settings.
        /// </summary>
        [JsonProperty(PropertyName = "width")]
        public int? Width;

        [JsonProperty(PropertyName = "height")]
        public int? Height;

        [JsonProperty(PropertyName = "mode")]
        public string Mode;

        ///<summary>
        ///Property <code>labels</code> contains the label's trilingual values for the <code>ThumbnailSettings</code> being created.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();

        ///<summary>
        ///Property <code>descriptions</code> contains the description's trilingual values for the <code>ThumbnailSettings</code> being created. 
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();

        ///<summary>
        ///Class <code>MThumbnailSettingsData</code> contains data for creation or update of a <code>thumbnailSettings</code>.
        ///</summary>
        ///
        ///<remarks>
        ///<para>
        ///For more details, please see our description of <inline parameterref="thumbnailSettings" /> in 
        ///the Next Technical documents.
        ///</para>
        ///</remarks>
        ///
        ///<seealso cref="TorroVan.API.IThumbnailSettingsAPI.Create()"/>
        public MThumbnailSettingsData() {
            InitializeSpecificFields();
        }

        /// <summary>
        /// This constructor does not call InitializeSpecificFields, so Mode comes from the source
        /// even when the source Mode is null.
        /// </summary>
        public MThumbnailSettingsData(MThumbnailSettingsData toCopy) {
            Labels = new System.Collections.Generic.List<MLocalizedLabel>(toCopy.Labels);
            Descriptions = new System.Collections.Generic.List<MLocalizedDescription>(toCopy.Descriptions);
            Width = toCopy.Width;
            Height = toCopy.Height;
            Mode = toCopy.Mode;
        }

        public virtual void Initialize() {
            InitializeSpecificFields();
        }

        /// <summary>
        /// A new instance, or one that is reset, uses first-page mode.
        /// </summary>
        private void InitializeSpecificFields() {
            // Mode is a plain string. The values it is expected to hold are listed in ALL_MODE.
            Mode = MODE_FIRST_PAGE;
        }

        //The thumbnail setting mode
        public static readonly string MODE_FIRST_PAGE = "FP";
        public static readonly string MODE_ALL_PAGES = "AP";
        public static readonly string[] ALL_MODE = new string[] { MODE_FIRST_PAGE, MODE_ALL_PAGES };
    }
}
