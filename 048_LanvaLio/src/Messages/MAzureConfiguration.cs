/*
 * Engine configuration for Azure that carries an account name, an account key and an endpoint URL
 * on top of the base engine settings.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages {

	#region MAzureConfiguration

	[System.Serializable]
	public class MAzureConfiguration : MEngineConfiguration {

		public MAzureConfiguration() {

			InitializeSpecificFields();
		}
		
		public MAzureConfiguration(MAzureConfiguration toCopy) : base(toCopy) {
			
			// All three values are strings, so assignment copies them fully. Nothing here checks
			// that they are set or well formed.
			AccountName = toCopy.AccountName;
			AccountKey = toCopy.AccountKey;
			UrlEndpoint = toCopy.UrlEndpoint;
		}
		
		[JsonProperty(PropertyName = "accountName")]
		public string AccountName { get; set; }

		[JsonProperty(PropertyName = "accountKey")]
		public string AccountKey { get; set; }

		[JsonProperty(PropertyName = "urlEndpoint")]
		public string UrlEndpoint { get; set; }
		
		public override void Initialize() {
			
			base.Initialize();
			InitializeSpecificFields();
		}
		
		private void InitializeSpecificFields() {
		}
		
	}

	#endregion MAzureConfiguration
}
