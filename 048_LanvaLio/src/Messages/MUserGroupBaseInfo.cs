/*
 * Holds the identifying and lifecycle data of a user group (code, state and creation date) as a
 * JSON message. Nothing is initialized, so a new instance has null Code and State and a
 * CreationDate of DateTime.MinValue. The copy constructor rebuilds Code and State through their
 * runtime types and copies the date value.
 */
using Newtonsoft.Json;
using LanvaLio.Enums;
using System;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MUserGroupBaseInfo : IMessage
    {
        #region Constructors

        public MUserGroupBaseInfo() : base()
        {
            InitializeSpecificFields();
        }

        public MUserGroupBaseInfo(MUserGroupBaseInfo toCopy)
        {
            // A null Code or State stays null. Otherwise Activator creates an object of the
            // source's runtime type through its constructor that takes the source, so subclass
            // data is kept.
            Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : default;
            State = toCopy.State != null ? (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : default;
            CreationDate = toCopy.CreationDate;
        }

        #endregion Constructors

        #region MUserGroupBaseInfo Properties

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

        #endregion MUserGroupBaseInfo Properties

        #region IMessage Members

        /// <summary>
        /// Initialize record to default value. Internal use only.
        /// </summary>
        public virtual void Initialize()
        {
            // Derived classes call this before their own initializers; because it sets nothing, a
            // reset keeps all three values.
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
