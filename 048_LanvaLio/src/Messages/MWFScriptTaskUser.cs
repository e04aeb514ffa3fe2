using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Message WF SCRIPT TASK USER
    /// </summary>
    [Serializable]
    public class MWFScriptTaskUser : MWFTaskUser
    {
        /// <summary>
        /// Constructeur for serialization actions
        /// </summary>
        public MWFScriptTaskUser() : base()
        {
           InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor to copy an existing object
        /// </summary>
        /// <param name="toCopy">Object to copy.</param>
        public MWFScriptTaskUser(MWFScriptTaskUser toCopy)
            : base(toCopy)
        {
            // The script text is copied as a reference, which is fine because strings are
            // immutable.
            Script = toCopy.Script;
        }

        /// <summary>
        /// Script
        /// </summary>
        [JsonProperty(PropertyName = "script")]
        public string Script { get; set; }

        /// <summary>
        /// From serialization default values are not set, this method needs to be called manually to set the default values
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // The base defaults are set first, so anything set here can override them.
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
