/*
 * Holds the routing style name used to draw a transition, defaulting to "bezier".
 */
using System;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MFSMTransitionLayoutInfo : IMessage
    {
        public MFSMTransitionLayoutInfo()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MFSMTransitionLayoutInfo(MFSMTransitionLayoutInfo toCopy)
        {
            Router = toCopy.Router;
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "router")]
        public string Router { get; set; }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            // Set by both the default constructor and Initialize; the copy constructor copies the
            // source's string instead, null included.
            Router = "bezier";
        }
    }
}
