using Newtonsoft.Json;
using System;
using LanvaLio.Enums;


namespace LanvaLio.Messages
{
    /// <summary>
    /// MDCObjectLockOptions message.
    /// </summary>
    
    [Serializable]
    public class MDCObjectLockOptions : IMessage
    {
        /// <summary>
        /// Create a <see cref="MDCObjectLockOptions"/> instance.
        /// </summary>
        public MDCObjectLockOptions()
        {
            // For hand coded stuff, use InitializeSpecificFields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Instance to copy initial state of the <see cref="MDCObjectLockOptions"/>. May not be <c>null</c>.</param>
        public MDCObjectLockOptions(MDCObjectLockOptions toCopy)
        {
            // Both flags are plain bool values, so a direct copy makes the copy independent of the
            // source.
            TouchLastUpdateDate = toCopy.TouchLastUpdateDate;
            PerformReservation = toCopy.PerformReservation;
        }

        /// <summary>
        /// Gets or sets the TouchLastUpdateDate.
        /// </summary>
        [JsonProperty(PropertyName = "touchLastUpdateDate")]
        public bool TouchLastUpdateDate { get; set; }

        /// <summary>
        /// Gets or sets the PerformReservation.
        /// </summary>
        [JsonProperty(PropertyName = "performReservation")]
        public bool PerformReservation { get; set; }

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
            // Both options are off unless the caller turns them on; Initialize resets them to
            // false each time.
            TouchLastUpdateDate = false;
            PerformReservation = false;
        }

    }
}
