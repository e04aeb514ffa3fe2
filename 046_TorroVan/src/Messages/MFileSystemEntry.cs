using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    /// <summary>
    /// A file system entry.
    /// </summary>
    [Serializable]
    public class MFileSystemEntry : TorroVan.LowLevel.IMessage
    {
        #region Types

        /// <summary>
        /// Type for a file.
        /// </summary>
        public static readonly string TYPE_FILE = "F";

        /// <summary>
        /// Type for a directory.
        /// </summary>
        public static readonly string TYPE_DIRECTORY = "D";

        /// <summary>
        /// All possible types.
        /// </summary>
        public static readonly string[] ALL_TYPE = { TYPE_FILE, TYPE_DIRECTORY };
        #endregion Types


        #region Public attributes

        /// <summary>
        /// Filesystem path.
        /// </summary>
        [JsonProperty("path")]
        public string Path;

        /// <summary>
        /// Filesystem entry name.
        /// </summary>
        [JsonProperty("name")]
        public string Name;

        /// <summary>
        /// Type of filesystem entry.
        /// </summary>
        [JsonProperty("type")]
        public string Type;

        /// <summary>
        /// Can read entry.
        /// </summary>
        [JsonProperty("canRead")]
        public bool CanRead;

        /// <summary>
        /// Can write entry.
        /// </summary>
        [JsonProperty("canWrite")]
        public bool CanWrite;

        #endregion Public attributes


        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public MFileSystemEntry()
        {
            // Nothing is defaulted, so CanRead and CanWrite start as false and Type starts as
            // null, not TYPE_FILE.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public MFileSystemEntry(MFileSystemEntry toCopy)
        {
            // All five fields are plain values or strings, so a simple assignment gives an
            // independent copy.
            Path = toCopy.Path;
            Name = toCopy.Name;
            // Type should be "F" or "D" as listed in ALL_TYPE, but nothing here checks it.
            Type = toCopy.Type;
            CanRead = toCopy.CanRead;
            CanWrite = toCopy.CanWrite;
        }

        #endregion Constructors


        #region Methods

        /// <summary>
        /// Initialize fields (with default values).
        /// </summary>
        public virtual void Initialize()
        {
            // Initialize sets no defaults and does not clear CanRead or CanWrite.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initialize specific fields (with default values).
        /// </summary>
        private void InitializeSpecificFields()
        {
        }

        #endregion Methods
    }
}
