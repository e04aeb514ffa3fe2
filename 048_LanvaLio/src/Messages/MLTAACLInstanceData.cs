namespace LanvaLio.Messages
{
    using System;
    using System.Collections.Generic;



    /// <summary>
    /// Group instance data
    /// </summary>
    [Serializable]
    public class MLTAACLInstanceData : IMessage
    {
        /// <summary>
        /// The default constructor
        /// </summary>
        public MLTAACLInstanceData()
        {
            // Code and Acl start null. Roles starts as an empty list.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor. Creates a new MLTAACLInstanceData exactly like the original one.
        /// </summary>
        /// <param name="toCopy">
        /// The original MLTAACLInstanceData instance to copy
        /// </param>
        public MLTAACLInstanceData(MLTAACLInstanceData toCopy)
        {
            // Rebuilt through the runtime type so the copy owns its own MCode. Null stays null.
            this.Code = (toCopy.Code == null ? null : (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code));
            this.Acl = (toCopy.Acl == null ? null : (MCode)Activator.CreateInstance(toCopy.Acl.GetType(), toCopy.Acl));
            // The list is new, but the role objects are shared with the source. A null source list
            // throws ArgumentNullException.
            this.Roles = new List<MLTAACLRoleInstanceData>(toCopy.Roles);
        }

        /// <summary>
        /// Group code (MGRP_MRP_) (mapped from GROUPCODE)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }

        /// <summary>
        /// Acl code (MRL_MRP_) (mapped from FKREFACL)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "acl")]
        public MCode Acl { get; set; }

        /// <summary>
        /// The ACL Role instances that belong to this group instance (AclRoleMembers)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "roles")]
        public IList<MLTAACLRoleInstanceData> Roles { get; set; } = new List<MLTAACLRoleInstanceData>();

        /// <summary>
        /// See IMessage.Initialize
        /// </summary>
        public virtual void Initialize()
        {
            // Roles is not emptied by Initialize.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Empty for now. The group data keeps its values across Initialize.
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
    }
}
