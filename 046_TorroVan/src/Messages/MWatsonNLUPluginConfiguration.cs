/*
 * Adds an API key, a URL and a version string to the common plugin configuration, serialized under
 * the JSON names apikey, url and version. The copy constructor runs the base copy first.
 * Initialize resets the base state, then sets Version to a fixed default.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    [Serializable]
    public class MWatsonNLUPluginConfiguration : MPluginConfiguration
    {
        public MWatsonNLUPluginConfiguration()
        {
            InitializeSpecificFields();
        }

        public MWatsonNLUPluginConfiguration (MWatsonNLUPluginConfiguration toCopy)
            : base(toCopy)
        {
            Apikey = toCopy.Apikey;
            Url = toCopy.Url;
            Version = toCopy.Version;
        }

        [JsonProperty(PropertyName="apikey")]
        public string Apikey;

        [JsonProperty(PropertyName="url")]
        public string Url;

        [JsonProperty(PropertyName="version")]
        public string Version;

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            // Only Version gets a default. The key and URL stay null on a new instance, and
            // Initialize leaves them unchanged.
            Version = "2022-04-07";
        }
    }
}
