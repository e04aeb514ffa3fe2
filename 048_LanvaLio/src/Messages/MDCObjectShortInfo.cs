using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Extension of MObjectShortInfo for managed objects.
    /// Contains information about object security.
    /// </summary>
    [Serializable]
    public class MDCObjectShortInfo
        : IMessage
    { 
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public MDCObjectShortInfo()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">Object to copy.</param>
        public MDCObjectShortInfo(MDCObjectShortInfo toCopy)
        {
            // Every reference member is cloned through its runtime type's copy constructor; value
            // and nullable members are plain assignments.
            Code = toCopy.Code != null ? Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) as MCode : null;
            RevisionNumber = toCopy.RevisionNumber;
            State = toCopy.State != null ? Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) as MCode : null;
            CreationUser = toCopy.CreationUser != null ? Activator.CreateInstance(toCopy.CreationUser.GetType(), toCopy.CreationUser) as MCode : null;
            CreateDate = toCopy.CreateDate;
            LastUpdateUser = toCopy.LastUpdateUser != null ? Activator.CreateInstance(toCopy.LastUpdateUser.GetType(), toCopy.LastUpdateUser) as MCode : null;
            LastUpdateDate = toCopy.LastUpdateDate;
            ReservationUser = toCopy.ReservationUser != null ? Activator.CreateInstance(toCopy.ReservationUser.GetType(), toCopy.ReservationUser) as MCode : null;
            ReservationDate = toCopy.ReservationDate;
            DeletionUser = toCopy.DeletionUser != null ? Activator.CreateInstance(toCopy.DeletionUser.GetType(), toCopy.DeletionUser) as MCode : null;
            DeletionDate = toCopy.DeletionDate;
            ReplaceUser = toCopy.ReplaceUser != null ? Activator.CreateInstance(toCopy.ReplaceUser.GetType(), toCopy.ReplaceUser) as MCode : null;
            ReplaceDate = toCopy.ReplaceDate;
            // Cloned through the runtime type's copy constructor, so a subclass of
            // MDCObjectBaseProperties keeps its type.
            Properties = toCopy.Properties != null ? Activator.CreateInstance(toCopy.Properties.GetType(), toCopy.Properties) as MDCObjectBaseProperties : null;
            AclInstance = toCopy.AclInstance != null ? Activator.CreateInstance(toCopy.AclInstance.GetType(), toCopy.AclInstance) as MCode : null;
            Read = toCopy.Read;
            Locked = toCopy.Locked;
        }

        #endregion

        #region Public attributes
        
        /// <summary>
        /// MCode
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }

        /// <summary>
        /// Number of the object revision.
        /// </summary>
        [JsonProperty(PropertyName = "revisionNumber")]
        public Int64 RevisionNumber { get; set; }

        /// <summary>
        /// MCode
        /// </summary>
        [JsonProperty(PropertyName = "state")]
        public MCode State { get; set; }

        /// <summary>
        /// MCode
        /// </summary>
        [JsonProperty(PropertyName = "creationUser")]
        public MCode CreationUser { get; set; }

        /// <summary>
        /// Date when the object was created.
        /// </summary>
        [JsonProperty(PropertyName = "createDate")]
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// MCode
        /// </summary>
        [JsonProperty(PropertyName = "lastUpdateUser")]
        public MCode LastUpdateUser { get; set; }

        /// <summary>
        /// Last date when the object was worked on.
        /// </summary>
        [JsonProperty(PropertyName = "lastUpdateDate")]
        public DateTime LastUpdateDate { get; set; }

        /// <summary>
        /// MCode
        /// </summary>
        [JsonProperty(PropertyName = "reservationUser")]
        public MCode ReservationUser { get; set; }

        /// <summary>
        /// Date when the object was last reserved.
        /// </summary>
        [JsonProperty(PropertyName = "reservationDate")]
        public DateTime? ReservationDate { get; set; }

        /// <summary>
        /// MCode
        /// </summary>
        [JsonProperty(PropertyName = "deletionUser")]
        public MCode DeletionUser { get; set; }

        /// <summary>
        /// Date when the object was deleted.
        /// </summary>
        [JsonProperty(PropertyName = "deletionDate")]
        public DateTime? DeletionDate { get; set; }

        /// <summary>
        /// MCode
        /// </summary>
        [JsonProperty(PropertyName = "replaceUser")]
        public MCode ReplaceUser { get; set; }

        /// <summary>
        /// Date when the object was replaced.
        /// </summary>
        [JsonProperty(PropertyName = "replaceDate")]
        public DateTime? ReplaceDate { get; set; }

        /// <summary>
        /// MDCObjectBaseProperties
        /// </summary>
        [JsonProperty(PropertyName = "properties")]
        public MDCObjectBaseProperties Properties { get; set; }

        /// <summary>
        /// MCode
        /// </summary>
        [JsonProperty(PropertyName = "aclInstance")]
        public MCode AclInstance { get; set; }

        /// <summary>
        /// Right to read the object if null the value is unset.
        /// </summary>
        [JsonProperty(PropertyName = "read")]
        public Boolean? Read { get; set; }

        /// <summary>
        /// True if the object is locked by another task.
        /// </summary>
        [JsonProperty(PropertyName = "locked")]
        public Boolean Locked { get; set; }
        #endregion

        #region Public methods
        
        /// <summary>
        /// Default initialization method.
        /// </summary>
        public virtual void Initialize()
        {
            // Initialize resets Read to true and Locked to false; other members keep their current
            // values.
            InitializeSpecificFields();
        }
       
        #endregion

        #region Private methods
        /// <summary>
        /// Method to initialize specific fields.
        /// </summary>
        private void InitializeSpecificFields()
        {
            // Read starts as true, not null, so a new instance reports read access until it is
            // changed.
            Read = true;
            Locked = false;
        }
        #endregion
    }
}
