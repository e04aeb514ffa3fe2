using System;
using LanvaLio.Enums;
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Abstract root of the entry filter tree. Leaves are column filters and nodes are groups of
    /// filters. The "sdstype" discriminator carries the subclass name, so JsonSubtypes can rebuild
    /// the right type when a filter sits in a base-typed list or property.
    /// </summary>
    [Serializable]
    [JsonConverter(typeof(JsonSubtypes), "sdstype")]
    public abstract class MExternalTableEntryFilterBase : IMessage
    {
        /// <summary>
        /// This class has no fields of its own, so construction only runs the empty initializer.
        /// Subclass constructors run it first, then their own.
        /// </summary>
        public MExternalTableEntryFilterBase()
        {
            InitializeSpecificFields();

            //----------------------
            // Custom construction
            //----------------------

            //----------------------
        }

        /// <summary>
        /// No members to copy here. The copy constructor exists so subclasses can chain to it with
        /// base(toCopy).
        /// </summary>
        public MExternalTableEntryFilterBase(MExternalTableEntryFilterBase toCopy)
        {
            // Copy construct members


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

        /// <summary>
        /// Used to initialize optional properties
        /// </summary>
        public virtual void Initialize()
        {

            // Subclasses call this before applying their own defaults, so base defaults are set
            // first and the subclass can override them.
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

    }
}
