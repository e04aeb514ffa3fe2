using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using TorroVan.LowLevel;

namespace TorroVan.Messages
{
    /// <summary>
    /// Generated class corresponding to the message type MActionUpdateCurrentIndexCard.
    /// </summary>
    [Serializable]
    public class MActionUpdateCurrentIndexCard
        : MAction
    {
        /// <summary>
        /// Both nested messages are copied by their runtime type when they are not null.
        /// </summary>
        [JsonProperty(PropertyName = "indexModel")] public MCode IndexModel; // MCode
        /// <summary>
        /// Defaults to false, both in the constructor and in Initialize.
        /// </summary>
        [JsonProperty(PropertyName = "failOnIndexModelMismatch")] public bool FailOnIndexModelMismatch; // bool
        [JsonProperty(PropertyName = "indexCardExpression")] public MIndexCard IndexCardExpression; // MIndexCard

        /// <summary>
        /// Default constructor: initialize the message with default values.
        /// </summary>
        public MActionUpdateCurrentIndexCard()
            : base()
        {
            // Applies the false default for FailOnIndexModelMismatch.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor by copying: perform deep copy of toCopy into the new message.
        /// </summary>
        /// <param name="toCopy">The message to copy</param>
        public MActionUpdateCurrentIndexCard(MActionUpdateCurrentIndexCard toCopy)
            : base(toCopy)
        {
            // The nested type must have a constructor that accepts this value, or CreateInstance
            // throws MissingMethodException.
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
