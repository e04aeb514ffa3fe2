/*
 * Extends MRetentionDefinitionCreateData with a State, so one message carries code, durations,
 * action, labels, descriptions and state.
 */
namespace TorroVan.Messages
{
    using Newtonsoft.Json;
    using System;

    [Serializable()]
    public class MRetentionDefinitionInfo : MRetentionDefinitionCreateData
    {
        /// <summary>
        /// le libellé du genre mortuaire à l'état
        /// </summary>
        [JsonProperty(PropertyName = "state")]
        public MState State;

        public MRetentionDefinitionInfo()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// base(toCopy) runs the copy constructor chain first, copying code, durations, action and
        /// the two lists before State.
        /// </summary>
        public MRetentionDefinitionInfo(MRetentionDefinitionInfo toCopy)
            : base(toCopy)
        {
            // State is cloned through its runtime type's one-argument constructor, and null stays
            // null.
            this.State = (toCopy.State!=null ? (MState) Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null);
        }

        /// <summary>
        /// Resetting runs from the base upward, so Action returns to "P" before this class's empty
        /// step.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
