using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using TorroVan.LowLevel;

namespace TorroVan.Messages
{
    /// <summary>
    /// Generated class corresponding to the message type MActionKind.
    /// </summary>
    [Serializable]
    public class MActionKind
        : IMessage
    {
        // Allowed choices for prop Kind.
        [JsonProperty(PropertyName = "kind")] public string Kind; // string
        /// <summary>
        /// Codes are compared as exact strings, so a value outside ALL_KIND is not one of the
        /// listed choices.
        /// </summary>
        public static readonly string KIND_IMPORT_JOB = "IJ";
        public static readonly string KIND_WORKFLOW = "WF";
        // Array of all allowed choices for prop Kind.
        public static readonly string[] ALL_KIND = new string[] {
            KIND_IMPORT_JOB,
            KIND_WORKFLOW
        };

        /// <summary>
        /// Default constructor: initialize the message with default values.
        /// </summary>
        public MActionKind()
            : base()
        {
            // No field has a default here, so Kind stays null until it is set or read from JSON.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor by copying: perform deep copy of toCopy into the new message.
        /// </summary>
        /// <param name="toCopy">The message to copy</param>
        public MActionKind(MActionKind toCopy)
            : base()
        {
            // Kind is a string, so assigning it is enough for an independent copy.
            Kind = toCopy.Kind;
        }

        /// <summary>
        /// Fields initializer: set all fields (or prop) to their default values. (API v2)
        /// </summary>
        public virtual void Initialize()
        {
            // This class has no base message to initialize, so only its own defaults are applied.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Specific fields initializer: set the fields to their default values. (API v2)
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
    }
}
