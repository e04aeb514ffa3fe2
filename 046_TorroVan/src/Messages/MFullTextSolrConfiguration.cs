namespace TorroVan.Messages
{
	using TorroVan.JsonAttributes;
	using TorroVan.LowLevel;
	using Newtonsoft.Json;
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Settings for the "solr" engine. ClientType takes one of the CLIENTTYPE values.
	/// </summary>
	[Serializable]
	public class MFullTextSolrConfiguration : MFullTextConfiguration
	{
		[JsonProperty(PropertyName = "clientType")]
		public string ClientType;
		[JsonProperty(PropertyName = "connectionURLs")]
		public IList<string> ConnectionURLs = new List<string>();
		[JsonProperty(PropertyName = "collection")]
		public MSolrCollectionCreateData Collection;
		[JsonProperty(PropertyName = "maxHits")]
		public int MaxHits;

		public MFullTextSolrConfiguration()
		{
			InitializeSpecificFields();
		}

		public MFullTextSolrConfiguration(MFullTextSolrConfiguration toCopy) : base(toCopy)
		{
			ClientType = toCopy.ClientType;
			ConnectionURLs = new List<string>(toCopy.ConnectionURLs);
			// The collection is copied through its runtime type's copy constructor, so a subclass
			// instance keeps its type. A null collection stays null.
			Collection = toCopy.Collection == null ? null : (MSolrCollectionCreateData) Activator.CreateInstance(toCopy.Collection.GetType(),toCopy.Collection);
			MaxHits = toCopy.MaxHits;
		}

		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
			// Same hit limit as Lucene. Initialize restores it.
			MaxHits = 1500;
		}

		public static readonly string CLIENTTYPE_SINGLE_HTTP = "singlehttp";
		public static readonly string CLIENTTYPE_BALANCED_HTTP = "balancedhttp";
		public static readonly string CLIENTTYPE_CLOUD = "cloud";
		public static readonly string[] ALL_CLIENTTYPE = {CLIENTTYPE_SINGLE_HTTP,CLIENTTYPE_BALANCED_HTTP,CLIENTTYPE_CLOUD};
	}
}
