/*
 * Extends the unit short info with the unit's documents. The list starts empty, so serializing a
 * fresh instance yields an empty array rather than null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

// ReSharper disable RedundantArgumentDefaultValue
namespace LanvaLio.Messages
{
    /// <summary> Full information of a unit </summary>
    [Serializable]
    public class MSIUnitInfo : MSIUnitShortInfo
    {
        #region Constructors

        /// <summary> Default constructor </summary>
        public MSIUnitInfo()
        {
            InitializeSpecificFields();
        }

        /// <summary> Copy constructor </summary>
        public MSIUnitInfo(MSIUnitInfo toCopy)
            : base(toCopy)
        {
            // Only the list is new. The MSIDocumentInfo entries are the source's own objects, and
            // their nested page lists are not copied either.
            Documents = new List<MSIDocumentInfo>(toCopy.Documents);
        }

        #endregion
        
        #region Public Properties

        /// <summary> Unit documents </summary>
        [JsonProperty(PropertyName = "documents")]
        public IList<MSIDocumentInfo> Documents { get; set; } = new List<MSIDocumentInfo>();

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
