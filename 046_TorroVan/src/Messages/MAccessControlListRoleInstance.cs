using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    /// <summary>
    /// The User and Group comments describe them as exclusive alternatives, but nothing here
    /// enforces that. The copy constructor copies all three references unchanged, whether or not
    /// both are set.
    /// </summary>
    [Serializable]
    public class MAccessControlListRoleInstance : IMessage
    {
        #region Constructors and Destructor
        /// <summary>
        /// Create a new instance.
        /// </summary>
        public MAccessControlListRoleInstance()
        {
            // Initialize members
            InitializeSpecificFields();
        }

        /// <summary>
        /// Create a copy of the <see cref="MAccessControlListRoleInstance"/> message.
        /// </summary>
        /// <param name="toCopy">The message to copy.</param>
        public MAccessControlListRoleInstance(MAccessControlListRoleInstance toCopy)
        {
            // Create full copy here
            // Container
            Role = ((toCopy.Role != null) ? (MCode)Activator.CreateInstance(toCopy.Role.GetType(), toCopy.Role) : null);
            // Container
            User = ((toCopy.User != null) ? (MCode)Activator.CreateInstance(toCopy.User.GetType(), toCopy.User) : null);
            // Container
            Group = ((toCopy.Group != null) ? (MCode)Activator.CreateInstance(toCopy.Group.GetType(), toCopy.Group) : null);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Reference to the role.
        /// </summary>
        [JsonProperty(PropertyName = "role")]
        public MCode Role;

        /// <summary>
        /// Reference to user, dynamically assigned roles are not possible here. If this field is set the Group field is disabled;
        /// </summary>
        [JsonProperty(PropertyName = "user")]
        public MCode User;

        /// <summary>
        /// Reference to a group. If this field is set the User field is disabled.
        /// </summary>
        [JsonProperty(PropertyName = "group")]
        public MCode Group;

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
        /// Empty. Defaults added here apply to both construction and Initialize.
        /// </summary>
        private void InitializeSpecificFields()
        {

        }
        #endregion
    }
}
