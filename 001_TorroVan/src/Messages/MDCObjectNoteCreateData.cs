using System;
using TorroVan.LowLevel.Low_Level;
using TorroVan.LowLevel.Messages;
using TorroVan.Messages;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    /// <summary>
    /// Represents basics update to a note.
    /// </summary>
    [Serializable]
    public class MDCObjectNoteCreateData : MDCObjectNoteUpdateData
    {
        /// <summary>
        /// The code of the {@code Version} that is annotated by this {@code Note}
        /// </summary>
        [JsonProperty(PropertyName = "version")]
        public MCode Version;
        /// <summary>
        /// Object.Info.TYPE_FILE cannot be used with Note. The file must be imported with labeled {@link NoteMessageService} type{@code File}. Note: {@link NoteMessageService.Info.TYPE_GRAPHICAL}
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public String Type;
        /// <summary>
        /// There is no file code here, in line with the rule above that the file type cannot be
        /// used to create a note.
        /// </summary>
        public static readonly String TYPE_TEXT = "N";
        public static readonly String TYPE_GRAPHICAL = "A";
		public static readonly String[] ALL_TYPE  = new String[] {TYPE_TEXT, TYPE_GRAPHICAL};

        public MDCObjectNoteCreateData()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor by copy
        /// </summary>
        /// <param name="toCopy"></param>
        public MDCObjectNoteCreateData(MDCObjectNoteCreateData toCopy) : base(toCopy)
        {
            // Rebuilds Version as its own runtime type through a constructor taking the source, so
            // an MCode subclass survives the copy. That type needs such a public constructor, or
            // the copy throws.
            this.Version = toCopy.Version != null ? (MCode) Activator.CreateInstance(toCopy.Version.GetType(), toCopy.Version) : null;
            this.Type = toCopy.Type;
        }

        public override void Initialize()
        {
              base.Initialize();
              InitializeSpecificFields();
        }
        private void InitializeSpecificFields()
        {
        }
    } /* class */ 
} /* package */ 
