using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

#pragma warning disable 1574

namespace TorroVan.Messages
{
    /// <summary>
    /// Full audit entry: the short entry plus free-text and structured details.
    /// </summary>
    [Serializable]
    public class MLoggingData : MLoggingShortData
    {
        /// <summary>
        /// Instantiates the object MLoggingData with default values.
        /// </summary>
        public MLoggingData()
        {
         InitializeSpecificFields();
        }
        /// <summary>
        /// Copy constructor for the object MLoggingData.
        /// </summary>
        /// <param name="toCopy">The object from which to copy all data.</param>
        public MLoggingData(MLoggingData toCopy)
            : base(toCopy)
        {

            // Detail is shared as an immutable string.
            this.Detail = toCopy.Detail;
            // Structured details are cloned through their runtime type's copy constructor; null
            // stays null.
            this.StructuredDetails = toCopy.StructuredDetails == null ? null : (MLoggingDetails)System.Activator.CreateInstance(toCopy.StructuredDetails.GetType(), toCopy.StructuredDetails);
        }
        [JsonProperty(PropertyName = "detail")]
        public string Detail;

        [JsonProperty(PropertyName = "structuredDetails")]
        public MLoggingDetails StructuredDetails;

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            // Resets the short-entry fields before this class's, which are none.
            base.Initialize();
         InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
