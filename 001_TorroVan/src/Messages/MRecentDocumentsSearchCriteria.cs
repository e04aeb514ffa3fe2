using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    /// <summary>
    /// This message describe the search criteria for the REcent document accessed of users.
    /// </summary>
    [Serializable]
    public class MRecentDocumentsSearchCriteria : MSearchCriteria
    {

        /// <summary>
        /// This is the only sort column offered for recent documents. ALL_SORTING_SORTCOLUMN has to
        /// stay in step with it.
        /// </summary>
        public static readonly String SORTING_SORTCOLUMN_LAST_ACCESS = "LAST_ACCESS";

        public static readonly String[] ALL_SORTING_SORTCOLUMN = {
            SORTING_SORTCOLUMN_LAST_ACCESS
        };


        /// <summary>
        /// Limit results to rows where Users equals this Code. This parameter could
        /// be left NULL if no user search has to be performed.
        /// </summary>
        [JsonProperty("user")]
        public MCode User;


        /// <summary>
        /// Default constructor.
        /// </summary>
        public MRecentDocumentsSearchCriteria() : base()
        {
            // Runs after the base criteria constructor.
            InitializeSpecificFields();
        }


        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">object to be copied</param>
        public MRecentDocumentsSearchCriteria(MRecentDocumentsSearchCriteria toCopy) : base(toCopy)
        {
            // The user code is cloned through its runtime type. Null is kept, which means no user
            // filter.
            User = toCopy.User == null? 
                   null:(MCode)Activator.CreateInstance(toCopy.User.GetType(), toCopy.User);
            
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
