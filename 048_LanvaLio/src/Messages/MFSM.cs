/*
 * Holds a state machine definition as a serializable message: lists of states, events and
 * transitions, plus a script path and layout data, with JSON names fixed by attributes.
 * Transitions point at states and events through codes, not object references.
 */
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MFSM : MCodedObject
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "states")]
        public IList<MFSMState> States { get; set; } = new List<MFSMState>();

        [Newtonsoft.Json.JsonProperty(PropertyName = "events")]
        public IList<MFSMEvent> Events { get; set; } = new List<MFSMEvent>();

        [Newtonsoft.Json.JsonProperty(PropertyName = "transitions")]
        public IList<MFSMTransition> Transitions { get; set; } = new List<MFSMTransition>();

        public MFSM()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MFSM(MFSM toCopy) : base(toCopy)
        {
            RelativeScriptPath = toCopy.RelativeScriptPath;
            // The copy gets its own lists, so adding or removing items leaves the source alone,
            // but the state, event and transition objects inside are shared by both.
            States = new List<MFSMState>(toCopy.States);
            Events = new List<MFSMEvent>(toCopy.Events);
            Transitions = new List<MFSMTransition>(toCopy.Transitions);
            // LayoutInfo is rebuilt through the one-argument constructor of its runtime type, so a
            // subclass stays a subclass; null stays null.
            LayoutInfo = toCopy.LayoutInfo == null ? null : (MFSMLayoutInfo)Activator.CreateInstance(toCopy.LayoutInfo.GetType(), toCopy.LayoutInfo);
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "relativeScriptPath")]
        public string RelativeScriptPath { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "layoutInfo")]
        public MFSMLayoutInfo LayoutInfo { get; set; }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
