using System;
using System.Collections.Generic;
using Newtonsoft.Json;

// ReSharper disable RedundantArgumentDefaultValue
namespace LanvaLio.Messages
{
    /// <summary> Data required to create a batch of signatures, passed on to an <see cref="ISignatureFactory"></see> </summary>
    [Serializable]
    public class MSignatureBatchData : MSignatureData
    {
        #region Constructors

        /// <summary> Default constructor </summary>
        public MSignatureBatchData()
        {
            // Objects starts as an empty list from its initializer.
            InitializeSpecificFields();
        }

        /// <summary> Copy constructor </summary>
        public MSignatureBatchData(MSignatureBatchData toCopy)
            : base(toCopy)
        {
            // The list is new but the MCode items are shared with the source. A null Objects in
            // the source throws.
            Objects = new List<MCode>(toCopy.Objects);
            // Keeps the runtime type of ObjectType. A null ObjectType stays null.
            if (toCopy.ObjectType != null)
                ObjectType = (MCode) Activator.CreateInstance(toCopy.ObjectType.GetType(), toCopy.ObjectType);
        }

        #endregion
        
        #region Public Properties

        /// <summary> Signed object identifiers </summary>
        [JsonProperty(PropertyName = "objects")]
        public IList<MCode> Objects { get; set; } = new List<MCode>();

        /// <summary> Object type identifier. Reference item in Ophyx storage. </summary>
        [JsonProperty(PropertyName = "objectType")]
        public MCode ObjectType { get; set; }

        #endregion

        #region Base Overrides

        /// <inheritdoc />
        public override void Initialize()
        {
            // Base signature fields are reset first. The list is left as it is.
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
