/*
 * Carries a list of MWFTaskUploadFile entries, serialized as "uploadedFiles" and starting empty.
 * Its only base is the IMessage interface, so its constructors and Initialize touch nothing but
 * this list and the empty private setup.
 */
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// MWFTaskUploadData
    /// </summary>
    [Serializable]
    public class MWFTaskUploadData : IMessage
    {
        #region members

        /// <summary>
        /// uploadedFiles
        /// </summary>
        [JsonProperty(PropertyName = "uploadedFiles")]
        public IList<MWFTaskUploadFile> UploadedFiles { get; set; } = new List<MWFTaskUploadFile>();

        #endregion

        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MWFTaskUploadData()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy"></param>
        public MWFTaskUploadData(MWFTaskUploadData toCopy)
        {
            // A new list holding the same MWFTaskUploadFile objects; changing a file entry through
            // the copy also changes it in the source.
            this.UploadedFiles = new List<MWFTaskUploadFile>(toCopy.UploadedFiles);
        }

        #endregion

		#region methods

        /// <summary>
        /// Initialisation method
        /// </summary>
        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
}
