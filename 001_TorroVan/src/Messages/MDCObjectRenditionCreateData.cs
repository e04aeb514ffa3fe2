using System;
using TorroVan.LowLevel.Low_Level;
using TorroVan.LowLevel.Messages;
using TorroVan.Messages;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    /// <summary>
    /// Represents basics of a rendition.
    /// </summary>
    [Serializable]
    public class MDCObjectRenditionCreateData : MDCObjectRenditionUpdateData
    {
        /// <summary>
        /// The code of the {@code Version} that is resulted from by this {@code Rendition}
        /// </summary>
        [JsonProperty(PropertyName = "version")]
        public MCode Version;
        /// <summary>
        /// Type of rendition
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public String Type;
        /// <summary>
        /// If {@link RenditionCreateData.Type} is{@code Object.Info.TYPE_FILE}, specifies the page to be extracted from a document
        /// </summary>
        [JsonProperty(PropertyName = "pageNumber")]
        public Nullable<Int32> PageNumber;
        public static readonly String TYPE_PRIMARY = "P";
        public static readonly String TYPE_THUMBNAILS = "T";
		/// <summary>
		/// Lists each rendition type code above. Keep it in step with new constants.
		/// </summary>
		public static readonly String[] ALL_TYPE  = new String[] {TYPE_PRIMARY, TYPE_THUMBNAILS};

        public MDCObjectRenditionCreateData()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor by copy
        /// </summary>
        /// <param name="toCopy"></param>
        public MDCObjectRenditionCreateData(MDCObjectRenditionCreateData toCopy) : base(toCopy)
        {
            // Version is rebuilt from its runtime type through a constructor taking the source. A
            // null Version stays null.
            this.Version = toCopy.Version != null ? (MCode) Activator.CreateInstance(toCopy.Version.GetType(), toCopy.Version) : null;
            this.Type = toCopy.Type;
            // PageNumber is nullable, so an absent page stays null rather than becoming page 0.
            this.PageNumber = toCopy.PageNumber;
        }

        /// <summary>
        /// Base defaults first, then this class's own, so these take effect last.
        /// </summary>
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
