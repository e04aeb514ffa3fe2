namespace LanvaLio.Messages
{
    using System;




    /// <summary>
    /// Algorithm name and check key for verifying a binary. Both are strings and are passed through
    /// as given.
    /// </summary>
    [Serializable]
    public class MLTABinaryContentCheck : IMessage
    {
        /// <summary>
        /// The default constructor
        /// </summary>
        public MLTABinaryContentCheck()
        {
            // Both fields start null.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor. Creates a new MLTABinaryContentCheck exactly like the original one.
        /// </summary>
        /// <param name="toCopy">
        /// The original MLTABinaryContentCheck instance to copy
        /// </param>
        public MLTABinaryContentCheck(MLTABinaryContentCheck toCopy)
        {
            // Strings are immutable, so these assignments make a full copy.
            this.Algorithm = toCopy.Algorithm;
            this.CheckKey = toCopy.CheckKey;
        }

        /// <summary>
        /// Algorithm (mapped from ALGORITHM)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "algorithm")]
        public String Algorithm { get; set; }

        /// <summary>
        /// Check Key (mapped from CHECKKEY)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "checkKey")]
        public String CheckKey { get; set; }

        /// <summary>
        /// See IMessage.Initialize
        /// </summary>
        public virtual void Initialize()
        {
            // Leaves Algorithm and CheckKey unchanged.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Empty for now.
        /// </summary>
        private void InitializeSpecificFields()
        {

        }
    }
}
