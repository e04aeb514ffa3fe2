using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Bean for the further gets.
    /// </summary>
    [Serializable]
    public class MRenditionSettingsInfo : MRenditionSettingsCreateData
    {
        /// <summary>
        /// The state of this settings.
        /// </summary>
        [JsonProperty(PropertyName = "state")]
        public MState State { get; set; }

        /// <summary>
        /// Saved rendition settings together with their state, as returned by later reads.
        /// </summary>
        public MRenditionSettingsInfo()
        {
            InitializeSpecificFields();
        }

        public MRenditionSettingsInfo(MRenditionSettingsInfo toCopy) : base(toCopy)
        {
            // The state is copied through its runtime type's copy constructor and stays null if
            // the source is null. The base constructor copies the inherited fields first.
            State = (toCopy.State != null ? (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null);
        }

        #region Overriden Implementation

        /// <summary>
        /// Resets and initializes the fields in this class.
        /// </summary>
        public override void Initialize()
        {
            // The base is reset first so that any field set on this level is not then overwritten.
            base.Initialize();
            InitializeSpecificFields();
        }

        #endregion

        private void InitializeSpecificFields()
        {
        }
    }
}
