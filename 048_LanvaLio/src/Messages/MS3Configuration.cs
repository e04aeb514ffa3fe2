/*
 * Adds access key, secret key, endpoint URL and region settings to the engine configuration
 * inherited from MEngineConfiguration. Each one is serialized to JSON under the camel-case name
 * given on its attribute.
 */
using System;

using Newtonsoft.Json;

using LanvaLio;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
    /// MS3Configuration
    /// </summary>
    [Serializable]
    public class MS3Configuration : MEngineConfiguration
    {
        #region Constructors and Destructors
        public MS3Configuration() : base()
        {
			InitializeSpecificFields();
        }

		/// <summary>
		/// The base copy runs first. The keys and URL are immutable strings and Region is an enum,
		/// so plain assignment copies them fully.
		/// </summary>
		public MS3Configuration(MS3Configuration toCopy) : base(toCopy)
        {
			AccessKey = toCopy.AccessKey;
			SecretKey = toCopy.SecretKey;
			EndpointURL = toCopy.EndpointURL;
			Region = toCopy.Region;
        }

		#region Interfaces Implementations
		/// <summary>
		/// Resets the base first. This level's setup is empty, so AccessKey, SecretKey, EndpointURL
		/// and Region keep whatever values they held.
		/// </summary>
		public override void Initialize()
        {
			base.Initialize();
			InitializeSpecificFields();
        }
		#endregion
		#endregion

		#region Fields
		/// <summary>
		/// Access key
		/// </summary>
		[JsonProperty(PropertyName = "accessKey")]
		public string AccessKey { get; set; }

		/// <summary>
		/// Secret key
		/// </summary>
		[JsonProperty(PropertyName = "secretKey")]
		public string SecretKey { get; set; }

		/// <summary>
		/// Endpoint URL
		/// </summary>
		[JsonProperty(PropertyName = "endpointURL")]
		public string EndpointURL { get; set; }

		/// <summary>
		/// Region
		/// </summary>
		[JsonProperty(PropertyName = "region")]
		public ES3Region Region { get; set; }
		#endregion

		#region Initialization Methods
		private void InitializeSpecificFields()
        {
        }
        #endregion
	}
}
