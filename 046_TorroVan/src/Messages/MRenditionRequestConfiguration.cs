/*
 * Holds two integer timeout settings, set to 24 and 3600 by the constructor and set back to those
 * values by Initialize.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	[Serializable]
	/// <summary>Repräsentiert die Renditonerstellungs-Konfiguration aus der ServerConfig
    /// </summary>
    public class MRenditionRequestConfiguration : IMessage
	{
		public MRenditionRequestConfiguration()
		{
			InitializeSpecificFields();
		}
		public MRenditionRequestConfiguration(MRenditionRequestConfiguration toCopy)
		{
            // Copies the source values directly, so a copy keeps whatever timeouts the source has
            // rather than the defaults.
            TransformToPDFTimeout = toCopy.TransformToPDFTimeout;
            BarcodeTimeout = toCopy.BarcodeTimeout;
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		     TransformToPDFTimeout = 24;
		     BarcodeTimeout = 3600;
		}

		[JsonProperty(PropertyName = "transformToPDFTimeout")]
		public int TransformToPDFTimeout;

		[JsonProperty(PropertyName = "barcodeTimeout")]
		public int BarcodeTimeout;
	}
}
