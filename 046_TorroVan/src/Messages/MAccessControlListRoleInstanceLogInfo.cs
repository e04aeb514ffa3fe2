using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    /// <summary>
    /// A read-only display record. Role and Assigned are plain strings, not MCode references. Group
    /// tells whether Assigned names a group (true) or a user (false), and defaults to false,
    /// meaning user.
    /// </summary>
    [Serializable]
    public class MAccessControlListRoleInstanceLogInfo : IMessage
    {
        #region Constructors and Destructor
        /// <summary>
        /// Create a new instance.
        /// </summary>
        public MAccessControlListRoleInstanceLogInfo()
        {
            // Initialize members
            InitializeSpecificFields();
        }

        /// <summary>
        /// Create a copy of the <see cref="MAccessControlListRoleInstanceLogInfo"/> message.
        /// </summary>
        /// <param name="toCopy">The message to copy.</param>
        public MAccessControlListRoleInstanceLogInfo(MAccessControlListRoleInstanceLogInfo toCopy)
        {
            // Create full copy here
            // Primitive
            Role = toCopy.Role;
            // Primitive
            Assigned = toCopy.Assigned;
            // Primitive
            Group = toCopy.Group;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Human readable role
        /// </summary>
        [JsonProperty(PropertyName = "role")]
        public string Role;

        /// <summary>
        /// Human readable assigned User or Group
        /// </summary>
        [JsonProperty(PropertyName = "assigned")]
        public string Assigned;

        /// <summary>
        /// If the Assigned entity is a group true, or a user false 
        /// </summary>
        [JsonProperty(PropertyName = "group")]
        public bool Group;

        #endregion

        #region Generic Object Methods
        /// <summary>
        /// This function initializes all members.
        /// </summary>
        public virtual void Initialize()
        {
            // Initialize members
            InitializeSpecificFields();
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// No defaults. A new instance starts with null strings and Group false.
        /// </summary>
        private void InitializeSpecificFields()
        {

        }
        #endregion
    }
}
