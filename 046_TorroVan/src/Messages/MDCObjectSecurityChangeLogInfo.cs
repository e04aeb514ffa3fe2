using System;
using System.Collections.Generic;

using System.Xml.Serialization;
using System.Collections;

using Newtonsoft.Json;

using TorroVan.Types;

namespace TorroVan.Messages
{
    /// <summary>
    /// Auto Generated object
    /// 
    /// Warning, any change made in this file will be lost when the source file is regenerated.
    /// </summary>
    [Serializable]
    public class MDCObjectSecurityChangeLogInfo : TorroVan.LowLevel.IMessage
    {
        /// <summary>
        /// <para>ACCESSEUR recursive</para>
        /// </summary>
        [JsonProperty( PropertyName="recursive")]
        public MValueChangeInfo Recursive = null;

        /// <summary>
        /// <para>ACCESSEUR acl</para>
        /// </summary>
        [JsonProperty( PropertyName="acl")]
        public MValueChangeInfo Acl = null;

        /// <summary>
        /// <para>liste des affectations crées Attention l&apos;instance capturée est au moment de l&apos;appel, pensez à faire une requête individuelle pour avoir l&apos;instance courante de l&apos;ACL.</para>
        /// </summary>
        [JsonProperty( PropertyName="createdRoleAssignements")]
        public IList<MAccessControlListRoleInstanceLogInfo> CreatedRoleAssignements = new List<MAccessControlListRoleInstanceLogInfo>();

        /// <summary>
        /// <para>liste des affectations supprimées Attention l&apos;instance capturée est au moment de l&apos;appel, pensez à faire une requête individuelle pour avoir l&apos;instance courante de l&apos;ACL.</para>
        /// </summary>
        [JsonProperty( PropertyName="deletedRoleAssignements")]
        public IList<MAccessControlListRoleInstanceLogInfo> DeletedRoleAssignements = new List<MAccessControlListRoleInstanceLogInfo>();

        /// <summary>
        /// Default constructor
        /// </summary>
        public MDCObjectSecurityChangeLogInfo()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy">The object to copy</param>
        public MDCObjectSecurityChangeLogInfo(MDCObjectSecurityChangeLogInfo toCopy)
        {
            // Copies through the runtime type with its copy constructor, so a subclass of
            // MValueChangeInfo stays that subclass. That subclass must have a public constructor
            // taking one instance of itself, or CreateInstance throws.
            this.Recursive = toCopy.Recursive == null ? null : ((MValueChangeInfo)System.Activator.CreateInstance(toCopy.Recursive.GetType(), toCopy.Recursive));
            this.Acl = toCopy.Acl == null ? null : ((MValueChangeInfo)System.Activator.CreateInstance(toCopy.Acl.GetType(), toCopy.Acl));
            // Only the list is new; the log entries inside are shared with the source. A null list
            // on the source throws.
            this.CreatedRoleAssignements = new List<MAccessControlListRoleInstanceLogInfo>(toCopy.CreatedRoleAssignements);
            this.DeletedRoleAssignements = new List<MAccessControlListRoleInstanceLogInfo>(toCopy.DeletedRoleAssignements);
        }

        /// <summary>
        /// Initialisateur de l'objet
        /// </summary>
        public virtual void Initialize()
        {
            // The change lists and the two change values are left as they are; Initialize does not
            // clear them.
            this.InitializeSpecificFields();
        }


        /// <summary>
        /// Methode d'initialisation des champs spécifiques
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
    }
}
