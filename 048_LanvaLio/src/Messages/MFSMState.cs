/*
 * Describes one state of a state machine: a coded object with flags for running a script on
 * entering and on leaving, plus layout data that the copy constructor clones.
 */
using System;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MFSMState : MCodedObject
    {
        public MFSMState()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MFSMState(MFSMState toCopy) : base(toCopy)
        {
            TriggerScriptOnEnter = toCopy.TriggerScriptOnEnter;
            TriggerScriptOnLeave = toCopy.TriggerScriptOnLeave;
            // LayoutInfo is rebuilt via its runtime type's copy constructor, so the two objects
            // never share it; null stays null.
            LayoutInfo = toCopy.LayoutInfo == null ? null : (MFSMStateLayoutInfo)Activator.CreateInstance(toCopy.LayoutInfo.GetType(), toCopy.LayoutInfo);
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "triggerScriptOnEnter")]
        public bool TriggerScriptOnEnter { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "triggerScriptOnLeave")]
        public bool TriggerScriptOnLeave { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "layoutInfo")]
        public MFSMStateLayoutInfo LayoutInfo { get; set; }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            // Initialize calls this after the base reset, so both flags go back to false;
            // LayoutInfo is not touched and stays null on a new object.
            TriggerScriptOnEnter = false;
            TriggerScriptOnLeave = false;
        }
    }
}
