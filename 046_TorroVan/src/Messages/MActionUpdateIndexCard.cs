using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using TorroVan.LowLevel;

namespace TorroVan.Messages
{
    /// <summary>
    /// Generated class corresponding to the message type MActionUpdateIndexCard.
    /// </summary>
    [Serializable]
    public class MActionUpdateIndexCard
        : MAction
    {
        /// <summary>
        /// Unlike MActionUpdateCurrentIndexCard, this targets the object given by an expression.
        /// </summary>
        [JsonProperty(PropertyName = "objectExpression")] public string ObjectExpression; // string
        [JsonProperty(PropertyName = "indexModel")] public MCode IndexModel; // MCode
        /// <summary>
        /// Defaults to false, in the same way as in MActionUpdateCurrentIndexCard.
        /// </summary>
        [JsonProperty(PropertyName = "failOnIndexModelMismatch")] public bool FailOnIndexModelMismatch; // bool
        [JsonProperty(PropertyName = "indexCardExpression")] public MIndexCard IndexCardExpression; // MIndexCard

        /// <summary>
        /// Default constructor: initialize the message with default values.
        /// </summary>
        public MActionUpdateIndexCard()
            : base()
        {
            // Applies the false default for FailOnIndexModelMismatch.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor by copying: perform deep copy of toCopy into the new message.
        /// </summary>
        /// <param name="toCopy">The message to copy</param>
        public MActionUpdateIndexCard(MActionUpdateIndexCard toCopy)
            : base(toCopy)
        {
            ObjectExpression = toCopy.ObjectExpression;
            // A null value stays null; otherwise a new instance of the same runtime type is built
            // from the source.
            IndexModel = toCopy.IndexModel != null ? (MCode)Activator.CreateInstance(toCopy.IndexModel.GetType(), new object[] { toCopy.IndexModel }) : null;
            FailOnIndexModelMismatch = toCopy.FailOnIndexModelMismatch;
            IndexCardExpression = toCopy.IndexCardExpression != null ? (MIndexCard)Activator.CreateInstance(toCopy.IndexCardExpression.GetType(), new object[] { toCopy.IndexCardExpression }) : null;
        }

        /// <summary>
        /// Fields initializer: set all fields (or prop) to their default values. (API v2)
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        /// <summary>
        /// Specific fields initializer: set the fields to their default values. (API v2)
        /// </summary>
        private void InitializeSpecificFields()
        {
            // A model mismatch does not cause a failure unless the caller sets this to true.
            FailOnIndexModelMismatch = false;
        }
    }
}
