using System;
using System.Linq;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
    #region public class MFSMState : MCodedObject

    /// <summary>
    /// Message representing a state of a fsm
    /// </summary>
    [Serializable]
    public class MFSMState : MCodedObject
    {

        #region fields

        /// <summary>
        /// Indicates whether an eventInstance should execute the script associated with this state when entering the state
        /// </summary>
        [JsonProperty(PropertyName = "triggerScriptOnEnter")]
        public bool TriggerScriptOnEnter;

        /// <summary>
        /// Indicates whether an eventInstance should execute the script associated with this state when leaving the state
        /// </summary>
        [JsonProperty(PropertyName = "triggerScriptOnLeave")]
        public bool TriggerScriptOnLeave;

        /// <summary>
        /// Information on how to layout the state in the designer
        /// </summary>
        [JsonProperty(PropertyName = "layoutInfo")]
        public MFSMStateLayoutInfo LayoutInfo;

        #endregion

        #region constructors

        /// <summary>
        /// Default message constructor
        /// </summary>
        public MFSMState()
        {
            // Both script triggers start false, and LayoutInfo starts null.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MFSMState(MFSMState toCopy) : base(toCopy)
        {
            // The base constructor has already copied the MCodedObject part; the trigger flags are
            // plain values.
            this.TriggerScriptOnEnter = toCopy.TriggerScriptOnEnter;
            this.TriggerScriptOnLeave = toCopy.TriggerScriptOnLeave;
            // The layout is cloned through its runtime type, so moving the copy's box in the
            // designer does not move the source's box. A null source layout stays null.
            this.LayoutInfo = toCopy.LayoutInfo == null ? null : (MFSMStateLayoutInfo)System.Activator.CreateInstance(toCopy.LayoutInfo.GetType(), new object[] { toCopy.LayoutInfo });

        }

        #endregion

        #region methods


        /// <summary> Inherited from IMessage />
        /// </summary>
        public override void Initialize()
        {
            //Call of overridable method
            base.Initialize();

            // Base defaults come first, then the trigger flags are reset to false; LayoutInfo is
            // left untouched.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes all fields
        /// </summary>
        private void InitializeSpecificFields()
        {

            // With both flags false, entering or leaving the state runs no state script.
            this.TriggerScriptOnEnter = false;
            this.TriggerScriptOnLeave = false;

        }
        #endregion
    }
    #endregion
}
