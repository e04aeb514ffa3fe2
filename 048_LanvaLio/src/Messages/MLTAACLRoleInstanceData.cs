namespace LanvaLio.Messages
{
    using System;



    /// <summary>
    /// ACL Role instance data
    /// </summary>
    [Serializable]
    public class MLTAACLRoleInstanceData : IMessage
    {
        /// <summary>
        /// The default constructor
        /// </summary>
        public MLTAACLRoleInstanceData()
        {
            // Role, User and Group all start null.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor. Creates a new MLTAACLRoleInstanceData exactly like the original one.
        /// </summary>
        /// <param name="toCopy">
        /// The original MLTAACLRoleInstanceData instance to copy
        /// </param>
        public MLTAACLRoleInstanceData(MLTAACLRoleInstanceData toCopy)
        {
            // Each MCode is rebuilt independently, so null in any one field stays null without
            // affecting the others.
            this.Role = (toCopy.Role == null ? null : (MCode)Activator.CreateInstance(toCopy.Role.GetType(), toCopy.Role));
            this.User = (toCopy.User == null ? null : (MCode)Activator.CreateInstance(toCopy.User.GetType(), toCopy.User));
            this.Group = (toCopy.Group == null ? null : (MCode)Activator.CreateInstance(toCopy.Group.GetType(), toCopy.Group));
        }

        /// <summary>
        /// Role (MRL_MRP_) (mapped from FKREFROLE)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "role")]
        public MCode Role { get; set; }

        /// <summary>
        /// User (SDSUSR_USRNUMUIN) (mapped from FKREFUSR)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "user")]
        public MCode User { get; set; }

        /// <summary>
        /// Group (MGRP_MRP_) (mapped from FKREFGRUP)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "group")]
        public MCode Group { get; set; }

        /// <summary>
        /// See IMessage.Initialize
        /// </summary>
        public virtual void Initialize()
        {
            // Leaves the three codes unchanged.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Empty for now. Kept for the common Initialize pattern.
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
    }
}
