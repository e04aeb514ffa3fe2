/*
 * Holds the identifying and lifecycle data of a user (code, state and creation date) as a JSON
 * message. Its initializer sets nothing, so a default instance has null Code and State and a
 * CreationDate of DateTime.MinValue, the default for DateTime. The copy constructor recreates Code
 * and State through their runtime types' constructors and copies the date value.
 */
using Newtonsoft.Json;
using LanvaLio.Enums;
using System;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MUserBaseInfo : IMessage
    {
        #region Constructors

        public MUserBaseInfo() : base()
        {
            InitializeSpecificFields();
        }

        public MUserBaseInfo(MUserBaseInfo toCopy)
        {
            // A null Code or State on the source stays null. Otherwise the copy has the same
            // runtime type as the source's object, which must have a public constructor taking
            // that object, or Activator throws MissingMethodException.
            Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : default;
            State = toCopy.State != null ? (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : default;
            CreationDate = toCopy.CreationDate;
        }

        #endregion Constructors

        #region MUserBaseInfo Properties

        /// <summary>
        /// Code
        /// </summary>
        [JsonProperty(PropertyName = "code")] public MCode Code
        { get; set; }

        /// <summary>
        /// State
        /// </summary>
        [JsonProperty(PropertyName = "state")] public MState State
        { get; set; }

        /// <summary>
        /// Creation date
        /// </summary>
        [JsonProperty(PropertyName = "creationDate")] public DateTime CreationDate
        { get; set; }

        #endregion MUserBaseInfo Properties

        #region IMessage Members

        /// <summary>
        /// Initialize record to default value. Internal use only.
        /// </summary>
        public virtual void Initialize()
        {
            // Derived classes call this first from their overrides. Because nothing is set here,
            // existing values survive a reset.
            InitializeSpecificFields();
        }

        #endregion IMessage Members

        #region Specific fields initializer

        private void InitializeSpecificFields()
        {
        }

        #endregion Specific fields initializer
    }
}
