namespace LanvaLio.Messages
{
    /// <summary>
    /// Represents a unique identifier message.
    /// </summary>
    [System.Serializable]
    public class MLTATransferID : IMessage
    {

        #region Constructor(s) <<create>>

        /// <summary>
        /// Creates a new MLTATransferID instance.
        /// </summary>
        public MLTATransferID()
        {
            // Initialize the optional fields of the message
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Creates a new MLTATransferID instance.
        /// </summary>
        /// <param name="toCopy">The MLTATransferID to copy.</param>
        public MLTATransferID(MLTATransferID toCopy)
        {
            // Throws NullReferenceException when toCopy is null.
            this.Id = toCopy.Id;
        }

        #endregion Constructor(s) <<create>>

        #region Properties

        /// <summary>
        /// The message ID.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        #endregion Properties

        #region Methods

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        #endregion Methods

        #region Constructor(s) <<use>>

        public MLTATransferID(string id)
        {
            this.Id = id;
        }

        #endregion Constructor(s) <<use>>

        #region Object Methods

        public override bool Equals(object obj)
        {
            // Requires the exact same runtime type, so a derived instance never equals an
            // MLTATransferID, even with a matching Id.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            MLTATransferID messageBody = (MLTATransferID)obj;

            // Ordinal string comparison, so two instances whose Ids are both null are equal.
            return (Id == messageBody.Id);
        }

        public override int GetHashCode()
        {
            // The hash is 0 for every instance, so it stays consistent with Equals whatever the
            // Id, including after Id is reassigned.
            int hash = 0;
            return hash;
        }

        #endregion Object Methods

        #region Private Methods

        private void InitializeSpecificFields()
        {
        }

        #endregion Private Methods
    }
}
