/*
 * Holds the settings for one plugin configuration subtype: a service URL, a key string and a model
 * name. The default constructor lets the base constructor run first and then sets Url and Model to
 * their defaults. The copy constructor skips those defaults and copies all three fields from the
 * source. Apikey has no default and starts null.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;
using TorroVan.JsonAttributes;

namespace TorroVan.Messages
{
    /// <summary>
    /// Konfiguration eines Plugins
    /// </summary>
    [Serializable]
    public class MOpenAIPluginConfiguration : MPluginConfiguration
    {
        public MOpenAIPluginConfiguration()
        {
            InitializeSpecificFields();
        }
        
        public MOpenAIPluginConfiguration(MOpenAIPluginConfiguration toCopy) : base(toCopy)
        {
            Url = toCopy.Url;
            Apikey = toCopy.Apikey;
            Model = toCopy.Model;
        }

        /// <summary>
        /// Resets only Url and Model after the base reset; Apikey keeps whatever value it had.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
             Url = "https://api.openai.com/";
             Model = MODEL_GPT_3_5_TURBO;
        }

        public static readonly string MODEL_GPT_3_5_TURBO = "gpt-3.5-turbo";
        public static readonly string MODEL_GPT_3_5_TURBO_16K = "gpt-3.5-turbo-16k";
        public static readonly string MODEL_GPT_4 = "gpt-4";
        public static readonly string MODEL_GPT_4_32K = "gpt-4-32k";

        /// <summary>
        /// Lists the four model strings in declaration order; Model is a plain string and nothing
        /// here checks it against this array.
        /// </summary>
        public static readonly string[] ALL_MODEL = { MODEL_GPT_3_5_TURBO, MODEL_GPT_3_5_TURBO_16K, MODEL_GPT_4, MODEL_GPT_4_32K };

        [JsonProperty(PropertyName = "url")]
        public string Url;

        [JsonProperty(PropertyName = "apikey")]
        public string Apikey;

        [JsonProperty(PropertyName = "model")]
        public string Model;
    }
}
