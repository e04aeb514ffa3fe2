using System;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    /// <summary>
    /// A external table list to create/update.
    /// </summary>
    [Serializable]
    public class MExternalTableListCreateData : MExternalTableListData
    {
        #region Fields

        /// <summary>
        /// Specific code.
        /// </summary>
        [JsonProperty("code")]
        public MCode Code;

        #endregion Fields


        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public MExternalTableListCreateData() : base()
        {
            // The base constructor has already set UseCurrentDatabase and UseAscendingOrder to
            // true before this runs.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public MExternalTableListCreateData(MExternalTableListCreateData toCopy)
            : base(toCopy)
        {
            // The code is rebuilt with its runtime type, so a subclass of MCode is kept. A null
            // code stays null.
            Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
        }

        #endregion Constructors


        #region Methods

        /// <summary>
        /// Initialize fields (with default values).
        /// </summary>
        public override void Initialize()
        {
            // Calling the base first restores both true defaults in MExternalTableListData.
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
