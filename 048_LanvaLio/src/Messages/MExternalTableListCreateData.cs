using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Class MExternalTableListCreateData
    /// </summary>
    [Serializable]
    public class MExternalTableListCreateData : MExternalTableListData
    {
        /// <summary>
        /// Adds the table Code on top of the table definition. The base constructor runs first and
        /// sets its two true defaults.
        /// </summary>
        public MExternalTableListCreateData()
        {
            InitializeSpecificFields();

            //----------------------
            // Custom construction
            //----------------------

            //----------------------
        }

        /// <summary>
        /// The base definition is copied first, then Code. Code is rebuilt through its runtime
        /// type, and null stays null.
        /// </summary>
        public MExternalTableListCreateData(MExternalTableListCreateData toCopy) : base(toCopy)
        {
            // Copy construct members
            Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;

            //----------------------
            // Copy construction
            //----------------------

            //----------------------
        }

        #region Properties

        /// <summary>
        /// Code of the table
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Used to initialize optional properties
        /// </summary>
        public override void Initialize()
        {
            // Keeps the base defaults: calling Initialize resets UseCurrentDatabase and
            // UseAscendingOrder to true.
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
