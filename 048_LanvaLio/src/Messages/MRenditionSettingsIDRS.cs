using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Groups the pre-processing, OCR and output settings for this engine with a timeout. Any of
    /// the three groups may be null.
    /// </summary>
    [Serializable]
    public class MRenditionSettingsIDRS : IMessage
    {
        /// <summary>
        /// The preprocessing settings for the IDRS engine.
        /// </summary>
        [JsonProperty(PropertyName = "preProcessSettings")]
        public MRenditionSettingsIDRSPreProcess PreProcessSettings { get; set; }
        /// <summary>
        /// The OCR settings for the IDRS engine.
        /// </summary>
        [JsonProperty(PropertyName = "ocrSettings")]
        public MRenditionSettingsIDRSOcr OcrSettings { get; set; }
        /// <summary>
        /// The output settings for the IDRS engine.
        /// </summary>
        [JsonProperty(PropertyName = "outputSettings")]
        public MRenditionSettingsIDRSOutput OutputSettings { get; set; }
        /// <summary>
        /// The rendition engine timeout (in ms).
        /// </summary>
        [JsonProperty(PropertyName = "timeout")]
        public long Timeout { get; set; }

        public MRenditionSettingsIDRS()
        {
            InitializeSpecificFields();
        }

        public MRenditionSettingsIDRS(MRenditionSettingsIDRS toCopy)
        {
            // Each group is rebuilt through its runtime type's copy constructor, so a subclass
            // stays a subclass. Any subclass must therefore keep a constructor taking its own
            // type.
            PreProcessSettings = (toCopy.PreProcessSettings != null ? (MRenditionSettingsIDRSPreProcess)Activator.CreateInstance(toCopy.PreProcessSettings.GetType(), toCopy.PreProcessSettings) : null);
            OcrSettings = (toCopy.OcrSettings != null ? (MRenditionSettingsIDRSOcr)Activator.CreateInstance(toCopy.OcrSettings.GetType(), toCopy.OcrSettings) : null);
            OutputSettings = (toCopy.OutputSettings != null ? (MRenditionSettingsIDRSOutput)Activator.CreateInstance(toCopy.OutputSettings.GetType(), toCopy.OutputSettings) : null);
            // Timeout is a value type and is copied directly.
            Timeout = toCopy.Timeout;
        }

        #region IMessage Implementation

        /// <summary>
        /// Resets and initializes the fields in this class.
        /// </summary>
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        #endregion

        private void InitializeSpecificFields()
        {
            // The default is -1 rather than a positive number of milliseconds. Only the
            // constructor and Initialize set it.
            Timeout = -1;
        }
    }
}
