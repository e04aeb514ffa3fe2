namespace LanvaLio.Messages
{
    using System;


    /// <summary>
    /// Represents the LTM_INTR table, that controls all links between content objects
    /// </summary>
    [Serializable]
    public class MLTAContentLink : IMessage
    {
        /// <summary>
        /// The default constructor
        /// </summary>
        public MLTAContentLink()
        {
            // All references start null. Direction starts at zero.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor. Creates a new MLTAContentLink exactly like the original one.
        /// </summary>
        /// <param name="toCopy">
        /// The original MLTAContentLink instance to copy
        /// </param>
        public MLTAContentLink(MLTAContentLink toCopy)
        {
            // Direction is an Int32 copied by value. Its meaning comes from the DIRECTION column.
            this.Direction = toCopy.Direction;
            // ToObject and Category are rebuilt through their runtime types, so the copy does not
            // share them. Null stays null.
            this.ToObject = (toCopy.ToObject == null ? null : (MLTASEQ)Activator.CreateInstance(toCopy.ToObject.GetType(), toCopy.ToObject));
            this.Category = (toCopy.Category == null ? null : (MCode)Activator.CreateInstance(toCopy.Category.GetType(), toCopy.Category));
        }

        /// <summary>
        /// Direction (mapped from DIRECTION)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "direction")]
        public Int32 Direction { get; set; }

        /// <summary>
        /// To Object (mapped from TOOBJECT)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "toObject")]
        public MLTASEQ ToObject { get; set; }

        /// <summary>
        /// Category (mapped from CATEGORY)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "category")]
        public MCode Category { get; set; }

        /// <summary>
        /// See IMessage.Initialize
        /// </summary>
        public virtual void Initialize()
        {
            // Leaves the link fields unchanged.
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
