/*
 * Carries the settings for a collection: name, managed flag, shard count, replication factor and
 * per-node shard limit. Its only non-empty defaults live in InitializeSpecificFields, which both
 * the default constructor and Initialize call.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// Implements the SolrCollectionCreateData message
	/// </summary>
	[System.SerializableAttribute()]
	public partial class MSolrCollectionCreateData: IMessage
	{
		[JsonPropertyAttribute(PropertyName = "name")]
		public string Name;

		[JsonPropertyAttribute(PropertyName = "managed")]
		public bool Managed;

		[JsonPropertyAttribute(PropertyName = "numberOfShards")]
		public int NumberOfShards;

		[JsonPropertyAttribute(PropertyName = "replicationFactor")]
		public int ReplicationFactor;

		[JsonPropertyAttribute(PropertyName = "maxShardsPerNode")]
		public int MaxShardsPerNode;

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy">the instance to copy from</param>
		public MSolrCollectionCreateData(MSolrCollectionCreateData toCopy)
		{
			Name = toCopy.Name;
			Managed = toCopy.Managed;
			NumberOfShards = toCopy.NumberOfShards;
			ReplicationFactor = toCopy.ReplicationFactor;
			MaxShardsPerNode = toCopy.MaxShardsPerNode;
		}


		/// <summary>
		/// Default constructor
		/// </summary>
		public MSolrCollectionCreateData()
		{
			InitializeSpecificFields();
		}

	    /// <summary>
        /// Sets the default field values (non-collections)
        /// </summary>
        public virtual void Initialize() 
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
			// Newtonsoft.Json builds the object with the default constructor before reading
			// properties. A payload with only "name" therefore still ends up with Managed true, 2
			// shards, replication factor 1 and 1 shard per node. The copy constructor skips these
			// defaults and takes the source's values, zeros included.
			Managed = true;
			NumberOfShards = 2;
			ReplicationFactor = 1;
			MaxShardsPerNode = 1;
        }
	}
}
