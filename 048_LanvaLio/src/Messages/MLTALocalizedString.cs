/*
 * Pairs a string value with its language for JSON; the copy constructor assigns both directly,
 * since the string is immutable and the language is an enum.
 */
using System;
using LanvaLio;
using LanvaLio.Messages;
using Newtonsoft.Json;
using System.Net.Http;

namespace LanvaLio.Messages
{
    [System.Serializable]
    public class MLTALocalizedString : IMessage
    {
        public MLTALocalizedString()
        {
            this.InitializeSpecificFields();
        }

        public MLTALocalizedString(MLTALocalizedString toCopy)
        {
            this.Value = toCopy.Value;
            this.Language = toCopy.Language;
        }

        [JsonProperty(PropertyName = "value")]
        public string Value { get; set; }

        /// <summary>
        /// Not nullable, so JSON input without "language" leaves it at default(ELanguage), the zero
        /// value.
        /// </summary>
        [JsonProperty(PropertyName = "language")]
        public ELanguage Language { get; set; }

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
