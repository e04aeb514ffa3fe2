using System;
using Newtonsoft.Json;
using LanvaLio;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Holds the path to a file.
    /// </summary>
    [Serializable]
    public class MPath : IMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MPath" /> class.
        /// </summary>
        public MPath()
        {
            // There is no default, so Path starts as null.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MPath" /> class.
        /// </summary>
        /// <param name="toCopy">Other object to copy</param>
        public MPath(MPath toCopy)
        {
            // The string is shared, which is harmless because strings are immutable.
            Path = toCopy.Path;
        }

        /// <summary>
        /// Path to the file
        /// </summary>
        [JsonProperty(PropertyName = "path")]
        public String Path { get; set; }

        #region private value properties

        #endregion private value properties

        #region inner classes

        #endregion inner classes

        #region IMessage Members

        /// <summary>
        /// Reset the instance to standard values
        /// </summary>
        public virtual void Initialize()
        {
            // Initialize leaves Path unchanged.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Which fields must be set to default values?
        /// </summary>
        private void InitializeSpecificFields()
        {
        }

        #endregion IMessage Members
    }
}
