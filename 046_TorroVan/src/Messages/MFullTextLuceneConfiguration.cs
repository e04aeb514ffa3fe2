namespace TorroVan.Messages
{
	using TorroVan.JsonAttributes;
	using TorroVan.LowLevel;
	using Newtonsoft.Json;
	using System;

	/// <summary>
	/// Settings for the "lucene" engine, with a hit limit and the leading-wildcard switch.
	/// </summary>
	[Serializable]
	public class MFullTextLuceneConfiguration : MFullTextConfiguration
	{
		[JsonProperty(PropertyName = "indexStore")]
		public string IndexStore;
		[JsonProperty(PropertyName = "maxHits")]
		public int MaxHits;
		[JsonProperty(PropertyName = "allowsLeadingWildcard")]
		public bool AllowsLeadingWildcard;

		public MFullTextLuceneConfiguration()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copies the values as they are and does not apply the defaults.
		/// </summary>
		public MFullTextLuceneConfiguration(MFullTextLuceneConfiguration toCopy) : base(toCopy)
		{
			IndexStore = toCopy.IndexStore;
			MaxHits = toCopy.MaxHits;
			AllowsLeadingWildcard = toCopy.AllowsLeadingWildcard;
		}

		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
			// Both the constructor and Initialize apply these, so a reset sets MaxHits back to
			// 1500.
			MaxHits = 1500;
			AllowsLeadingWildcard = false;
		}
	}
}
