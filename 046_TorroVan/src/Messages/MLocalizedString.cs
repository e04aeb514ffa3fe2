using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

#pragma warning disable 1574

namespace TorroVan.Messages
{
    /// <summary>
    /// Localized item carrying a text value.
    /// </summary>
    [Serializable]
    public class MLocalizedString : MLocalizedItem
    {
        /// <summary>
        /// Instantiates the object MLocalizedString with default values.
        /// </summary>
        public MLocalizedString()
        {
         InitializeSpecificFields();
        }
        /// <summary>
        /// Copy constructor for the object MLocalizedString.
        /// </summary>
        /// <param name="toCopy">The object from which to copy all data.</param>
        public MLocalizedString(MLocalizedString toCopy)
            : base(toCopy)
        {

            // Language is copied by the base constructor before this line runs.
            this.Value = toCopy.Value;
        }
        [JsonProperty(PropertyName = "value")]
        public string Value;

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            // Value is not cleared by a reset.
            base.Initialize();
         InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
