using System;
using Newtonsoft.Json;

// ReSharper disable RedundantArgumentDefaultValue
namespace LanvaLio.Messages
{
    /// <summary> Information required to create or update a <see cref="MSIUnitInfo">document</see> </summary>
    [Serializable]
    public class MSIUnitUpdateData : MSIElementData
    {
        #region Constructors

        /// <summary> Default constructor </summary>
        public MSIUnitUpdateData()
        {
            // Adds no fields of its own.
            InitializeSpecificFields();
        }

        /// <summary> Copy constructor </summary>
        public MSIUnitUpdateData(MSIUnitUpdateData toCopy)
            : base(toCopy)
        {
        }

        #endregion

        #region Base Overrides

        /// <inheritdoc />
        public override void Initialize()
        {
            // Only chains to the element reset.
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
