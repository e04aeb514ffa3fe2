using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// MXSAConfigurationCreateData
    /// </summary>
    [Serializable]
    public class MXSAConfigurationCreateData : MXSAConfigurationData
    {
        #region members

        /// <summary>
        /// code
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }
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
        public MXSAConfigurationCreateData() : base()
        {
            // Labels and Descriptions come from the base; Binary starts as a fresh BinaryData and
            // Code starts null.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy"></param>
        public MXSAConfigurationCreateData(MXSAConfigurationCreateData toCopy) : base(toCopy)
        {
            // Uses the runtime type so a subclass of MCode keeps its subtype. Binary is shared
            // with the source, so the copy carries the same BinaryData.
            this.Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
            this.Binary = toCopy.Binary;
        }

        #endregion

		#region methods

        /// <summary>
        /// Initialisation method
        /// </summary>
        public override void Initialize()
        {
            // Base labels and descriptions are set up before the create fields.
            base.Initialize();
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
}
