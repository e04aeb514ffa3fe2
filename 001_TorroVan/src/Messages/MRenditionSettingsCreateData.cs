using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    /// <summary>
    /// This is the settings data plus the code of the new RENDITION_SETTINGS container.
    /// </summary>
    [Serializable]
    public class MRenditionSettingsCreateData : MRenditionSettingsData
    {

        /// <summary>
        /// The code of the new RENDITION_SETTINGS container.
        /// </summary>
        [JsonProperty("code")]
        public MCode Code;


        /// <summary>
        /// Default constructor.
        /// </summary>
        public MRenditionSettingsCreateData() : base()
        {
            // Runs after the MRenditionSettingsData constructor, which sets Mode to "A".
            InitializeSpecificFields();
        }


        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">object to be copied</param>
        public MRenditionSettingsCreateData(MRenditionSettingsCreateData toCopy) : base(toCopy)
        {
            // The base copy constructor copies the settings. Here only Code is cloned, through its
            // runtime type, and null stays null.
            Code = toCopy.Code == null? 
                   null:(MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code);
            
        }

        /// <summary>
        /// The base reset restores Mode to MODE_ADD before the fields of this class.
        /// </summary>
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
