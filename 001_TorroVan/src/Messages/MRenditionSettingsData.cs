using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    /// <summary>
    /// This message describe the settings for a rendition to be generated via one of
    /// the available rendition engines.
    /// </summary>
    [Serializable]
    public class MRenditionSettingsData : IMessage
    {

        /// <summary>
        /// These are the codes for Mode. ALL_MODE lists every valid value.
        /// </summary>
        public static readonly String MODE_ADD = "A";

        public static readonly String MODE_REPLACE = "R";

        public static readonly String[] ALL_MODE = {
            MODE_ADD, MODE_REPLACE
        };


        /// <summary>
        /// Defines the mode how to handle engine mappings from different profiles
        /// or inherited profiles using the same rendition setting code.
        /// Possible values:
        /// "A" All engine mappings of all profiles using the same rendition setting code will be added.
        /// "R" All engine mappings of previous profiles using the same rendition setting code will be replaced
        /// </summary>
        [JsonProperty("mode")]
        public String Mode;

        /// <summary>
        /// All settings related to the usage of the IDRS RenditionEngine with this
        /// rendition setting.
        /// </summary>
        [JsonProperty("idrsSettings")]
        public MRenditionSettingsIDRS IdrsSettings;

        /// <summary>
        /// All settings related to the usage of the MsOffice RenditionEngine with
        /// this rendition setting.
        /// </summary>
        [JsonProperty("msOfficeSettings")]
        public MRenditionSettingsMsOffice MsOfficeSettings;

        /// <summary>
        /// All settings related to the usage of the Neevia RenditionEngine with this
        /// rendition setting.
        /// </summary>
        [JsonProperty("neeviaSettings")]
        public MRenditionSettingsNeevia NeeviaSettings;

        /// <summary>
        /// This element contains all settings related to the usage of the LibreOffice
        /// RenditionEngine with this rendition setting.
        /// </summary>
        [JsonProperty("libreOfficeSettings")]
        public MRenditionSettingsLibreOffice LibreOfficeSettings;

        /// <summary>
        /// Contains the text engine settings used by rendition settings for
        /// the text / email rendition process.
        /// </summary>
        [JsonProperty("textEngineSettings")]
        public MRenditionSettingsTextEngine TextEngineSettings;

        /// <summary>
        /// The localized labels.
        /// </summary>
        [JsonProperty("labels")]
        public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();

        /// <summary>
        /// The localized descriptions.
        /// </summary>
        [JsonProperty("descriptions")]
        public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();

        /// <summary>
        /// Lists for each file extension to be considered the rendition engine to use.
        /// </summary>
        [JsonProperty("engineMappings")]
        public IList<MRenditionSettingsEngineMapping> EngineMappings = new List<MRenditionSettingsEngineMapping>();


        /// <summary>
        /// Default constructor.
        /// </summary>
        public MRenditionSettingsData()
        {
            // The three lists are already created by their field initializers, so they are empty
            // and never null unless a caller replaces them. Mode is set to "A" here.
            InitializeSpecificFields();
        }


        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">object to be copied</param>
        public MRenditionSettingsData(MRenditionSettingsData toCopy)
        {
            // These create new lists, so adding to or removing from the copy does not change the
            // source. The elements themselves are shared between the two lists, and this throws if
            // the source list is null.
            Labels = new List<MLocalizedLabel>(toCopy.Labels);
            Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
            Mode = toCopy.Mode;
            // The engine mappings are shallow-copied in the same way. Each
            // MRenditionSettingsEngineMapping object is the same instance in both lists.
            EngineMappings = new List<MRenditionSettingsEngineMapping>(toCopy.EngineMappings);
            // Each engine's settings object, unlike the list elements, is cloned through its
            // runtime type's copy constructor. A null engine section stays null.
            IdrsSettings = toCopy.IdrsSettings == null? 
                   null:(MRenditionSettingsIDRS)Activator.CreateInstance(toCopy.IdrsSettings.GetType(), toCopy.IdrsSettings);
            
            MsOfficeSettings = toCopy.MsOfficeSettings == null? 
                   null:(MRenditionSettingsMsOffice)Activator.CreateInstance(toCopy.MsOfficeSettings.GetType(), toCopy.MsOfficeSettings);
            
            NeeviaSettings = toCopy.NeeviaSettings == null? 
                   null:(MRenditionSettingsNeevia)Activator.CreateInstance(toCopy.NeeviaSettings.GetType(), toCopy.NeeviaSettings);
            
            LibreOfficeSettings = toCopy.LibreOfficeSettings == null? 
                   null:(MRenditionSettingsLibreOffice)Activator.CreateInstance(toCopy.LibreOfficeSettings.GetType(), toCopy.LibreOfficeSettings);
            
            TextEngineSettings = toCopy.TextEngineSettings == null? 
                   null:(MRenditionSettingsTextEngine)Activator.CreateInstance(toCopy.TextEngineSettings.GetType(), toCopy.TextEngineSettings);
            
        }

        /// <summary>
        /// Resets only Mode. The lists and engine settings keep their current contents.
        /// </summary>
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            // The default mode adds engine mappings instead of replacing them.
            Mode = MODE_ADD;
        }
    }
}
