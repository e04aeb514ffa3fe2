using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TorroVan.Messages
{
    /// <summary>
    /// Column definition.
    /// </summary>
    [Serializable]
    public class MExternalTableListValueData : TorroVan.LowLevel.IMessage
    {
        #region Public attributes

        /// <summary>
        /// The column code.
        /// </summary>
        [JsonProperty("code")]
        public MCode Code;

        /// <summary>
        /// The labels.
        /// </summary>
        [JsonProperty("labels")]
        public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();

        /// <summary>
        /// The descriptions.
        /// </summary>
        [JsonProperty("descriptions")]
        public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();

        /// <summary>
        /// The columns type
        /// </summary>
        [JsonProperty("type")]
        public string Type;

        #endregion Public attributes


        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public MExternalTableListValueData()
        {
            // Code and Type start as null; the lists start empty.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public MExternalTableListValueData(MExternalTableListValueData toCopy)
        {
            // The code is cloned with its runtime type, while the two lists are new lists of the
            // same label objects.
            Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
            Labels = new List<MLocalizedLabel>(toCopy.Labels);
            Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
            Type = toCopy.Type;
        }

        #endregion Constructors


        #region Methods

        /// <summary>
        /// Initialize fields (with default values).
        /// </summary>
        public virtual void Initialize()
        {
            // Initialize has no defaults to reset.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initialize fields (with default values).
        /// </summary>
        private void InitializeSpecificFields()
        {
        }

        #endregion Methods
    }
}
