/*
 * Configures a Solr full-text backend with a client type, connection URLs, a collection
 * description and a hit limit, added to the shared MFullTextConfiguration fields. Both the default
 * constructor and Initialize set MaxHits to 1500 after the base step. The copy constructor
 * duplicates the URL list and the collection object.
 */
using LanvaLio.Enums;
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MFullTextSolrConfiguration : MFullTextConfiguration
	{
		#region Constructors

		public MFullTextSolrConfiguration() : base()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public MFullTextSolrConfiguration(MFullTextSolrConfiguration toCopy) : base(toCopy)

		{
			this.ClientType = toCopy.ClientType;
			this.ConnectionURLs = new List<string>(toCopy.ConnectionURLs);
			// Activator.CreateInstance calls the runtime type's constructor that accepts the
			// source object, so a subclass of MSolrCollectionCreateData is copied as that same
			// subclass. A null collection stays null.
			this.Collection = toCopy.Collection == null ? null : (MSolrCollectionCreateData)Activator.CreateInstance(toCopy.Collection.GetType(), toCopy.Collection);
			this.MaxHits = toCopy.MaxHits;
		}
		#endregion


		#region Public properties

		[JsonProperty(PropertyName = "clientType")]
		public ESolrClientType ClientType { get; set; }

		[JsonProperty(PropertyName = "connectionURLs")]
		public IList<string> ConnectionURLs { get; set; } = new List<string>();

		[JsonProperty(PropertyName = "collection")]
		public MSolrCollectionCreateData Collection { get; set; }

		[JsonProperty(PropertyName = "maxHits")]
		public int MaxHits { get; set; }
		#endregion


		#region Initializations

		public override void Initialize()
		{
			base.Initialize();
			this.InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
			this.MaxHits = 1500;
		}
		#endregion
	}
}
