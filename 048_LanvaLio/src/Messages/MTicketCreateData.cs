using LanvaLio.Enums;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Ticket creation data
    /// </summary>
    [Serializable]
    public class MTicketCreateData : IMessage
    {
        /// <summary>
        /// User login
        /// </summary>
        [JsonProperty(PropertyName = "user")]
        public MCode User { get; set; }

        /// <summary>
        /// End of validity date for the ticket
        /// </summary>
        [JsonProperty(PropertyName = "validityDate")]
        public DateTime? ValidityDate { get; set; }

        /// <summary>
        /// One-time use means that the token will get invalidated after its first use
        /// </summary>
        [JsonProperty(PropertyName = "oneTime")]
        public bool OneTime { get; set; }

        public MTicketCreateData()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor: User is cloned through its runtime type's copy constructor; the
        /// validity date and the one-time flag are copied by value.
        /// </summary>
        public MTicketCreateData(MTicketCreateData toCopy)
        {
            User = toCopy.User != null
                ? (MCode)Activator.CreateInstance(toCopy.User.GetType(), toCopy.User)
                : null;

            ValidityDate = toCopy.ValidityDate;

            OneTime = toCopy.OneTime;
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// New and reset tickets are one-time by default; ValidityDate stays null.
        /// </summary>
        private void InitializeSpecificFields()
        {
            OneTime = true;
        }
    }
}
