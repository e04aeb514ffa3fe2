/*
 * Holds the localized labels and descriptions of a form, each list starting empty.
 */
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MFormInfo : IMessage
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedLabel> Labels { get; set; } = new List<MLocalizedLabel>();

        [Newtonsoft.Json.JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedDescription> Descriptions { get; set; } = new List<MLocalizedDescription>();

        public MFormInfo()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MFormInfo(MFormInfo toCopy)
        {
            // The copy gets new lists, so adding or removing entries leaves the source alone, but
            // the label and description objects are shared.
            Labels = new List<MLocalizedLabel>(toCopy.Labels);
            Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
