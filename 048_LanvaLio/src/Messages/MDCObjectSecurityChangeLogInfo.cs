using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Basic information about a change in log of an object security element.
    /// This message is used to show the changes before they are committed.
    /// </summary>
    [Serializable]
    public class MDCObjectSecurityChangeLogInfo
        : IMessage
    {
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public MDCObjectSecurityChangeLogInfo()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Object to copy.</param>
        public MDCObjectSecurityChangeLogInfo(MDCObjectSecurityChangeLogInfo toCopy)
        {
            // Cloned through the runtime type's copy constructor, so subclasses of
            // MValueChangeInfo keep their type; null stays null.
            Recursive = toCopy.Recursive != null ? Activator.CreateInstance(toCopy.Recursive.GetType(), toCopy.Recursive) as MValueChangeInfo : null;
            Acl = toCopy.Acl != null ? Activator.CreateInstance(toCopy.Acl.GetType(), toCopy.Acl) as MValueChangeInfo : null;

            // The lists are new, but the role assignment entries are shared with the source; a
            // null list in the source throws.
            CreatedRoleAssignements = new List<MAccessControlListRoleInstanceLogInfo>(toCopy.CreatedRoleAssignements); //Enumerable
            DeletedRoleAssignements = new List<MAccessControlListRoleInstanceLogInfo>(toCopy.DeletedRoleAssignements); //Enumerable
        }

        #endregion

        #region Public attributes

        /// <summary>
        /// MValueChangeInfo
        /// </summary>
        [JsonProperty(PropertyName = "recursive")]
        public MValueChangeInfo Recursive { get; set; }

        /// <summary>
        /// MValueChangeInfo
        /// </summary>
        [JsonProperty(PropertyName = "acl")]
        public MValueChangeInfo Acl { get; set; }
        /// <summary>
        /// List of role assignments that will be created.
        /// </summary>
        [JsonProperty(PropertyName = "createdRoleAssignements")]
        public IList<MAccessControlListRoleInstanceLogInfo> CreatedRoleAssignements { get; set; } = new List<MAccessControlListRoleInstanceLogInfo>();

        /// <summary>
        /// List of role assignments that will be deleted.
        /// </summary>
        [JsonProperty(PropertyName = "deletedRoleAssignements")]
        public IList<MAccessControlListRoleInstanceLogInfo> DeletedRoleAssignements { get; set; } = new List<MAccessControlListRoleInstanceLogInfo>();
        #endregion

        #region Public methods
       
        /// <summary>
        /// Default initialization method.
        /// </summary>
        public virtual void Initialize()
        {
            // With no base type to call, this is the top of the Initialize chain, and subclasses
            // override it.
            InitializeSpecificFields();
        }
       
        #endregion

        #region Private methods
        /// <summary>
        /// Empty initialization method.
        /// </summary>
        private void InitializeSpecificFields()
        {
            
        }
        #endregion
    }
}
