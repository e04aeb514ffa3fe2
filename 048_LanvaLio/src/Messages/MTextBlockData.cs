using LanvaLio.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Define text block data
    /// </summary>
    [Serializable]
    public class MTextBlockData : IMessage
    {
        /// <summary>
        /// List of user groups
        /// </summary>
        [JsonProperty(PropertyName = "userGroups")]
        public IList<MCode> UserGroups { get; set; } = new List<MCode>();

        /// <summary>
        /// List of local messages
        /// </summary>
        [JsonProperty(PropertyName = "messages")]
        public IList<MLocalizedString> Messages { get; set; } = new List<MLocalizedString>();


        /// <summary>
        /// Default constructor
        /// </summary>
        public MTextBlockData()
        {
            // Sets AlertType to Info, so a new block is an info alert unless told otherwise.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy">Source object to copy</param>
        public MTextBlockData(MTextBlockData toCopy)
        {
            // Id is copied through the copy constructor of its runtime type; that type needs a
            // public constructor taking its own type.
            this.Id = toCopy.Id != null ? (MCode)Activator.CreateInstance(toCopy.Id.GetType(), toCopy.Id) : default(MCode);
            this.AlertType = toCopy.AlertType;
            // New list, same elements: adding or removing groups on the copy leaves the source
            // list alone, but the MCode items are shared.
            this.UserGroups = new List<MCode>(toCopy.UserGroups);
            // Throws if the source Messages was set to null, since the list constructor needs a
            // collection.
            this.Messages = new List<MLocalizedString>(toCopy.Messages);
        }

        /// <summary>
        /// Block code
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public MCode Id { get; set; }

        /// <summary>
        /// Alert type
        /// </summary>
        [JsonProperty(PropertyName = "alertType")]
        public ETextBlockAlertType? AlertType { get; set; }


        /// <summary>
        /// Initialize all fields
        /// </summary>
        public virtual void Initialize()
        {
            // Resets AlertType to Info even if it had been set or cleared to null.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Initialize proper fields
        /// </summary>
        private void InitializeSpecificFields()
        {
            // AlertType is nullable, so null can still be assigned or deserialized later; this
            // only sets the starting value.
            this.AlertType = ETextBlockAlertType.Info;
        }
    }
}
