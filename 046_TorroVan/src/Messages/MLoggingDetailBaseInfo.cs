using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

#pragma warning disable 1574

namespace TorroVan.Messages
{
    /// <summary>
    /// Detail for a changed object: its code and per-language label and description changes.
    /// </summary>
    [Serializable]
    public class MLoggingDetailBaseInfo : MLoggingDetail
    {
        /// <summary>
        /// Instantiates the object MLoggingDetailBaseInfo with default values.
        /// </summary>
        public MLoggingDetailBaseInfo()
        {
         InitializeSpecificFields();
        }
        /// <summary>
        /// Copy constructor for the object MLoggingDetailBaseInfo.
        /// </summary>
        /// <param name="toCopy">The object from which to copy all data.</param>
        public MLoggingDetailBaseInfo(MLoggingDetailBaseInfo toCopy)
            : base(toCopy)
        {

            // Code is a shared immutable string.
            this.Code = toCopy.Code;
            // The new lists share their change entries with the source; a null list in the source
            // stays null.
            this.Labels = toCopy.Labels == null ? null : new System.Collections.Generic.List<MLocalizedValueChangeInfo>(toCopy.Labels);
            this.Descriptions = toCopy.Descriptions == null ? null : new System.Collections.Generic.List<MLocalizedValueChangeInfo>(toCopy.Descriptions);
        }
        [JsonProperty(PropertyName = "code")]
        public string Code;

        [JsonProperty(PropertyName = "labels")]
        public System.Collections.Generic.IList<MLocalizedValueChangeInfo> Labels = new System.Collections.Generic.List<MLocalizedValueChangeInfo>();

        [JsonProperty(PropertyName = "descriptions")]
        public System.Collections.Generic.IList<MLocalizedValueChangeInfo> Descriptions = new System.Collections.Generic.List<MLocalizedValueChangeInfo>();

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            // Reset leaves code and both lists unchanged.
            base.Initialize();
         InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
