using Newtonsoft.Json;
using System;
using LanvaLio.Enums;


namespace LanvaLio.Messages
{
    /// <summary>
    /// MDCObjectLTAInfo message.
    /// </summary>
    
    [Serializable]
    public class MDCObjectLTAInfo : IMessage
    {
        /// <summary>
        /// Create a <see cref="MDCObjectLTAInfo"/> instance.
        /// </summary>
        public MDCObjectLTAInfo()
        {
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Instance to copy initial state of the <see cref="MDCObjectLTAInfo"/>. May not be <c>null</c>.</param>
        public MDCObjectLTAInfo(MDCObjectLTAInfo toCopy)
        {
            // Both identifiers are cloned through copy constructors of their runtime type.
            LtaId = toCopy.LtaId == null ? null : (MLTAID)Activator.CreateInstance(toCopy.LtaId.GetType(), toCopy.LtaId);
            TransferId = toCopy.TransferId == null ? null : (MLTATransferID)Activator.CreateInstance(toCopy.TransferId.GetType(), toCopy.TransferId);
            // A nullable DateTime is a value type, so a null date stays null in the copy.
            TransferDate = toCopy.TransferDate;
        }

        /// <summary>
        /// Gets or sets the LtaId.
        /// </summary>
        [JsonProperty(PropertyName = "ltaId")]
        public MLTAID LtaId { get; set; }

        /// <summary>
        /// Gets or sets the TransferId.
        /// </summary>
        [JsonProperty(PropertyName = "transferId")]
        public MLTATransferID TransferId { get; set; }

        /// <summary>
        /// Gets or sets the TransferDate.
        /// </summary>
        [JsonProperty(PropertyName = "transferDate")]
        public DateTime? TransferDate { get; set; }

        /// <summary>
        /// Initialize all fields of the instance with reasonable values for message to be sent.
        /// </summary>
        public virtual void Initialize()
        {
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Nothing is reset here, so Initialize keeps the existing ids and date.
        /// </summary>
        void InitializeSpecificFields()
        {
        }

    }
}
