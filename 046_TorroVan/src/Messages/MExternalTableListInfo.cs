using System;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    /// <summary>
    /// A messages list.
    /// </summary>
    [Serializable]
    public class MExternalTableListInfo : MExternalTableListCreateData
    {
        #region Fields

        /// <summary>
        /// The state.
        /// </summary>
        [JsonProperty("state")]
        public MState State;

        #endregion Fields


        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public MExternalTableListInfo() : base()
        {
            // The base chain sets its defaults first. State starts as null.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public MExternalTableListInfo(MExternalTableListInfo toCopy)
            : base(toCopy)
        {
            // State is cloned with its runtime type, which needs a public constructor taking that
            // same type.
            State = toCopy.State != null ? (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null;
        }

        #endregion Constructors


        #region Methods

        /// <summary>
        /// Initialize fields (with default values).
        /// </summary>
        public override void Initialize()
        {
            // The base chain resets its defaults first; State is not touched.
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
