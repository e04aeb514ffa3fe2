/*
 * Adds a ticket code string to the ticket creation data. The base constructor and base Initialize
 * set OneTime to true before this class's empty setup runs.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Ticket information
    /// </summary>
    [Serializable]
    public class MTicketInfo : MTicketCreateData
    {
        /// <summary>
        /// Ticket code
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public string Code { get; set; }

        public MTicketInfo()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// The base copies User, ValidityDate and OneTime first. Code is a string, so assigning it
        /// is enough.
        /// </summary>
        public MTicketInfo(MTicketInfo toCopy) : base(toCopy)
        {
            Code = toCopy.Code;
        }

        public override void Initialize()
        {
            base.Initialize();

            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
