using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{

    [Serializable]
    public partial class MWFTaskUpload : MWFTask
    {

        [JsonProperty(PropertyName = "objectType")]
        public MCode ObjectType;
        [JsonProperty(PropertyName = "objectParentId")]
        public MCode ObjectParentId;
        [JsonProperty(PropertyName = "requestId")]
        public MCode RequestId;
        /// <summary>
        /// Starts empty, never null, so the copy constructor can always build a new list from it.
        /// </summary>
        [JsonProperty(PropertyName = "uploadedObjects")]
        public IList<MCode> UploadedObjects = new List<MCode>();


        /// <summary>
        /// The default constructor of MWFTaskUpload
        /// </summary>
        public MWFTaskUpload() {
            InitializeSpecificFields();
        }

        /// <summary>
        /// The copy constructor of MWFTaskUpload
        /// </summary>
        /// <param name="toCopy">The copied MWFTaskUpload</param>
        public MWFTaskUpload(MWFTaskUpload toCopy) : base(toCopy) {
            // The three single codes are cloned by runtime type, so the copy shares no code
            // instance with the source.
            ObjectType = toCopy.ObjectType != null ? (MCode)Activator.CreateInstance(toCopy.ObjectType.GetType(), toCopy.ObjectType) : null;
            ObjectParentId = toCopy.ObjectParentId != null ? (MCode)Activator.CreateInstance(toCopy.ObjectParentId.GetType(), toCopy.ObjectParentId) : null;
            RequestId = toCopy.RequestId != null ? (MCode)Activator.CreateInstance(toCopy.RequestId.GetType(), toCopy.RequestId) : null;
            // Copy list of UploadedObjects.
            UploadedObjects = new List<MCode>(toCopy.UploadedObjects);
        }

        /// <summary>
        /// Initializes this object with its default values.
        /// </summary>
        public override void Initialize() {
            base.Initialize();
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes the attributes that are specific to this class and not inherited.
        /// </summary>
        private void InitializeSpecificFields() {
        }

    }

}
