using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    /// <summary>
    /// This message descibes the SearchCriteria used to search on the Rendition Request
    /// table.
    /// </summary>
    [Serializable]
    public class MRenditionRequestSearchCriteria : MSearchCriteria
    {

        /// <summary>
        /// These repeat the type codes of MRenditionRequestData. Both sets have to stay the same,
        /// or a search will never match a stored type.
        /// </summary>
        public static readonly String TYPE_PDF = "P";

        public static readonly String TYPE_THUMBNAILS = "T";

        public static readonly String[] ALL_TYPE = {
            TYPE_PDF, TYPE_THUMBNAILS
        };


        /// <summary>
        /// These are the sort columns accepted by this search. ALL_SORTING_SORTCOLUMN lists them
        /// all.
        /// </summary>
        public static readonly String SORTING_SORTCOLUMN_CREATION_DATE = "CRDATE";

        public static readonly String SORTING_SORTCOLUMN_PRIORITY = "PRIORITY";

        public static readonly String[] ALL_SORTING_SORTCOLUMN = {
            SORTING_SORTCOLUMN_CREATION_DATE, SORTING_SORTCOLUMN_PRIORITY
        };


        /// <summary>
        /// The code of the object for which to search rendition requests.
        /// </summary>
        [JsonProperty("object")]
        public MCode Object;

        /// <summary>
        /// The code of the version for which to search rendition requests.
        /// </summary>
        [JsonProperty("version")]
        public MCode Version;

        /// <summary>
        /// The type of the requests to consider during search, it can assume
        /// one of the following values:
        /// 
        /// P: Rendition requests
        /// T: Thumbnails requests
        /// </summary>
        [JsonProperty("type")]
        public String Type;

        /// <summary>
        /// The minimum requests's priority.
        /// </summary>
        [JsonProperty("minPriority")]
        public int? MinPriority;

        /// <summary>
        /// The maximum requests's priority.
        /// </summary>
        [JsonProperty("maxPriority")]
        public int? MaxPriority;

        /// <summary>
        /// The minimum requests's creation date.
        /// </summary>
        [JsonProperty("minCreationDate")]
        public DateTime? MinCreationDate;

        /// <summary>
        /// The maximum requests's creation date.
        /// </summary>
        [JsonProperty("maxCreationDate")]
        public DateTime? MaxCreationDate;

        /// <summary>
        /// The minimum requests's start date.
        /// </summary>
        [JsonProperty("minStartDate")]
        public DateTime? MinStartDate;

        /// <summary>
        /// The maximum requests's start date.
        /// </summary>
        [JsonProperty("maxStartDate")]
        public DateTime? MaxStartDate;


        /// <summary>
        /// Default constructor.
        /// </summary>
        public MRenditionRequestSearchCriteria() : base()
        {
            // Runs after the base criteria constructor.
            InitializeSpecificFields();
        }


        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">object to be copied</param>
        public MRenditionRequestSearchCriteria(MRenditionRequestSearchCriteria toCopy) : base(toCopy)
        {
            // Object and Version are cloned through the copy constructor of their runtime type.
            // Null stays null, which means no filter.
            Object = toCopy.Object == null? 
                   null:(MCode)Activator.CreateInstance(toCopy.Object.GetType(), toCopy.Object);
            
            Version = toCopy.Version == null? 
                   null:(MCode)Activator.CreateInstance(toCopy.Version.GetType(), toCopy.Version);
            
            // Type and the nullable min and max bounds are value copies. A null bound leaves that
            // side of the range open.
            Type = toCopy.Type;
            MinPriority = toCopy.MinPriority;
            MaxPriority = toCopy.MaxPriority;
            MinCreationDate = toCopy.MinCreationDate;
            MaxCreationDate = toCopy.MaxCreationDate;
            MinStartDate = toCopy.MinStartDate;
            MaxStartDate = toCopy.MaxStartDate;
        }

        /// <summary>
        /// Resets the base criteria first, then this class's fields.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
