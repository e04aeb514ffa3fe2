using System;
using TorroVan.JsonAttributes;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    /// <summary>
    /// Abstract base for extension configurations. The JsonSubtypes converter reads the "sdstype"
    /// property to pick the concrete subclass when deserializing. That property holds the runtime
    /// class name, so renaming a subclass changes the JSON it reads and writes.
    /// </summary>
    [Serializable]
    [JsonConverter(typeof(JsonSubtypes), "sdstype")]
    public abstract class MExtensionConfiguration : IMessage
    {
        /// <summary>
        /// Runs the class-specific defaults at construction. This class sets none, so Code starts
        /// as null.
        /// </summary>
        public MExtensionConfiguration()
        {
            InitializeSpecificFields();

            //----------------------
            // Custom construction
            //----------------------

            //----------------------
        }

        /// <summary>
        /// Copy constructor. The Code instance is rebuilt through the copy constructor of its
        /// runtime type, so an MCode subclass keeps its own type in the copy. That type must have a
        /// public constructor taking one instance of itself, or Activator.CreateInstance throws. A
        /// null Code stays null.
        /// </summary>
        public MExtensionConfiguration(MExtensionConfiguration toCopy)
        {
            // Copy construct members
            Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;

            //----------------------
            // Copy construction
            //----------------------

            //----------------------
        }

        /// <summary>
        /// DataModel is based on a class hierarchy, runtime type name is a piece of information we need
        /// </summary>
        [JsonProperty(PropertyName = "sdstype")]
        public string SdsType => GetType().Name;

        #region Properties

        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code;

        #endregion

        #region Methods

        /// <summary>
        /// Used to initialize optional properties
        /// </summary>
        public virtual void Initialize()
        {
            // Re-applies the defaults on demand. Derived classes call this first through
            // base.Initialize and then apply their own defaults.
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
