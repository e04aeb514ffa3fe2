using System;
using Newtonsoft.Json;

// ReSharper disable RedundantArgumentDefaultValue
namespace LanvaLio.Messages
{
    /// <summary> Information required to create or update a <see cref="MSIPageInfo"> page </see> </summary>
    [Serializable]
    public class MSIPageUpdateData : MSIElementData
    {
        #region Constructors

        /// <summary> Default constructor </summary>
        public MSIPageUpdateData()
        {
            // Base element data is initialized before this line.
            InitializeSpecificFields();
        }

        /// <summary> Copy constructor </summary>
        public MSIPageUpdateData(MSIPageUpdateData toCopy)
            : base(toCopy)
        {
            // The filename is copied as received from the client and is not validated here.
            OriginalFilename = toCopy.OriginalFilename;
        }

        #endregion
        
        #region Public Properties

        /// <summary> Filename of the page image or the page document, as given by the client computer </summary>
        [JsonProperty(PropertyName = "originalFilename")]
        public String OriginalFilename { get; set; }

        #endregion

        #region Base Overrides

        /// <inheritdoc />
        public override void Initialize()
        {
            // OriginalFilename is not cleared by Initialize.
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
