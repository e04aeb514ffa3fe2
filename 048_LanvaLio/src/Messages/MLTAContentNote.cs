namespace LanvaLio.Messages
{
    using System;




    /// <summary>
    /// A note attached to content. It can carry text and, through BinaryInfo, metadata of an
    /// attached binary.
    /// </summary>
    [Serializable]
    public class MLTAContentNote : IMessage
    {
        /// <summary>
        /// The default constructor
        /// </summary>
        public MLTAContentNote()
        {
            // References start null. The dates start at DateTime.MinValue.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor. Creates a new MLTAContentNote exactly like the original one.
        /// </summary>
        /// <param name="toCopy">
        /// The original MLTAContentNote instance to copy
        /// </param>
        public MLTAContentNote(MLTAContentNote toCopy)
        {
            // Seq and Version are separate MLTASEQ values and are copied independently.
            this.Seq = (toCopy.Seq == null ? null : (MLTASEQ)Activator.CreateInstance(toCopy.Seq.GetType(), toCopy.Seq));
            this.Version = (toCopy.Version == null ? null : (MLTASEQ)Activator.CreateInstance(toCopy.Version.GetType(), toCopy.Version));
            this.Type = toCopy.Type;
            this.Creator = (toCopy.Creator == null ? null : (MCode)Activator.CreateInstance(toCopy.Creator.GetType(), toCopy.Creator));
            // Both dates are non-nullable, so a note always carries creation and last-update
            // values, even MinValue when unset.
            this.CreationDate = toCopy.CreationDate;
            this.LastUpdateDate = toCopy.LastUpdateDate;
            this.Text = toCopy.Text;
            // The binary metadata is rebuilt through MLTABinaryContent's copy constructor, which
            // in turn rebuilds its Seq and CheckInfo.
            this.BinaryInfo = (toCopy.BinaryInfo == null ? null : (MLTABinaryContent)Activator.CreateInstance(toCopy.BinaryInfo.GetType(), toCopy.BinaryInfo));
        }

        /// <summary>
        /// Seq (mapped from SEQ)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "seq")]
        public MLTASEQ Seq { get; set; }

        /// <summary>
        /// Version SEQ (mapped from VERSIONSEQ)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "version")]
        public MLTASEQ Version { get; set; }

        /// <summary>
        /// Type (mapped from TYPE)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "type")]
        public String Type { get; set; }

        /// <summary>
        /// Creator (SDSUSR_USRNUMUIN) (mapped from CREATEDBY)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "creator")]
        public MCode Creator { get; set; }

        /// <summary>
        /// Creation Date (mapped from CREATIONDATE)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "creationDate")]
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// LastUpdate (mapped from LASTMODIFIED)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "lastUpdateDate")]
        public DateTime LastUpdateDate { get; set; }

        /// <summary>
        /// Text (mapped from TEXT)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "text")]
        public String Text { get; set; }

        /// <summary>
        /// BinaryInfo (mapped from BINARYATTRIBUTES)
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "binaryInfo")]
        public MLTABinaryContent BinaryInfo { get; set; }

        /// <summary>
        /// See IMessage.Initialize
        /// </summary>
        public virtual void Initialize()
        {
            // Leaves the note fields unchanged.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Empty for now.
        /// </summary>
        private void InitializeSpecificFields()
        {

        }
    }
}
