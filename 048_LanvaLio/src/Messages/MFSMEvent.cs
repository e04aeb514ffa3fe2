/*
 * Describes one state-machine event as a coded object with an optional form code, two script flags
 * and an icon name; copying clones the form code and copies the flags and icon.
 */
using System;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MFSMEvent : MCodedObject
    {
        public MFSMEvent()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MFSMEvent(MFSMEvent toCopy) : base(toCopy)
        {
            // FormCode is rebuilt through its runtime type's copy constructor, so the copy does
            // not share it; a null source stays null.
            FormCode = toCopy.FormCode == null ? null : (MCode)Activator.CreateInstance(toCopy.FormCode.GetType(), toCopy.FormCode);
            HasAvailabilityScript = toCopy.HasAvailabilityScript;
            TriggerScriptOnActivation = toCopy.TriggerScriptOnActivation;
            Icon = toCopy.Icon;
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "formCode")]
        public MCode FormCode { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "hasAvailabilityScript")]
        public bool HasAvailabilityScript { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "triggerScriptOnActivation")]
        public bool TriggerScriptOnActivation { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "icon")]
        public string Icon { get; set; }

        public override void Initialize()
        {
            // The base reset runs first, then this class's own defaults, which set nothing here.
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
