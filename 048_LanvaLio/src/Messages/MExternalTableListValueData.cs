using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Class MExternalTableListValueData
    /// </summary>
    [Serializable]
    public class MExternalTableListValueData : MFormFieldInfo
    {
        /// <summary>
        /// Adds nothing to the form field info it derives from. Construction runs the base defaults
        /// and then this class's empty initializer.
        /// </summary>
        public MExternalTableListValueData()
        {
            InitializeSpecificFields();

            //----------------------
            // Custom construction
            //----------------------
            //----------------------
        }

        /// <summary>
        /// All members come from the base copy constructor; this class has none of its own.
        /// </summary>
        public MExternalTableListValueData(MExternalTableListValueData toCopy) : base(toCopy)
        {
            // Copy construct members

            //----------------------
            // Copy construction
            //----------------------
            //----------------------
        }

        #region Methods

        /// <summary>
        /// Used to initialize optional properties
        /// </summary>
        public override void Initialize()
        {
            // Base defaults first, so any default defined on the form field info is applied.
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
            //----------------------
        }

        #endregion
    }
}
