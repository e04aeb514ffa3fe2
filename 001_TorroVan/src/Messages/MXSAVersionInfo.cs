using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    [Serializable]
    public partial class MXSAVersionInfo : MXSAVersionData
    {

        [JsonProperty(PropertyName = "code")]
        public MCode Code;
        /// <summary>
        /// A non-nullable bool, so it is false unless set.
        /// </summary>
        [JsonProperty(PropertyName = "current")]
        public bool Current;
        [JsonProperty(PropertyName = "creationDate")]
        public DateTime CreationDate;
        [JsonProperty(PropertyName = "binaryContentInfo")]
        public MBinaryContentInfo BinaryContentInfo;
        [JsonProperty(PropertyName = "name")]
        public string Name;


        /// <summary>
        /// The default constructor of MXSAVersionInfo
        /// </summary>
        public MXSAVersionInfo() {
            InitializeSpecificFields();
        }

        /// <summary>
        /// The copy constructor of MXSAVersionInfo
        /// </summary>
        /// <param name="toCopy">The copied MXSAVersionInfo</param>
        public MXSAVersionInfo(MXSAVersionInfo toCopy) : base(toCopy) {
            // Reference fields are cloned by runtime type, and each null field stays null.
            Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
            // Current is a bool and CreationDate a DateTime, so both are copied by value.
            Current = toCopy.Current;
            CreationDate = toCopy.CreationDate;
            BinaryContentInfo = toCopy.BinaryContentInfo != null ? (MBinaryContentInfo)Activator.CreateInstance(toCopy.BinaryContentInfo.GetType(), toCopy.BinaryContentInfo) : null;
            Name = toCopy.Name;
        }

        /// <summary>
        /// Initializes this object with its default values.
        /// </summary>
        public override void Initialize() {
            base.Initialize();
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes the attributes that are specific to this class and not inherited.
        /// </summary>
        private void InitializeSpecificFields() {
        }

    }

}
