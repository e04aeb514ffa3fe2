/*
 * Carries barcode settings: an on/off flag, an identifier string and an optional expiration time.
 * Both the constructor and Initialize reset Active to false.
 */
using System;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MDatabaseBarcodeOptions : IMessage
	{
		[JsonProperty(PropertyName = "active")]
		public bool Active { get; set; }

		[JsonProperty(PropertyName = "universalIdentifier")]
		public string UniversalIdentifier { get; set; }

		/// <summary>
		/// Nullable, so an absent or null JSON value stays null rather than becoming 0.
		/// InitializeSpecificFields leaves it untouched.
		/// </summary>
		[JsonProperty(PropertyName = "expirationTime")]
		public int? ExpirationTime { get; set; }

		public MDatabaseBarcodeOptions()
		{
			InitializeSpecificFields();
		}

		public MDatabaseBarcodeOptions(MDatabaseBarcodeOptions toCopy)
		{
			Active = toCopy.Active;
			UniversalIdentifier = toCopy.UniversalIdentifier;
			ExpirationTime = toCopy.ExpirationTime;
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
			Active = false;
		}
	}
}
