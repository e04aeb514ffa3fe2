/*
 * Pairs a theme string with a decimal weight as a JSON message. Decimal keeps values such as 0.1
 * exact, and the copy constructor copies both values, so the copy is independent of the source.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    [Serializable]
    public class MWeightedTheme : IMessage
    {
        public MWeightedTheme()
        {
            InitializeSpecificFields();
        }

        public MWeightedTheme (MWeightedTheme toCopy)
        {
            Weight = toCopy.Weight;
            Theme = toCopy.Theme;
        }

        [JsonProperty(PropertyName="weight")]
        public decimal Weight;

        [JsonProperty(PropertyName="theme")]
        public string Theme;

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
