using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TorroVan.Messages
{
    /// <summary>
    /// Ties an ACL definition to role assignments. It has no base class, so its copy constructor
    /// must copy every field itself.
    /// </summary>
    [Serializable]
    public class MAccessControlListInstanceData : IMessage
    {
        #region Constructors and Destructor

        /// <summary>
        /// Create a new instance.
        /// </summary>
        public MAccessControlListInstanceData()
        {
            // Initialize members
            InitializeSpecificFields();
        }

        /// <summary>
        /// Create a copy of the <see cref="MAccessControlListInstanceData"/> message.
        /// </summary>
        /// <param name="toCopy">The message to copy.</param>
        public MAccessControlListInstanceData(MAccessControlListInstanceData toCopy)
        {
            // Create full copy here
            // Container
            Acl = ((toCopy.Acl != null) ? (MCode)Activator.CreateInstance(toCopy.Acl.GetType(), toCopy.Acl) : null);
            // Collection
            Roles = new List<MAccessControlListRoleInstance>(toCopy.Roles);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Reference to the acl definition of this instance
        /// </summary>
        [JsonProperty(PropertyName = "acl")]
        public MCode Acl;

        /// <summary>
        /// List of roles assigned to the users or groups.
        /// </summary>
        [JsonProperty(PropertyName = "roles")]
        public IList<MAccessControlListRoleInstance> Roles = new List<MAccessControlListRoleInstance>();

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
        /// Runs on construction and on Initialize. The Roles list is not reset here, because its
        /// initializer runs only when the object is constructed.
        /// </summary>
        private void InitializeSpecificFields()
        {

        }

        #endregion
    }
}
