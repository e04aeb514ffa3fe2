/*
 * Holds a reference to an object's access-control list instance and that list's data as a JSON
 * message. The copy constructor clones each non-null member by its runtime type. The default
 * constructor and Initialize run the same field setup, so a subclass override of Initialize that
 * calls base gets that setup too.
 */
using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Object security data message.
    /// </summary>
    [Serializable]
    public class MDCObjectSecurityData
        : IMessage
    {
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public MDCObjectSecurityData()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Object to copy.</param>
        public MDCObjectSecurityData(MDCObjectSecurityData toCopy)
        {
            // Activator.CreateInstance calls the runtime type's constructor that takes the source
            // instance, so a subclass value is copied as that subclass; a null member stays null.
            AclInstance = toCopy.AclInstance != null ? Activator.CreateInstance(toCopy.AclInstance.GetType(), toCopy.AclInstance) as MCode : null;
            AclInstanceData = toCopy.AclInstanceData != null ? Activator.CreateInstance(toCopy.AclInstanceData.GetType(), toCopy.AclInstanceData) as MAccessControlListInstanceData : null;
        }

        #endregion

        #region Public attributes
        
        /// <summary>
        /// MCode
        /// </summary>
        [JsonProperty(PropertyName = "aclInstance")]
        public MCode AclInstance { get; set; }

        /// <summary>
        /// MAccessControlListInstanceData
        /// </summary>
        [JsonProperty(PropertyName = "aclInstanceData")]
        public MAccessControlListInstanceData AclInstanceData { get; set; }
        #endregion

        #region Public methods
        
        /// <summary>
        /// Default initialization method.
        /// </summary>
        public virtual void Initialize()
        {
            // This runs the same setup as the default constructor, so both paths leave the fields
            // alike.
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
