using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	/// <summary>
	/// TextRazor Plugin Configuration
	/// </summary>
	[System.Serializable]
	public class MTextRazorPluginConfiguration : MPluginConfiguration
	{
		/// <summary>
		/// Url
		/// Url of TextRazor Api
		/// </summary>
		[JsonProperty(PropertyName = "url")]
		public string Url;

		/// <summary>
		/// Password
		/// External Services Password Key
		/// </summary>
		[JsonProperty(PropertyName = "apikey")]
		public string Apikey;


		/// <summary>
		/// Default Constructor
		/// </summary>
		public MTextRazorPluginConfiguration() : base()
		{
			// The base constructor runs first, and Url is then given its default here.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="toCopy">Message to copy</param>
		public MTextRazorPluginConfiguration(MTextRazorPluginConfiguration toCopy) : base(toCopy)
		{
			// Both values are strings, so the copy is fully independent.
			Url = toCopy.Url;
			Apikey = toCopy.Apikey;
		}

		/// <summary>
		/// Initialize the message
		/// </summary>
		public override void Initialize()
		{
			// The base reset runs first, then Url is set back to its default. Apikey keeps its
			// value.
			base.Initialize();
			InitializeSpecificFields();
		}

		/// <summary>
		/// Initialize the specific fields of message MTextRazorPluginConfiguration
		/// </summary>
		private void InitializeSpecificFields()
		{
			// This is the only non-empty default among these messages. It is applied both on
			// construction and on each Initialize call.
			Url = "https://api.textrazor.com";
		}
	}
}
