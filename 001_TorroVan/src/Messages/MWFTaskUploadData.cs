using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{

    [Serializable]
    public partial class MWFTaskUploadData : IMessage
    {

        /// <summary>
        /// Starts empty, never null; the copy constructor builds a new list from it.
        /// </summary>
        [JsonProperty(PropertyName = "uploadedFiles")]
        public IList<MWFTaskUploadFile> UploadedFiles = new List<MWFTaskUploadFile>();


        /// <summary>
        /// The default constructor of MWFTaskUploadData
        /// </summary>
        public MWFTaskUploadData() {
            InitializeSpecificFields();
        }

        /// <summary>
        /// The copy constructor of MWFTaskUploadData
        /// </summary>
        /// <param name="toCopy">The copied MWFTaskUploadData</param>
        public MWFTaskUploadData(MWFTaskUploadData toCopy) {
            // Copy list of UploadedFiles.
            UploadedFiles = new List<MWFTaskUploadFile>(toCopy.UploadedFiles);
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
