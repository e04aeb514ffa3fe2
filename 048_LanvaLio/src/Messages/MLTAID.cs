namespace LanvaLio.Messages
{
    /// <summary>
    /// Represents a unique identifier message.
    /// </summary>
    [System.Serializable]
    public class MLTAID : IMessage
    {

        #region Constructor(s) <<create>>

        /// <summary>
        /// Creates a new MLTAID instance.
        /// </summary>
        public MLTAID()
        {
            // Initialize the optional fields of the message
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Creates a new MLTAID instance.
        /// </summary>
        /// <param name="toCopy">The MLTAID to copy.</param>
        public MLTAID(MLTAID toCopy)
        {
            // A null toCopy throws NullReferenceException here.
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

        public MLTAID(string id)
        {
            this.Id = id;
        }

        #endregion Constructor(s) <<use>>

        #region Object Methods

        public override bool Equals(object obj)
        {
            // Exact type match, so a subclass instance never equals an MLTAID even with the same
            // Id.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            MLTAID messageBody = (MLTAID)obj;

            // String == compares values ordinally, so two null Ids count as equal.
            return (Id == messageBody.Id);
        }

        public override int GetHashCode()
        {
            // Every instance hashes to 0, so instances with equal Ids always share a hash, even
            // after Id changes.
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
