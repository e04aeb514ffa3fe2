using System;
using TorroVan.Types;
using Newtonsoft.Json;

// ReSharper disable RedundantArgumentDefaultValue
namespace LanvaLio.Messages
{
    /// <summary> Data required to create and add a detached digital signature to an object, passed on to an <see cref="ISignatureFactory"></see> </summary>
    [Serializable]
    public class MSignatureAddData : MSignatureCreateData
    {
        #region Constructors

        /// <summary> Default constructor </summary>
        public MSignatureAddData()
        {
            // Binary already starts as an empty BinaryData from its initializer.
            InitializeSpecificFields();
        }

        /// <summary> Copy constructor </summary>
        public MSignatureAddData(MSignatureAddData toCopy)
            : base(toCopy)
        {
            Binary = toCopy.Binary;
        }

        #endregion
        
        #region Public Properties

        /// <summary> Binary data to be signed </summary>
        [JsonProperty(PropertyName = "binary")]
        public BinaryData Binary { get; set; } = new BinaryData();

        #endregion

        #region Base Overrides

        /// <inheritdoc />
        public override void Initialize()
        {
            // Base signature fields are reset first. Binary is left as it is.
            base.Initialize();
            InitializeSpecificFields();
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Nothing to set at this level.
        /// </summary>
        private void InitializeSpecificFields()
        {

        }

        #endregion
    }
}
