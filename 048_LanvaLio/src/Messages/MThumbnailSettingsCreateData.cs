/*
 * Adds a code to the thumbnail settings data. The default constructor leaves Code null, while the
 * base constructor sets Mode to FirstPage.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Thumbnail configuration to be created
    /// </summary>
    [Serializable]
    public class MThumbnailSettingsCreateData : MThumbnailSettingsData
    {
        /// <summary>
        /// Code
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }

        public MThumbnailSettingsCreateData()
        {
            InitializeSpecificFields();
        }

        public MThumbnailSettingsCreateData(MThumbnailSettingsCreateData toCopy) : base(toCopy)
        {
            // By this point the base copy constructor has already copied labels, descriptions,
            // size and mode. Code is rebuilt through its runtime type's one-argument constructor,
            // or stays null.
            Code = toCopy.Code != null
                ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code)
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
