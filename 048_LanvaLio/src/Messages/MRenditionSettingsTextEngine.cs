using LanvaLio.Enums;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Font and point size for the text engine. Neither is nullable.
    /// </summary>
    [Serializable]
    public class MRenditionSettingsTextEngine : IMessage
    {
        /// <summary>
        /// The font of the conversion.
        /// </summary>
        [JsonProperty(PropertyName = "font")]
        public ETextEngineFont Font { get; set; }
        /// <summary>
        /// The size of the conversion.
        /// </summary>
        [JsonProperty(PropertyName = "size")]
        public Int32 Size { get; set; }

        public MRenditionSettingsTextEngine()
        {
            InitializeSpecificFields();
        }

        public MRenditionSettingsTextEngine(MRenditionSettingsTextEngine toCopy)
        {
            Font = toCopy.Font;
            Size = toCopy.Size;
        }

        #region IMessage Implementation

        /// <summary>
        /// Resets and initializes the fields in this class.
        /// </summary>
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        #endregion

        private void InitializeSpecificFields()
        {
            Font = ETextEngineFont.RobotoRegular;
            // By default the font is RobotoRegular at size 10. Size has no range check.
            Size = 10;
        }
    }
}
