using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Class MExternalTableListInfo
    /// </summary>
    [Serializable]
    public class MExternalTableListInfo : MExternalTableListCreateData
    {
        /// <summary>
        /// Adds State on top of the creation data. State starts as null.
        /// </summary>
        public MExternalTableListInfo()
        {
            InitializeSpecificFields();

            //----------------------
            // Custom construction
            //----------------------

            //----------------------
        }

        /// <summary>
        /// Base chain copied first. State is rebuilt through its runtime type's copy constructor,
        /// so that type needs a public constructor taking itself. Null stays null.
        /// </summary>
        public MExternalTableListInfo(MExternalTableListInfo toCopy) : base(toCopy)
        {
            // Copy construct members
            State = toCopy.State != null ? (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null;

            //----------------------
            // Copy construction
            //----------------------

            //----------------------
        }

        #region Properties

        /// <summary>
        /// External Table List State
        /// </summary>
        [JsonProperty(PropertyName = "state")]
        public MState State { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Used to initialize optional properties
        /// </summary>
        public override void Initialize()
        {
            // Runs base initializers, which reset the two table-data flags to true.
            base.Initialize();;

            // Re-applies this class's defaults; it currently sets nothing.
            InitializeSpecificFields();

            //----------------------
            // Custom Initialization
            //----------------------


            //----------------------
        }

        /// <summary>
        /// Initializes class specific fields
        /// <remarks>
        /// Use this method to initialize a Mandatory property with a default value.
        /// It will be called during construction or at deserialization time.
        /// </remarks>
        /// </summary>
        private void InitializeSpecificFields()
        {
            //----------------------
            // Field Initialization
            //----------------------

            // Each mandatory property shall be initialized to a valid default value too.


            //----------------------
        }

        #endregion
    }
}
