/*
 * Adds a state to a thumbnail configuration that has a code. Construction runs through
 * MThumbnailSettingsData, then MThumbnailSettingsCreateData, then this class, so a new object
 * starts with Mode set to FirstPage and with null Code and State.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Thumbnail configuration information
    /// </summary>
    [Serializable]
    public class MThumbnailSettingsInfo : MThumbnailSettingsCreateData
    {
        /// <summary>
        /// State
        /// </summary>
        [JsonProperty(PropertyName = "state")]
        public MState State { get; set; }

        public MThumbnailSettingsInfo()
        {
            InitializeSpecificFields();
        }

        public MThumbnailSettingsInfo(MThumbnailSettingsInfo toCopy) : base(toCopy)
        {
            // Runs after both base copy constructors. A null state is kept as null.
            State = toCopy.State != null
                ? (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State)
                : null;
        }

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
