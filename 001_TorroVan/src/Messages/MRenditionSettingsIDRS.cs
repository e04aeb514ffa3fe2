using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    /// <summary>
    /// This message describe the settings for a rendition to be produced via the
    /// IDRS.
    /// </summary>
    [Serializable]
    public class MRenditionSettingsIDRS : IMessage
    {

        /// <summary>
        /// Contains the preprocessor settings for the IDRS rendition engine.
        /// </summary>
        [JsonProperty("preProcessSettings")]
        public MRenditionSettingsIDRS15PreProcess PreProcessSettings;

        /// <summary>
        /// Contains the ocr settings for the IDRS rendition engine.
        /// </summary>
        [JsonProperty("ocrSettings")]
        public MRenditionSettingsIDRSOcr OcrSettings;

        /// <summary>
        /// Contains the output settings for the IDRS rendition engine.
        /// </summary>
        [JsonProperty("outputSettings")]
        public MRenditionSettingsIDRSOutput OutputSettings;

        /// <summary>
        /// The timeout for the IDRS rendition process in seconds or -1 if the process
        /// runs until the rendition process is completed.
        /// </summary>
        [JsonProperty("timeout")]
        public long Timeout;


        /// <summary>
        /// Sets Timeout to -1, which means no limit. The three sub-settings stay null.
        /// </summary>
        public MRenditionSettingsIDRS()
        {
            InitializeSpecificFields();
        }


        /// <summary>
        /// The sub-settings are cloned through the copy constructor of their runtime type, so the
        /// copy does not share them with the source. Null stays null.
        /// </summary>
        public MRenditionSettingsIDRS(MRenditionSettingsIDRS toCopy)
        {
            PreProcessSettings = toCopy.PreProcessSettings == null? 
                   null:(MRenditionSettingsIDRS15PreProcess)Activator.CreateInstance(toCopy.PreProcessSettings.GetType(), toCopy.PreProcessSettings);
            
            OcrSettings = toCopy.OcrSettings == null? 
                   null:(MRenditionSettingsIDRSOcr)Activator.CreateInstance(toCopy.OcrSettings.GetType(), toCopy.OcrSettings);
            
            OutputSettings = toCopy.OutputSettings == null? 
                   null:(MRenditionSettingsIDRSOutput)Activator.CreateInstance(toCopy.OutputSettings.GetType(), toCopy.OutputSettings);
            
            // Timeout is a long value copy, so -1 stays -1.
            Timeout = toCopy.Timeout;
        }

        /// <summary>
        /// Resetting restores only Timeout to -1. The sub-settings keep their values.
        /// </summary>
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            // -1 means the process runs until it completes. Any other value is a limit in seconds.
            Timeout = -1L;
        }
    }
}
