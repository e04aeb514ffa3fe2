using System;
using TorroVan.LowLevel;
using TorroVan.LowLevel.Low_Level;
using TorroVan.LowLevel.Messages;
using TorroVan.Messages;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    /// <summary>
    /// Represents a note
    /// </summary>
    [Serializable]
    public class MDCObjectNoteInfo : IMessage
    {
        /// <summary>
        /// The code of the note
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code;
        /// <summary>
        /// The code of the annotated version
        /// </summary>
        [JsonProperty(PropertyName = "version")]
        public MCode Version;
        /// <summary>
        /// The type of the note
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public String Type;
        /// <summary>
        /// The person that created the note.<br>
        /// This value is optionally available depending on the call.
        /// </summary>
        [JsonProperty(PropertyName = "creator")]
        public MCode Creator;
        /// <summary>
        /// Date of note creation
        /// </summary>
        [JsonProperty(PropertyName = "creationDate")]
        public DateTime CreationDate;
        /// <summary>
        /// Date of last update on the note
        /// </summary>
        [JsonProperty(PropertyName = "lastUpdateDate")]
        public DateTime LastUpdateDate;
        /// <summary>
        /// Text of the note. Only available for notes of type{@code Text}
        /// </summary>
        [JsonProperty(PropertyName = "text")]
        public String Text;
        /// <summary>
        /// Informations on the binary content in the note. Only available for notes of type{@code Graphical}
        /// </summary>
        [JsonProperty(PropertyName = "binaryInfo")]
        public MBinaryContentInfo BinaryInfo;
        /// <summary>
        /// Same codes as MDCObjectNoteCreateData, plus TYPE_FILE. So a note read back may carry a
        /// type that cannot be sent when creating one.
        /// </summary>
        public static readonly String TYPE_TEXT = "N";
        public static readonly String TYPE_FILE = "I";
        public static readonly String TYPE_GRAPHICAL = "A";
		/// <summary>
		/// Lists every type code defined above. Keep it in step when a code is added.
		/// </summary>
		public static readonly String[] ALL_TYPE  = new String[] {TYPE_TEXT, TYPE_FILE, TYPE_GRAPHICAL};

        public MDCObjectNoteInfo()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor by copy
        /// </summary>
        /// <param name="toCopy"></param>
        public MDCObjectNoteInfo(MDCObjectNoteInfo toCopy)
        {
            // Each MCode is rebuilt as a new instance of its runtime type, so the copy shares no
            // MCode object with toCopy. A null stays null.
            this.Code = toCopy.Code != null ? (MCode) Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
            this.Version = toCopy.Version != null ? (MCode) Activator.CreateInstance(toCopy.Version.GetType(), toCopy.Version) : null;
            this.Type = toCopy.Type;
            this.Creator = toCopy.Creator != null ? (MCode) Activator.CreateInstance(toCopy.Creator.GetType(), toCopy.Creator) : null;
            // These DateTime fields are not nullable, so a date missing from the JSON arrives as
            // DateTime.MinValue and is copied as that value.
            this.CreationDate = toCopy.CreationDate;
            this.LastUpdateDate = toCopy.LastUpdateDate;
            this.Text = toCopy.Text;
            this.BinaryInfo = toCopy.BinaryInfo != null ? (MBinaryContentInfo) Activator.CreateInstance(toCopy.BinaryInfo.GetType(), toCopy.BinaryInfo) : null;
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }
        private void InitializeSpecificFields()
        {
        }
    } /* class */ 
} /* package */ 
