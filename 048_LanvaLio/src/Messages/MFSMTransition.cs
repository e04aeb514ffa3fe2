/*
 * Describes one transition of a state machine: the codes of its event, its source state and its
 * target state, plus routing data for drawing it. It reaches states and events only through codes,
 * so it holds no object links to them.
 */
using System;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MFSMTransition : IMessage
    {
        public MFSMTransition()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MFSMTransition(MFSMTransition toCopy)
        {
            // Each code and the layout are rebuilt through their runtime type's one-argument
            // constructor, so the copy shares none of them; null members stay null.
            Event = toCopy.Event == null ? null : (MCode)Activator.CreateInstance(toCopy.Event.GetType(), toCopy.Event);
            StateFrom = toCopy.StateFrom == null ? null : (MCode)Activator.CreateInstance(toCopy.StateFrom.GetType(), toCopy.StateFrom);
            StateTo = toCopy.StateTo == null ? null : (MCode)Activator.CreateInstance(toCopy.StateTo.GetType(), toCopy.StateTo);
            LayoutInfo = toCopy.LayoutInfo == null ? null : (MFSMTransitionLayoutInfo)Activator.CreateInstance(toCopy.LayoutInfo.GetType(), toCopy.LayoutInfo);
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "event")]
        public MCode Event { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "stateFrom")]
        public MCode StateFrom { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "stateTo")]
        public MCode StateTo { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "layoutInfo")]
        public MFSMTransitionLayoutInfo LayoutInfo { get; set; }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
