using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// MXSAVersionCreateData
    /// </summary>
    [Serializable]
    public class MXSAVersionCreateData : MXSAVersionUpdateData
    {
        #region members

        /// <summary>
        /// name
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
        /// <summary>
        /// binary
        /// </summary>
        [JsonProperty(PropertyName = "binary")]
        public TorroVan.Types.BinaryData Binary { get; set; } = new TorroVan.Types.BinaryData();

        #endregion

        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MXSAVersionCreateData() : base()
        {
            // Name starts null and Binary starts as a fresh BinaryData.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy"></param>
        public MXSAVersionCreateData(MXSAVersionCreateData toCopy) : base(toCopy)
        {
            // Binary takes the content of the source.
            this.Name = toCopy.Name;
            this.Binary = toCopy.Binary;
        }

        #endregion

		#region methods

        /// <summary>
        /// Initialisation method
        /// </summary>
        public override void Initialize()
        {
            // Runs the setup of MXSAVersionUpdateData and MXSAVersionData first.
            base.Initialize();
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Holds no defaults yet.
        /// </summary>
        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
}
