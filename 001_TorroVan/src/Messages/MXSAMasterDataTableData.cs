using System;
using System.Collections.Generic;
using TorroVan.JsonAttributes;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    [JsonConverter(typeof(JsonSubtypes), "sdstype")]
    [Serializable]
    public abstract partial class MXSAMasterDataTableData : IMessage
    {

        /// <summary>
        /// Both lists start empty, never null; the copy constructor relies on this, because it
        /// builds new lists from the source lists.
        /// </summary>
        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();
        [JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();


        /// <summary>
        /// The default constructor of MXSAMasterDataTableData
        /// </summary>
        public MXSAMasterDataTableData() {
            // The "sdstype" discriminator comes from the runtime class name, so renaming a
            // subclass changes the JSON.
            InitializeSpecificFields();
        }

        /// <summary>
        /// The copy constructor of MXSAMasterDataTableData
        /// </summary>
        /// <param name="toCopy">The copied MXSAMasterDataTableData</param>
        public MXSAMasterDataTableData(MXSAMasterDataTableData toCopy) {
            // Copy list of Labels.
            Labels = new List<MLocalizedLabel>(toCopy.Labels);

            // Copy list of Descriptions.
            Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
        }

        /// <summary>
        /// Gets the name of the mapping class if this object is mapped to a class, or the name of the type if it's mapped to a base type.
        /// </summary>
        [JsonProperty(PropertyName = "sdstype")]
        public string SdsType => GetType().Name;

        /// <summary>
        /// Initializes this object with its default values.
        /// </summary>
        public virtual void Initialize() {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes the attributes that are specific to this class and not inherited.
        /// </summary>
        private void InitializeSpecificFields() {
        }

    }

}
