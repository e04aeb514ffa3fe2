using System;
using System.Linq;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
    #region public class MFSMEvent : MCodedObject

    /// <summary>
    /// Message representing an event of a fsm
    /// </summary>
    [Serializable]
    public class MFSMEvent : MCodedObject
    {

        #region fields

        /// <summary>
        /// Form code used to instantiate the initial formData of an eventInstance. This form belongs to the same resolver as the fsm instance.
        /// </summary>
        [JsonProperty(PropertyName = "formCode")]
        public MCode FormCode;

        /// <summary>
        /// Indicates whether the initialization of an eventInstance should be done using an availability script (if possible). If false or if the availability script is not found, use the form definition instead.
        /// </summary>
        [JsonProperty(PropertyName = "hasAvailabilityScript")]
        public bool HasAvailabilityScript;

        /// <summary>
        /// Indicates whether an eventInstance should execute the script associated with the transition with a special case. This script has to take care of other transitions by himself
        /// </summary>
        [JsonProperty(PropertyName = "triggerScriptOnActivation")]
        public bool TriggerScriptOnActivation;

        /// <summary>
        /// Icon associated with the event, as a CSS class name
        /// </summary>
        [JsonProperty(PropertyName = "icon")]
        public string Icon;

        #endregion

        #region constructors

        /// <summary>
        /// Default message constructor
        /// </summary>
        public MFSMEvent()
        {
            // No event field has an explicit default, so the bools start false and FormCode and
            // Icon start null.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MFSMEvent(MFSMEvent toCopy) : base(toCopy)
        {
            // FormCode is cloned through its runtime type; if the source FormCode is null, the
            // copy has no form to build the initial formData from.
            this.FormCode = toCopy.FormCode == null ? null : (MCode)System.Activator.CreateInstance(toCopy.FormCode.GetType(), new object[] { toCopy.FormCode });
            // Flags and Icon are plain values, so copying them shares no state with the source.
            this.HasAvailabilityScript = toCopy.HasAvailabilityScript;
            this.TriggerScriptOnActivation = toCopy.TriggerScriptOnActivation;
            this.Icon = toCopy.Icon;

        }

        #endregion

        #region methods


        /// <summary> Inherited from IMessage />
        /// </summary>
        public override void Initialize()
        {
            //Call of overridable method
            base.Initialize();

            // Base defaults are applied first; this class currently adds nothing on top.
            // HasAvailabilityScript and TriggerScriptOnActivation are not reset here.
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
