using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
    #region public class MFSM : MCodedObject

    /// <summary>
    /// Message representing the definition of a fsm
    /// </summary>
    [Serializable]
    public class MFSM : MCodedObject
    {

        #region fields

        /// <summary>
        /// Location of the script containing definitions of actions
        /// </summary>
        [JsonProperty(PropertyName = "relativeScriptPath")]
        public string RelativeScriptPath;

        /// <summary>
        /// Information on how to layout the fsm in the designer
        /// </summary>
        [JsonProperty(PropertyName = "layoutInfo")]
        public MFSMLayoutInfo LayoutInfo;

        /// <summary>
        /// States
        /// </summary>
        [JsonProperty(PropertyName = "states")]
        public IList<MFSMState> States = new List<MFSMState>();

        /// <summary>
        /// Events
        /// </summary>
        [JsonProperty(PropertyName = "events")]
        public IList<MFSMEvent> Events = new List<MFSMEvent>();

        /// <summary>
        /// Transitions
        /// </summary>
        [JsonProperty(PropertyName = "transitions")]
        public IList<MFSMTransition> Transitions = new List<MFSMTransition>();

        #endregion

        #region constructors

        /// <summary>
        /// Default message constructor
        /// </summary>
        public MFSM()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MFSM(MFSM toCopy) : base(toCopy)
        {
            // The base constructor copies the MCodedObject members first; only the FSM-specific
            // fields are handled here.
            this.RelativeScriptPath = toCopy.RelativeScriptPath;
            // States, events and transitions get new lists, but the element objects are shared.
            // Editing a state through the copy therefore also changes the source FSM.
            this.States = new List<MFSMState>(toCopy.States);
            this.Events = new List<MFSMEvent>(toCopy.Events);
            this.Transitions = new List<MFSMTransition>(toCopy.Transitions);
            // LayoutInfo is cloned through its runtime type; a null source LayoutInfo stays null.
            // The default constructor does not create one either.
            this.LayoutInfo = toCopy.LayoutInfo == null ? null : (MFSMLayoutInfo)System.Activator.CreateInstance(toCopy.LayoutInfo.GetType(), new object[] { toCopy.LayoutInfo });

        }

        #endregion

        #region methods


        /// <summary> Inherited from IMessage />
        /// </summary>
        public override void Initialize()
        {
            //Call of overridable method
            base.Initialize();

            // Runs after base.Initialize() so that the base defaults are set before the FSM
            // fields. That order matters once InitializeSpecificFields assigns anything that
            // overlaps.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes all fields
        /// </summary>
        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
    #endregion
}
