using System;
using Newtonsoft.Json;
using LanvaLio;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Configuration details about the rendition requests
	/// </summary>
	[Serializable]
	public class MRenditionRequestConfiguration : IMessage
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MRenditionRequestConfiguration" /> class.
		/// </summary>
		public MRenditionRequestConfiguration()
		{
			// A new instance starts at 24 hours for PDF transformation and 3600 seconds for
			// barcode requests.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MRenditionRequestConfiguration" /> class.
		/// </summary>
		/// <param name="toCopy">Other object to copy</param>
		public MRenditionRequestConfiguration(MRenditionRequestConfiguration toCopy)
		{
			// Both values are ints and are copied as they are. The copy constructor does not apply
			// the defaults.
			TransformToPDFTimeout = toCopy.TransformToPDFTimeout;
			BarcodeTimeout = toCopy.BarcodeTimeout;
		}

        /// <summary>
        /// Do not set from the client here.
        /// This property contains the timeout in hours for rendition requests.
        /// </summary>
        [JsonProperty(PropertyName="transformToPDFTimeout")]
        public int TransformToPDFTimeout { get; set; }

        /// <summary>
        /// Do not set from the client here.
        /// This property contains the timeout in seconds for barcode-backup requests.
        /// </summary>
        [JsonProperty(PropertyName="barcodeTimeout")]
        public int BarcodeTimeout { get; set; }

        #region private value properties
        #endregion private value properties

	    #region inner classes
	    #endregion inner classes

        #region IMessage Members

        /// <summary>
        /// Reset the instance to standard values
        /// </summary>
        public virtual void Initialize()
		{
			// Initialize restores the two timeouts to their defaults.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Which fields must be set to default values?
		/// </summary>
		private void InitializeSpecificFields()
		{
            // TransformToPDFTimeout is in hours, so 24 means one day.
            TransformToPDFTimeout = 24;
            // BarcodeTimeout is in seconds, so 3600 means one hour.
            BarcodeTimeout = 3600;
        }

		#endregion IMessage Members

	}
}
