/*
 * Records one history entry: the object it concerns, the user who acted, when it happened, the
 * resulting state and two action texts. The copy constructor gives the copy its own MCode and
 * MState objects, each built from the value's runtime type. The date, a value type, and the two
 * strings are copied directly. A new entry has all references null and Date at DateTime's default.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Serialization.JsonAttributes;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MHistoricEntry : IMessage
    {
        #region Public properties

        [JsonProperty(PropertyName = "objectCode")]
        public MCode ObjectCode { get; set; }

        [JsonProperty(PropertyName = "user")]
        public MCode User { get; set; }

        [JsonProperty(PropertyName = "date")]
        public DateTime Date { get; set; }

        [JsonProperty(PropertyName = "state")]
        public MState State { get; set; }

        [JsonProperty(PropertyName = "previousAction")]
        public string PreviousAction { get; set; }

        [JsonProperty(PropertyName = "detailAction")]
        public string DetailAction { get; set; }
        #endregion


        #region Constructors

        public MHistoricEntry()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MHistoricEntry(MHistoricEntry toCopy)
        {
            // For each of the three objects, a null source stays null. Otherwise
            // Activator.CreateInstance needs a public constructor on the runtime type that accepts
            // the source instance, or it throws MissingMethodException.
            this.ObjectCode = toCopy.ObjectCode == null ? null : (MCode)Activator.CreateInstance(toCopy.ObjectCode.GetType(), toCopy.ObjectCode);
            this.User = toCopy.User == null ? null : (MCode)Activator.CreateInstance(toCopy.User.GetType(), toCopy.User);
            this.Date = toCopy.Date;
            this.State = toCopy.State == null ? null : (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State);
            this.PreviousAction = toCopy.PreviousAction;
            this.DetailAction = toCopy.DetailAction;
        }
        #endregion


        #region Initializations

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
        #endregion
    }
}
