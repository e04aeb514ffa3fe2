namespace LanvaLio.Messages
{
    using System;
    using System.Collections.Generic;



    /// <summary>
    /// Structured detail holding a code and per-language label and description changes.
    /// </summary>
    [Serializable]
    public class MLoggingDetailBaseInfo : MLoggingDetail
    {
        /// <summary>
        /// The default constructor
        /// </summary>
        public MLoggingDetailBaseInfo()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor. Creates a new MLoggingDetailBaseInfo exactly like the original one.
        /// </summary>
        /// <param name="toCopy">
        /// The original MLoggingDetailBaseInfo instance to copy
        /// </param>
        public MLoggingDetailBaseInfo(MLoggingDetailBaseInfo toCopy) :
                 base(toCopy)
        {
            // The lists are new, but the MLocalizedValueChangeInfo items are shared with the
            // source. If a source list is null, the copy's list is null as well.
            this.Code = toCopy.Code;
            this.Labels = toCopy.Labels == null ? null : new List<MLocalizedValueChangeInfo>(toCopy.Labels);
            this.Descriptions = toCopy.Descriptions == null ? null : new List<MLocalizedValueChangeInfo>(toCopy.Descriptions);
        }

        /// <summary>
        /// The new code
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "code")]
        public string Code { get; set; }

        /// <summary>
        /// The new label or null if not changed
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedValueChangeInfo> Labels { get; set; } = new List<MLocalizedValueChangeInfo>();

        /// <summary>
        /// The new description or null if not changed
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedValueChangeInfo> Descriptions { get; set; } = new List<MLocalizedValueChangeInfo>();

        /// <summary>
        /// See IMessage.Initialize
        /// </summary>
        public override void Initialize()
        {
            // Base first, so any reset in MLoggingDetail runs before this class's own reset.
            base.Initialize();
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Empty for now. Code and the lists keep their values across Initialize.
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
    }
}
