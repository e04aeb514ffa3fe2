/*
 * Pairs a theme string with a decimal weight as a JSON message. The copy constructor copies both
 * directly. Initialize sets nothing, so a new instance has weight 0 and a null theme.
 */
namespace LanvaLio.Messages
{
    using System;

    using Newtonsoft.Json;

    [Serializable]
    public class MWeightedTheme : IMessage
    {
        public MWeightedTheme()
        {
            InitializeSpecificFields();
        }

        public MWeightedTheme(MWeightedTheme toCopy)
        {
            Weight = toCopy.Weight;
            Theme = toCopy.Theme;
        }

        [JsonProperty(PropertyName = "weight")]
        public decimal Weight { get; set; }

        [JsonProperty(PropertyName = "theme")]
        public string Theme { get; set; }

        #region Initialize

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
}
