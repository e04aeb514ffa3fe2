/*
 * Wraps one BinaryData value, serialized as "file", which is created fresh for every
 * default-constructed instance.
 */
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// MWFTaskUploadFile
    /// </summary>
    [Serializable]
    public class MWFTaskUploadFile : IMessage
    {
        #region members

        /// <summary>
        /// file
        /// </summary>
        [JsonProperty(PropertyName = "file")]
        public TorroVan.Types.BinaryData File { get; set; } = new TorroVan.Types.BinaryData();

        #endregion

        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MWFTaskUploadFile()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy"></param>
        public MWFTaskUploadFile(MWFTaskUploadFile toCopy)
        {
            // File is taken over by plain assignment rather than rebuilt through Activator, as the
            // MCode fields in the sibling messages are.
            this.File = toCopy.File;
        }

        #endregion

		#region methods

        /// <summary>
        /// Initialisation method
        /// </summary>
        public virtual void Initialize()
        {
            // Calls only the empty private setup, so File keeps its current value.
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
}
