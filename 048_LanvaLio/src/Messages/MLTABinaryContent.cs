namespace LanvaLio.Messages
{
    using System;




    /// <summary>
    /// Metadata about a stored binary: sequence, original file name, MIME type, size and check
    /// information. The bytes themselves are not held here.
    /// </summary>
    [Serializable]
    public class MLTABinaryContent : IMessage
    {
        /// <summary>
        /// The default constructor
        /// </summary>
        public MLTABinaryContent()
        {
            // Every field starts null. FileSize is nullable, so an unknown size stays distinct
            // from zero.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor. Creates a new MLTABinaryContent exactly like the original one.
        /// </summary>
        /// <param name="toCopy">
        /// The original MLTABinaryContent instance to copy
        /// </param>
        public MLTABinaryContent(MLTABinaryContent toCopy)
        {
            // Seq and CheckInfo are rebuilt through their runtime types' copy constructors. Null
            // stays null.
            this.Seq = (toCopy.Seq == null ? null : (MLTASEQ)Activator.CreateInstance(toCopy.Seq.GetType(), toCopy.Seq));
            this.OriginalFileName = toCopy.OriginalFileName;
            this.MimeType = toCopy.MimeType;
            // Int64? copies by value. Null means no size is recorded, not an empty file.
            this.FileSize = toCopy.FileSize;
            this.CheckInfo = (toCopy.CheckInfo == null ? null : (MLTABinaryContentCheck)Activator.CreateInstance(toCopy.CheckInfo.GetType(), toCopy.CheckInfo));
        }

        /// <summary>
        /// SEQ (mapped from SEQ)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "seq")]
        public MLTASEQ Seq { get; set; }

        /// <summary>
        /// Original File Name (mapped from ORIGINALFILENAME)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "originalFileName")]
        public String OriginalFileName { get; set; }

        /// <summary>
        /// Mime Type (mapped from MIMETYPE)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "mimeType")]
        public String MimeType { get; set; }

        /// <summary>
        /// File Size (mapped from FILESIZE)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "fileSize")]
        public Int64? FileSize { get; set; }

        /// <summary>
        /// Check Info (mapped from CHECKINFO)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "checkInfo")]
        public MLTABinaryContentCheck CheckInfo { get; set; }

        /// <summary>
        /// See IMessage.Initialize
        /// </summary>
        public virtual void Initialize()
        {
            // The metadata is not cleared by Initialize.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Empty for now. Kept for the common Initialize pattern.
        /// </summary>
        private void InitializeSpecificFields()
        {

        }
    }
}
