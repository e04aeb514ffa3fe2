using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Batch preparation node; it sets rendition, thumbnail, OCR and which outputs get generated.
    /// </summary>
    [Serializable]
    public class MWFNodePrepareBatch : MWFNode
    {
        public MWFNodePrepareBatch() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor; the two settings codes are rebuilt by runtime type, and the flags and
        /// OCR mode copy directly.
        /// </summary>
        public MWFNodePrepareBatch(MWFNodePrepareBatch toCopy) : base(toCopy)
        {
            RenditionSettings = toCopy.RenditionSettings == null ? null : (MCode)Activator.CreateInstance(toCopy.RenditionSettings.GetType(), toCopy.RenditionSettings);
            ThumbnailSettings = toCopy.ThumbnailSettings == null ? null : (MCode)Activator.CreateInstance(toCopy.ThumbnailSettings.GetType(), toCopy.ThumbnailSettings);
            OcrMode = toCopy.OcrMode;
            GenerateXDocTextLayer = toCopy.GenerateXDocTextLayer;
            GenerateJsonTextLayer = toCopy.GenerateJsonTextLayer;
            GenerateBinaryTextLayer = toCopy.GenerateBinaryTextLayer;
            GenerateTifJpgImages = toCopy.GenerateTifJpgImages;
            GeneratePngImages = toCopy.GeneratePngImages;
        }

        /// <summary>
        /// The name of the rendition configuration to be used for the media
        /// </summary>
        [JsonProperty(PropertyName = "renditionSettings")]
        public MCode RenditionSettings { get; set; }
        /// <summary>
        /// The name of the thumbnail configuration to be used for the media
        /// </summary>
        [JsonProperty(PropertyName = "thumbnailSettings")]
        public MCode ThumbnailSettings { get; set; }
        /// <summary>
        /// Specifies the modes applicable for use of the Optical Character Recognition.
        /// </summary>
        [JsonProperty(PropertyName = "ocrMode")]
        public EPrepareBatchOCRMode OcrMode { get; set; }
        /// <summary>
        /// True to save the OCR text 
        /// </summary>
        [JsonProperty(PropertyName = "generateXDocTextLayer")]
        public bool GenerateXDocTextLayer { get; set; }
        /// <summary>
        /// True to save the JSON 
        /// </summary>
        [JsonProperty(PropertyName = "generateJsonTextLayer")]
        public bool GenerateJsonTextLayer { get; set; }
        /// <summary>
        /// True to save the binary OCR 
        /// </summary>
        [JsonProperty(PropertyName = "generateBinaryTextLayer")]
        public bool GenerateBinaryTextLayer { get; set; }
        /// <summary>
        /// True to save the tif or jpg image 
        /// </summary>
        [JsonProperty(PropertyName = "generateTifJpgImages")]
        public bool GenerateTifJpgImages { get; set; }
        /// <summary>
        /// True to save the png images 
        /// </summary>
        [JsonProperty(PropertyName = "generatePngImages")]
        public bool GeneratePngImages { get; set; }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            // Every new node gets this rendition configuration, so it is never null after
            // construction or Initialize.
            RenditionSettings = new MCode("RS_PULSE_ADD");
            // OCR is off by default, so the three text layer flags stay false to match.
            OcrMode = EPrepareBatchOCRMode.Never;
            GenerateXDocTextLayer = false;
            GenerateJsonTextLayer = false;
            GenerateBinaryTextLayer = false;
            GenerateTifJpgImages = false;
            // PNG images are the only output turned on by default.
            GeneratePngImages = true;
        }
    }
}
