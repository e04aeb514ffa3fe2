using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Message WF TASK ANALYZE BATCH
    /// </summary>
    [Serializable]
    public class MWFTaskAnalyzeBatch : MWFTaskXService
    {
        /// <summary>
        /// Constructeur for serialization actions
        /// </summary>
        public MWFTaskAnalyzeBatch() : base()
        {
           // This type adds no fields. Its defaults come from the MWFTaskXService chain.
           InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor to copy an existing object
        /// </summary>
        /// <param name="toCopy">Object to copy.</param>
        public MWFTaskAnalyzeBatch(MWFTaskAnalyzeBatch toCopy)
            : base(toCopy)
        {
        }

        /// <summary>
        /// From serialization default values are not set, this method needs to be called manually to set the default values
        /// </summary>
        public override void Initialize()
        {
            // All defaults come from the base chain.
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
