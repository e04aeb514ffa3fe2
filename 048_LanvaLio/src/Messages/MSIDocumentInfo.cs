/*
 * Extends the document short info with its list of pages, which starts empty rather than null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

// ReSharper disable RedundantArgumentDefaultValue
namespace LanvaLio.Messages
{
    /// <summary> Full information of a document </summary>
    [Serializable]
    public class MSIDocumentInfo : MSIDocumentShortInfo
    {
        #region Constructors

        /// <summary> Default constructor </summary>
        public MSIDocumentInfo()
        {
            InitializeSpecificFields();
        }

        /// <summary> Copy constructor </summary>
        public MSIDocumentInfo(MSIDocumentInfo toCopy)
            : base(toCopy)
        {
            // The copy gets a new list holding the same page objects. Adding or removing pages on
            // one side leaves the other alone, but editing a page shows in both. A null source
            // list would make the List constructor throw.
            Pages = new List<MSIPageInfo>(toCopy.Pages);
        }

        #endregion
        
        #region Public Properties

        /// <summary> Document pages </summary>
        [JsonProperty(PropertyName = "pages")]
        public IList<MSIPageInfo> Pages { get; set; } = new List<MSIPageInfo>();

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
