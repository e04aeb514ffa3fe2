namespace LanvaLio.Messages
{
    using System;
	using TorroVan.Types;



    /// <summary>
    /// A binary's bytes together with the sequence that identifies them.
    /// </summary>
    [Serializable]
    public class MLTABinaryData : IMessage
    {
        /// <summary>
        /// The default constructor
        /// </summary>
        public MLTABinaryData()
        {
            // Binary starts as a new BinaryData from its initializer, and Seq starts null.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor. Creates a new MLTABinaryData exactly like the original one.
        /// </summary>
        /// <param name="toCopy">
        /// The original MLTABinaryData instance to copy
        /// </param>
        public MLTABinaryData(MLTABinaryData toCopy)
        {
            // Seq is rebuilt by type and null stays null; Binary is shared with the source.
            this.Seq = (toCopy.Seq == null ? null : (MLTASEQ)Activator.CreateInstance(toCopy.Seq.GetType(), toCopy.Seq));
            this.Binary = toCopy.Binary;
        }

        /// <summary>
        /// The seq
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "seq")]
        public MLTASEQ Seq { get; set; }

        /// <summary>
        /// The actual binary data
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "binary")]
        public BinaryData Binary { get; set; } = new BinaryData();

        /// <summary>
        /// See IMessage.Initialize
        /// </summary>
        public virtual void Initialize()
        {
            // Initialize does not replace Binary or Seq.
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
