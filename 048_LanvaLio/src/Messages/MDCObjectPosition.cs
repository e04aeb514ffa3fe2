using Newtonsoft.Json;
using System;
using LanvaLio.Enums;


namespace LanvaLio.Messages
{
    /// <summary>
    /// MDCObjectPosition message.
    /// </summary>
    
    [Serializable]
    public class MDCObjectPosition : IMessage
    {
        /// <summary>
        /// Create a <see cref="MDCObjectPosition"/> instance.
        /// </summary>
        public MDCObjectPosition()
        {
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Instance to copy initial state of the <see cref="MDCObjectPosition"/>. May not be <c>null</c>.</param>
        public MDCObjectPosition(MDCObjectPosition toCopy)
        {
            // Reference is cloned; Position and Order are value copies, and a null Order stays
            // null.
            Reference = toCopy.Reference == null ? null : (MCode)Activator.CreateInstance(toCopy.Reference.GetType(), toCopy.Reference);
            Position = toCopy.Position;
            Order = toCopy.Order;
        }

        /// <summary>
        /// Gets or sets the Reference.
        /// </summary>
        [JsonProperty(PropertyName = "reference")]
        public MCode Reference { get; set; }

        /// <summary>
        /// Gets or sets the Position.
        /// </summary>
        [JsonProperty(PropertyName = "position")]
        public EDCObjectTreePosition Position { get; set; }

        /// <summary>
        /// Gets or sets the Order.
        /// </summary>
        [JsonProperty(PropertyName = "order")]
        public int? Order { get; set; }

        /// <summary>
        /// Initialize all fields of the instance with reasonable values for message to be sent.
        /// </summary>
        public virtual void Initialize()
        {
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();

        }

        void InitializeSpecificFields()
        {
            // The default position is LastChildOf; Order is left as it is.
            Position = EDCObjectTreePosition.LastChildOf;
        }

    }
}
