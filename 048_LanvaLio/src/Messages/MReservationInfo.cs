using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Bean that represents a transport envelope resource share reservation.
    /// </summary>
    [Serializable]
    public class MReservationInfo : IMessage
    {
        /// <summary>
        /// code of the share reservation, cannot be null
        /// </summary>
        [JsonProperty(PropertyName = "dcobject")]
        public MCode Dcobject { get; set; }

        /// <summary>
        /// code of the user account to which the share reservation is associated, cannot be null
        /// </summary>
        [JsonProperty(PropertyName = "user")]
        public MCode User { get; set; }

        /// <summary>
        /// the date/time at which the share is reserved, cannot be null
        /// </summary>
        [JsonProperty(PropertyName = "date")]
        public DateTime Date { get; set; }

        /// <summary>
        /// The constructor sets no fields. Dcobject and User stay null and Date stays
        /// DateTime.MinValue until they are assigned, even though the comments say they cannot be
        /// null.
        /// </summary>
        public MReservationInfo()
        {
            InitializeSpecificFields();
        }

        public MReservationInfo(MReservationInfo toCopy)
        {
            // Each code is rebuilt through its runtime type's copy constructor, and a null source
            // stays null.
            Dcobject = toCopy.Dcobject != null ? (MCode)Activator.CreateInstance(toCopy.Dcobject.GetType(), toCopy.Dcobject) : null;
            User = toCopy.User != null ? (MCode)Activator.CreateInstance(toCopy.User.GetType(), toCopy.User) : null;
            // DateTime is a value type, so this is a full copy, including its Kind.
            Date = toCopy.Date;
        }

        #region IMessage Implementation

        /// <summary>
        /// Resets and initializes the fields in this class.
        /// </summary>
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        #endregion

        private void InitializeSpecificFields()
        {
        }
    }
}
