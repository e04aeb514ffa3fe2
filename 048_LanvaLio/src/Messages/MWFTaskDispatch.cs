using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Message WF TASK DISPATCH
    /// </summary>
    [Serializable]
    public class MWFTaskDispatch : MWFTask
    {
        /// <summary>
        /// Constructeur for serialization actions
        /// </summary>
        public MWFTaskDispatch() : base()
        {
           InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor to copy an existing object
        /// </summary>
        /// <param name="toCopy">Object to copy.</param>
        public MWFTaskDispatch(MWFTaskDispatch toCopy)
            : base(toCopy)
        {
            // A shallow copy: the dispatching items are shared, so changing one item in the copy
            // also changes the source.
            Dispatchings = new List<MWFTaskDispatchingItem>(toCopy.Dispatchings);
        }

        /// <summary>
        /// Dispatches to be made
        /// </summary>
        [JsonProperty(PropertyName = "dispatchings")]
        public IList<MWFTaskDispatchingItem> Dispatchings { get; set; } = new List<MWFTaskDispatchingItem>();

        /// <summary>
        /// From serialization default values are not set, this method needs to be called manually to set the default values
        /// </summary>
        public override void Initialize()
        {
            // The MWFTask defaults run before this class's own.
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
