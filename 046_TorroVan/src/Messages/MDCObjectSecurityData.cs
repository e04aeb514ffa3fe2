using System;

using System.Xml.Serialization;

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
    public class MDCObjectSecurityData : TorroVan.LowLevel.IMessage
    {
        /// <summary>
        /// <para>ACCESSEUR aclInstance</para>
        /// </summary>
        [JsonProperty( PropertyName="aclInstance")]
        public MCode AclInstance = null;

        /// <summary>
        /// <para>ACCESSEUR aclInstanceData</para>
        /// </summary>
        [JsonProperty( PropertyName="aclInstanceData")]
        public MAccessControlListInstanceData AclInstanceData = null;

        /// <summary>
        /// Default constructor
        /// </summary>
        public MDCObjectSecurityData()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy">The object to copy</param>
        public MDCObjectSecurityData(MDCObjectSecurityData toCopy)
        {
            // Null stays null. Otherwise the copy keeps the runtime type of the source value,
            // which needs a one-argument copy constructor on that type.
            this.AclInstance = toCopy.AclInstance == null ? null : ((MCode)System.Activator.CreateInstance(toCopy.AclInstance.GetType(), toCopy.AclInstance));
            this.AclInstanceData = toCopy.AclInstanceData == null ? null : ((MAccessControlListInstanceData)System.Activator.CreateInstance(toCopy.AclInstanceData.GetType(), toCopy.AclInstanceData));
        }

        /// <summary>
        /// Initialisateur de l'objet
        /// </summary>
        public virtual void Initialize()
        {
            // Virtual so that MDCObjectSecurityDataUpdate can reset its own flags after this class
            // has reset its fields.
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
