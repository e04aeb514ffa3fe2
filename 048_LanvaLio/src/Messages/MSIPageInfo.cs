using System;
using Newtonsoft.Json;

// ReSharper disable RedundantArgumentDefaultValue
namespace LanvaLio.Messages
{
    /// <summary> Full information of a page </summary>
    [Serializable]
    public class MSIPageInfo : MSIPageShortInfo
    {
        #region Constructors

        /// <summary> Default constructor </summary>
        public MSIPageInfo()
        {
            // Adds no fields over the short form.
            InitializeSpecificFields();
        }

        /// <summary> Copy constructor </summary>
        public MSIPageInfo(MSIPageInfo toCopy)
            : base(toCopy)
        {
        }

        #endregion

        #region Base Overrides

        /// <inheritdoc />
        public override void Initialize()
        {
            // All state lives in the base classes, so this only chains the reset.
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
