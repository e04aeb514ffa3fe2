using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{

    /// <summary>
    /// This message describe a search criteria object for the Pending Indexing Analyzer
    /// (CORE-based).  It allows to search on the CORE PENDING_INDEXING.
    /// </summary>
    [Serializable]
    public class MPendingIndexingSearchCriteria : MSearchCriteria
    {

        /// <summary>
        /// These strings are the column names accepted for sorting. ALL_SORTING_SORTCOLUMN lists
        /// them all, so a new column has to be added both here and to that array.
        /// </summary>
        public static readonly String SORTING_SORTCOLUMN_CREATION_DATE = "CRDATE";

        public static readonly String SORTING_SORTCOLUMN_PRIORITY = "PRIORITY";

        public static readonly String[] ALL_SORTING_SORTCOLUMN = {
            SORTING_SORTCOLUMN_CREATION_DATE, SORTING_SORTCOLUMN_PRIORITY
        };


        /// <summary>
        /// The code of the object PENDING_INDEXING container.
        /// </summary>
        [JsonProperty("object")]
        public MCode Object;

        /// <summary>
        /// The minimum priority of the considered pending indexing.
        /// </summary>
        [JsonProperty("minPriority")]
        public int? MinPriority;

        /// <summary>
        /// The maximum priority of the considered pending indexing.
        /// </summary>
        [JsonProperty("maxPriority")]
        public int? MaxPriority;

        /// <summary>
        /// The minimum creation date of the considered pending indexing.
        /// </summary>
        [JsonProperty("minCreationDate")]
        public DateTime? MinCreationDate;

        /// <summary>
        /// The maximum creation date of the considered pending indexing.
        /// </summary>
        [JsonProperty("maxCreationDate")]
        public DateTime? MaxCreationDate;


        /// <summary>
        /// Default constructor.
        /// </summary>
        public MPendingIndexingSearchCriteria() : base()
        {
            // Applies this class's defaults after the base search-criteria constructor has run.
            InitializeSpecificFields();
        }


        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">object to be copied</param>
        public MPendingIndexingSearchCriteria(MPendingIndexingSearchCriteria toCopy) : base(toCopy)
        {
            // The object code is copied through its runtime type's copy constructor, so changing
            // the copy's code does not affect the source. The nullable bounds are plain value
            // copies. A null bound leaves that side of the range open.
            Object = toCopy.Object == null? 
                   null:(MCode)Activator.CreateInstance(toCopy.Object.GetType(), toCopy.Object);
            
            MinPriority = toCopy.MinPriority;
            MaxPriority = toCopy.MaxPriority;
            MinCreationDate = toCopy.MinCreationDate;
            MaxCreationDate = toCopy.MaxCreationDate;
        }

        /// <summary>
        /// The base criteria are reset before the fields of this class.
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
