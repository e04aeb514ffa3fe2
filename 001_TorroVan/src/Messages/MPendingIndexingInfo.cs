using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    /// <summary>
    /// This message describe a CORE PENDING_INDEXING.  A pending indexing is
    /// an indexing having been requested on a document for later execution.
    /// </summary>
    [Serializable]
    public class MPendingIndexingInfo : MPendingIndexingData
    {

        /// <summary>
        /// The code of the PENDING_INDEXING container, uniquely identifying a
        /// pending indexing.
        /// </summary>
        [JsonProperty("code")]
        public MCode Code;

        /// <summary>
        /// The state of the indexing, it can have one of the following values:
        /// - PENDING: The considered indexing has been requested but not yet processed.
        /// - ERROR: Something went wrong during the indexing of the considered document.
        /// - DUE: The document has been considered by a pending indexing analyzer but not indexed.
        /// </summary>
        [JsonProperty("state")]
        public MState State;

        /// <summary>
        /// The creation date set automatically when the pending indexing is saved
        /// in the database.
        /// </summary>
        [JsonProperty("creationDate")]
        public DateTime CreationDate;

        /// <summary>
        /// The date at which the current pending indexing expires, set automatically
        /// when the state of the pending indexing is set to DUE.
        /// </summary>
        [JsonProperty("startDate")]
        public DateTime? StartDate;

        /// <summary>
        /// The date at which an error has been encountered while indexing the document,
        /// set automatically just before the state is set to ERROR.
        /// </summary>
        [JsonProperty("errorDate")]
        public DateTime? ErrorDate;

        /// <summary>
        /// A error message related to the raised error, set automatically
        /// just before the state is set to ERROR.
        /// </summary>
        [JsonProperty("errorText")]
        public String ErrorText;


        /// <summary>
        /// Default constructor.
        /// </summary>
        public MPendingIndexingInfo() : base()
        {
            // Runs after the base constructor, so this class's own defaults are applied on top of
            // whatever the base class set. The list currently sets nothing.
            InitializeSpecificFields();
        }


        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">object to be copied</param>
        public MPendingIndexingInfo(MPendingIndexingInfo toCopy) : base(toCopy)
        {
            // Code and State are rebuilt with the copy constructor of their runtime type. A
            // subclass instance therefore stays a subclass in the copy, and the copy does not
            // share these objects with the original. A null source stays null.
            Code = toCopy.Code == null? 
                   null:(MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code);
            
            State = toCopy.State == null? 
                   null:(MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State);
            
            // The dates and the error text are assigned directly. DateTime and DateTime? are value
            // types, and strings are immutable, so sharing them is harmless.
            CreationDate = toCopy.CreationDate;
            StartDate = toCopy.StartDate;
            ErrorDate = toCopy.ErrorDate;
            ErrorText = toCopy.ErrorText;
        }

        /// <summary>
        /// Resets the base fields first and then this class's own defaults. Keep this order, so
        /// that a default set here is never overwritten by the base class.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        /// <summary>
        /// Holds the defaults for this class only. It is empty, so the fields keep the zero or null
        /// values of their language defaults.
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
    }
}
