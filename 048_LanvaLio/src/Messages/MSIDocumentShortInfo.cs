/*
 * Adds a document id to the document update data. Copying clones the id through its runtime type
 * and leaves the filename and element data to the base constructors.
 */
using System;
using Newtonsoft.Json;

// ReSharper disable RedundantArgumentDefaultValue
namespace LanvaLio.Messages
{
    /// <summary> Base information of a document </summary>
    [Serializable]
    public class MSIDocumentShortInfo : MSIDocumentUpdateData
    {
        #region Constructors

        /// <summary> Default constructor </summary>
        public MSIDocumentShortInfo()
        {
            InitializeSpecificFields();
        }

        /// <summary> Copy constructor </summary>
        public MSIDocumentShortInfo(MSIDocumentShortInfo toCopy)
            : base(toCopy)
        {
            // A null id stays null. Otherwise the id's own type is constructed from the source id,
            // so a derived code type survives the copy.
            if (toCopy.Id != null)
                Id = (MCode) Activator.CreateInstance(toCopy.Id.GetType(), toCopy.Id);
        }

        #endregion
        
        #region Public Properties

        /// <summary> Document identifier </summary>
        [JsonProperty(PropertyName = "id")]
        public MCode Id { get; set; }

        #endregion

        #region Base Overrides

        /// <inheritdoc />
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        #endregion
        #region Private Functions

        private void InitializeSpecificFields()
        {
        }
        #endregion
    }
}
