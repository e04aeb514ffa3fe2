using TorroVan.JsonAttributes;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    /// <summary>
    /// Filter base for external table entries.
    /// </summary>
    [JsonConverter(typeof(JsonSubtypes), "sdstype")]
    [Serializable]
    public abstract class MExternalTableEntryFilterBase : LowLevel.IMessage
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public MExternalTableEntryFilterBase()
        {
            // The constructor and Initialize share this helper, so one set of defaults serves both
            // a new object and a reset. This is a private method, so each subclass runs its own
            // copy, not this one.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public MExternalTableEntryFilterBase(MExternalTableEntryFilterBase toCopy)
        {
        }

        /// <summary>
        /// Object type (needed to handle child classes).
        /// </summary>
        [JsonProperty("sdstype")]
        public string SdsType { get { return GetType().Name; } }


        /// <summary>
        /// Initialize fields (with default values).
        /// </summary>
        public virtual void Initialize()
        {
            // Subclasses override Initialize and call this base version first, so base defaults
            // are set before their own.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initialize specific fields (with default values).
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
    }
}
