using System;
using TorroVan.LowLevel;
using TorroVan.Types;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    [Serializable]
    public partial class MWFTaskUploadFile : IMessage
    {

        /// <summary>
        /// Starts as an empty BinaryData instance, so File is never null on a newly constructed
        /// object.
        /// </summary>
        [JsonProperty(PropertyName = "file")]
        public BinaryData File = new BinaryData();


        /// <summary>
        /// The default constructor of MWFTaskUploadFile
        /// </summary>
        public MWFTaskUploadFile() {
            InitializeSpecificFields();
        }

        /// <summary>
        /// The copy constructor of MWFTaskUploadFile
        /// </summary>
        /// <param name="toCopy">The copied MWFTaskUploadFile</param>
        public MWFTaskUploadFile(MWFTaskUploadFile toCopy) {
            File = toCopy.File;
        }

        /// <summary>
        /// Initializes this object with its default values.
        /// </summary>
        public virtual void Initialize() {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes the attributes that are specific to this class and not inherited.
        /// </summary>
        private void InitializeSpecificFields() {
        }

    }

}
