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
            Photo = toCopy.Photo;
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
        /// Photo is initialised with its field declaration, and the copy constructor takes it
        /// from the source object.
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
