using System;

namespace TorroVan.Messages
{
    /// <summary>
    /// Favorite element summary info.
    /// </summary>
    [Serializable]
    public class MFavoriteSummaryInfo : MBaseSummaryInfo
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public MFavoriteSummaryInfo() : base()
        {
            // The MBaseSummaryInfo defaults are set first; this class adds no fields.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public MFavoriteSummaryInfo(MFavoriteSummaryInfo toCopy)
            : base(toCopy)
        {
        }

        #endregion Constructors


        #region Methods

        /// <summary>
        /// Initialize fields (with default values).
        /// </summary>
        public override void Initialize()
        {
            // Only the base defaults take effect here.
            base.Initialize();
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initialize specific fields (with default values).
        /// </summary>
        private void InitializeSpecificFields()
        {
        }

        #endregion Methods
    }
}
