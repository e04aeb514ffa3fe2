/*
 * Extends MWFTask with three single MCode values, serialized as "objectType", "objectParentId" and
 * "requestId", and a list of MCode under "uploadedObjects". The three codes start null and the
 * list starts empty. The copy constructor runs the MWFTask copy first. It then clones each
 * non-null code through its runtime type and gives the list a fresh container holding the same
 * MCode instances.
 */
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// MWFTaskUpload
    /// </summary>
    [Serializable]
    public class MWFTaskUpload : MWFTask
    {
        #region members

        /// <summary>
        /// objectType
        /// </summary>
        [JsonProperty(PropertyName = "objectType")]
        public MCode ObjectType { get; set; }
        /// <summary>
        /// objectParentId
        /// </summary>
        [JsonProperty(PropertyName = "objectParentId")]
        public MCode ObjectParentId { get; set; }
        /// <summary>
        /// requestId
        /// </summary>
        [JsonProperty(PropertyName = "requestId")]
        public MCode RequestId { get; set; }
        /// <summary>
        /// uploadedObjects
        /// </summary>
        [JsonProperty(PropertyName = "uploadedObjects")]
        public IList<MCode> UploadedObjects { get; set; } = new List<MCode>();

        #endregion

        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MWFTaskUpload() : base()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy"></param>
        public MWFTaskUpload(MWFTaskUpload toCopy) : base(toCopy)
        {
            // Each non-null code is recreated through its runtime type's constructor that takes
            // that code, so the copy owns separate MCode objects; null stays null.
            this.ObjectType = toCopy.ObjectType != null ? (MCode)Activator.CreateInstance(toCopy.ObjectType.GetType(), toCopy.ObjectType) : null;
            this.ObjectParentId = toCopy.ObjectParentId != null ? (MCode)Activator.CreateInstance(toCopy.ObjectParentId.GetType(), toCopy.ObjectParentId) : null;
            this.RequestId = toCopy.RequestId != null ? (MCode)Activator.CreateInstance(toCopy.RequestId.GetType(), toCopy.RequestId) : null;
            // Unlike the three codes above, the list elements are not cloned: the copy and the
            // source hold the same MCode objects in separate lists.
            this.UploadedObjects = new List<MCode>(toCopy.UploadedObjects);
        }

        #endregion

		#region methods

        /// <summary>
        /// Initialisation method
        /// </summary>
        public override void Initialize()
        {
            // Runs MWFTask's setup before this class's own, the same order the constructors follow
            // through base(). It does not clear the codes or the list.
            base.Initialize();
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
}
