using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    /// <summary>
    /// This message describe the configuration settings of rendition manager requests.
    /// </summary>
    [Serializable]
    public class MRenditionRequestConfiguration : IMessage
    {


        /// <summary>
        /// Duration in hour before a transform_to_pdf request is deleted when
        /// completed.
        /// </summary>
        [JsonProperty("transformToPDFTimeout")]
        public int TransformToPDFTimeout;

        /// <summary>
        /// Duration in second before a barcode request is deleted when completed.
        /// </summary>
        [JsonProperty("barcodeTimeout")]
        public int BarcodeTimeout;


        /// <summary>
        /// Default constructor.
        /// </summary>
        public MRenditionRequestConfiguration()
        {
            // Sets the default timeouts of 24 and 3600.
            InitializeSpecificFields();
        }


        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">object to be copied</param>
        public MRenditionRequestConfiguration(MRenditionRequestConfiguration toCopy)
        {
            // Both timeouts are plain ints and are copied by value.
            TransformToPDFTimeout = toCopy.TransformToPDFTimeout;
            BarcodeTimeout = toCopy.BarcodeTimeout;
        }

        /// <summary>
        /// Resetting brings back the 24-hour and 3600-second defaults.
        /// </summary>
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            // The two values use different units. 24 here means hours, while 3600 for the barcode
            // means seconds, which is one hour. Keep the units in mind when changing either value.
            TransformToPDFTimeout = 24;
            BarcodeTimeout = 3600;
        }
    }
}
