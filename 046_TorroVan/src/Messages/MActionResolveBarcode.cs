using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using TorroVan.LowLevel;

namespace TorroVan.Messages
{
    /// <summary>
    /// Generated class corresponding to the message type MActionResolveBarcode.
    /// </summary>
    [Serializable]
    public class MActionResolveBarcode
        : MAction
    {
        [JsonProperty(PropertyName = "useImageAnalysis")] public bool UseImageAnalysis; // bool
        [JsonProperty(PropertyName = "barcodeTextExpression")] public string BarcodeTextExpression; // string
        /// <summary>
        /// Holds one of the BINARYCONTENTEXPRESSIONMODE_* codes, "R", "B" or "A".
        /// </summary>
        [JsonProperty(PropertyName = "binaryContentExpressionMode")] public string BinaryContentExpressionMode; // string
        [JsonProperty(PropertyName = "binaryContentExpressionBase")] public string BinaryContentExpressionBase; // string
        [JsonProperty(PropertyName = "binaryContentExpression")] public string BinaryContentExpression; // string
        [JsonProperty(PropertyName = "binaryContentMimeTypeExpression")] public string BinaryContentMimeTypeExpression; // string
        /// <summary>
        /// Copied through Activator.CreateInstance on its runtime type, like the other
        /// message-typed fields.
        /// </summary>
        [JsonProperty(PropertyName = "binaryContentRenditionOptions")] public MRenditionOptions BinaryContentRenditionOptions; // MRenditionOptions
        [JsonProperty(PropertyName = "resultVariableBarcodeId")] public string ResultVariableBarcodeId; // string
        [JsonProperty(PropertyName = "resultVariableObjectId")] public string ResultVariableObjectId; // string
        [JsonProperty(PropertyName = "resultVariableVersionId")] public string ResultVariableVersionId; // string

        // Allowed choices for prop BinaryContentExpressionMode.
        public static readonly string BINARYCONTENTEXPRESSIONMODE_RELATIVE_BATCH = "R";
        /// <summary>
        /// The codes are single letters matched exactly, so "b" is not the same as "B".
        /// </summary>
        public static readonly string BINARYCONTENTEXPRESSIONMODE_RELATIVE_BASE = "B";
        public static readonly string BINARYCONTENTEXPRESSIONMODE_ABSOLUTE = "A";
        // Array of all allowed choices for prop BinaryContentExpressionMode.
        public static readonly string[] ALL_BINARYCONTENTEXPRESSIONMODE = new string[] {
            BINARYCONTENTEXPRESSIONMODE_RELATIVE_BATCH,
            BINARYCONTENTEXPRESSIONMODE_RELATIVE_BASE,
            BINARYCONTENTEXPRESSIONMODE_ABSOLUTE
        };

        /// <summary>
        /// Default constructor: initialize the message with default values.
        /// </summary>
        public MActionResolveBarcode()
            : base()
        {
            // The default mode applies only through this constructor or through Initialize.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor by copying: perform deep copy of toCopy into the new message.
        /// </summary>
        /// <param name="toCopy">The message to copy</param>
        public MActionResolveBarcode(MActionResolveBarcode toCopy)
            : base(toCopy)
        {
            UseImageAnalysis = toCopy.UseImageAnalysis;
            BarcodeTextExpression = toCopy.BarcodeTextExpression;
            BinaryContentExpressionMode = toCopy.BinaryContentExpressionMode;
            BinaryContentExpressionBase = toCopy.BinaryContentExpressionBase;
            BinaryContentExpression = toCopy.BinaryContentExpression;
            BinaryContentMimeTypeExpression = toCopy.BinaryContentMimeTypeExpression;
            // A null value stays null; otherwise a new instance of the same runtime type is built
            // from the source.
            BinaryContentRenditionOptions = toCopy.BinaryContentRenditionOptions != null ? (MRenditionOptions)Activator.CreateInstance(toCopy.BinaryContentRenditionOptions.GetType(), new object[] { toCopy.BinaryContentRenditionOptions }) : null;
            ResultVariableBarcodeId = toCopy.ResultVariableBarcodeId;
            ResultVariableObjectId = toCopy.ResultVariableObjectId;
            ResultVariableVersionId = toCopy.ResultVariableVersionId;
        }

        /// <summary>
        /// Fields initializer: set all fields (or prop) to their default values. (API v2)
        /// </summary>
        public override void Initialize()
        {
            // The base fields are reset before the mode default is applied again.
            base.Initialize();
            InitializeSpecificFields();
        }

        /// <summary>
        /// Specific fields initializer: set the fields to their default values. (API v2)
        /// </summary>
        private void InitializeSpecificFields()
        {
            // A new barcode action resolves content relative to the batch by default ("R").
            BinaryContentExpressionMode = BINARYCONTENTEXPRESSIONMODE_RELATIVE_BATCH;
        }
    }
}
