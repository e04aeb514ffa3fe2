using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
    /// <summary>
    /// A file or folder visible to the user, with its access flags. CanRead and CanWrite default to
    /// false, and Type to the enum's zero value.
    /// </summary>
    [Serializable]
    public class MFileSystemEntry : IMessage
    {
        /// <summary>
        /// No defaults are set. Path and Name start as null, and both permissions start as false.
        /// </summary>
        public MFileSystemEntry()
        {
            InitializeSpecificFields();

            //----------------------
            // Custom construction
            //----------------------

            //----------------------
        }

        /// <summary>
        /// All members are strings, an enum or bools, so the copy is fully independent.
        /// </summary>
        public MFileSystemEntry(MFileSystemEntry toCopy)
        {
            // Copy construct members
            Path = toCopy.Path;
            // Shared string reference, equivalent to a copy.
            Name = toCopy.Name;
            // Enum value, copied by value.
            Type = toCopy.Type;
            // Permission flags are copied as they were reported; nothing recomputes them.
            CanRead = toCopy.CanRead;
            // Permission flag copied by value, like CanRead.
            CanWrite = toCopy.CanWrite;

            //----------------------
            // Copy construction
            //----------------------

            //----------------------
        }

        #region Properties

        /// <summary>
        /// Path of the entry (relative to the environment root)
        /// </summary>
        [JsonProperty(PropertyName = "path")]
        public string Path { get; set; }

        /// <summary>
        /// Name of the file system entry.
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Type of the file system entry.
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public EFileSystemEntryType Type { get; set; }

        /// <summary>
        /// The user can read the file system entry.
        /// </summary>
        [JsonProperty(PropertyName = "canRead")]
        public bool CanRead { get; set; }

        /// <summary>
        /// The user can write the file system entry.
        /// </summary>
        [JsonProperty(PropertyName = "canWrite")]
        public bool CanWrite { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Used to initialize optional properties
        /// </summary>
        public virtual void Initialize()
        {

            // Re-applies defaults; none are defined.
            InitializeSpecificFields();

            //----------------------
            // Custom Initialization
            //----------------------


            //----------------------
        }

        /// <summary>
        /// Initializes class specific fields
        /// <remarks>
        /// Use this method to initialize a Mandatory property with a default value.
        /// It will be called during construction or at deserialization time.
        /// </remarks>
        /// </summary>
        private void InitializeSpecificFields()
        {
            //----------------------
            // Field Initialization
            //----------------------

            // Each mandatory property shall be initialized to a valid default value too.


            //----------------------
        }

        #endregion
    }
}
