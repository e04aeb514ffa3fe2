/*
 * Document creation data that adds no members to the update data, so its copy constructor leaves
 * all the copying to the base constructors.
 */
using System;
using Newtonsoft.Json;

// ReSharper disable RedundantArgumentDefaultValue
namespace LanvaLio.Messages
{
    /// <summary> Document creation information </summary>
    [Serializable]
    public class MSIDocumentCreateData : MSIDocumentUpdateData
    {
        #region Constructors

        /// <summary> Default constructor </summary>
        public MSIDocumentCreateData()
        {
            InitializeSpecificFields();
        }

        /// <summary> Copy constructor </summary>
        public MSIDocumentCreateData(MSIDocumentCreateData toCopy)
            : base(toCopy)
        {
        }

        #endregion

        #region Base Overrides

        /// <inheritdoc />
        public override void Initialize()
        {
            // The base Initialize runs first, so inherited fields are reset before this level's
            // hook, which sets nothing here.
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
