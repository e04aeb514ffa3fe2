using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    /// <summary>
    /// Class MUserPhotoInfo
    /// </summary>
    [Serializable()]
    public class MUserPhotoInfo : MUserBaseData
    {
        /// <summary>
        /// Creates a new instance of the class <see cref="MUserPhotoInfo" />.
        /// </summary>
        public MUserPhotoInfo()
        {
            // Initialize fields
            InitializeSpecificFields();
        }
        /// <summary>
        /// Creates a new instance of the class <see cref="MUserPhotoInfo" />.
        /// </summary>
        public MUserPhotoInfo(MUserPhotoInfo toCopy)
            : base(toCopy)
        {
        }

        /// <summary>
        /// Initialize any internal field, also calling the parents Initialize method
        /// </summary>
        public override void Initialize()
        {
            // Initialize base class fields
            base.Initialize();
            // Initialize fields
            InitializeSpecificFields();
        }

        /// <summary>
        /// Photo is initialised with its field declaration, but the copy constructor does not copy
        /// it. A copy gets a new, separate BinaryData instead of the source photo.
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
        #region Properties
       /// <summary>
        /// The photo property
        /// </summary>
        [JsonProperty(PropertyName = "photo")]
        public TorroVan.Types.BinaryData Photo = new TorroVan.Types.BinaryData();

        #endregion
    }
}
