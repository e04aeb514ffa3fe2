using LanvaLio.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Carries one engine choice for a set of file extensions. The copy constructor makes a new
    /// list, so changing the copy's extensions never changes the source. The default list is empty,
    /// so callers must fill it before use.
    /// </summary>
    [Serializable]
    public class MRenditionSettingsEngineMapping : IMessage
    {
        /// <summary>
        /// The list of extensions of this mapping. Must not be null or empty.
        /// </summary>
        [JsonProperty(PropertyName = "extensions")]
        public IList<String> Extensions { get; set; } = new List<String>();
        /// <summary>
        /// Enumerates the available rendition engines.
        /// </summary>
        [JsonProperty(PropertyName = "engineName")]
        public ERenditionEngine? EngineName { get; set; }

        public MRenditionSettingsEngineMapping()
        {
            InitializeSpecificFields();
        }

        public MRenditionSettingsEngineMapping(MRenditionSettingsEngineMapping toCopy)
        {
            EngineName = toCopy.EngineName;

            // Throws if the source list is null, because the List constructor rejects a null
            // collection.
            Extensions = new List<String>(toCopy.Extensions);
        }

        #region IMessage Implementation

        /// <summary>
        /// Resets and initializes the fields in this class.
        /// </summary>
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        #endregion

        private void InitializeSpecificFields()
        {
        }
    }
}
