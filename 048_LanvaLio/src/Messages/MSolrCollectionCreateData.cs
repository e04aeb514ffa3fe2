using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary> Information required to create a solr collection </summary>
    [Serializable]
    public class MSolrCollectionCreateData : IMessage
    {
        #region Constructors

        /// <summary> Default constructor </summary>
        public MSolrCollectionCreateData()
        {
            // Applies the collection defaults. A copy takes the source's values instead.
            InitializeSpecificFields();
        }

        /// <summary> Copy constructor </summary>
        public MSolrCollectionCreateData(MSolrCollectionCreateData toCopy)
        {
            // All fields are values or strings, so the copy is fully independent.
            Name = toCopy.Name;
            Managed = toCopy.Managed;
            NumberOfShards = toCopy.NumberOfShards;
            ReplicationFactor = toCopy.ReplicationFactor;
            MaxShardsPerNode = toCopy.MaxShardsPerNode;
        }

        #endregion
        
        #region Public Properties

        /// <summary> Collection name </summary>
        [JsonProperty(PropertyName = "name")]
        public String Name { get; set; }

        /// <summary> Managed </summary>
        [JsonProperty(PropertyName = "managed")]
        public bool Managed { get; set; }

        /// <summary> Number of Shards </summary>
        [JsonProperty(PropertyName = "numberOfShards")]
        public int NumberOfShards { get; set; }

        /// <summary> Replication Factor </summary>
        [JsonProperty(PropertyName = "replicationFactor")]
        public int ReplicationFactor { get; set; }

        /// <summary> Max Shards Per Node </summary>
        [JsonProperty(PropertyName = "maxShardsPerNode")]
        public int MaxShardsPerNode { get; set; }

        #endregion

        #region Base Overrides

        /// <inheritdoc />
        public virtual void Initialize()
        {
            // Initialize restores the defaults below and overwrites any values already set.
            InitializeSpecificFields();
        }

        #endregion

        #region Private Functions

        private void InitializeSpecificFields()
        {
            // The defaults give 2 shards times 1 replica, which is 2 cores. With at most 1 shard
            // per node, that needs at least 2 nodes.
            Managed = true;
            NumberOfShards = 2;
            ReplicationFactor = 1;
            MaxShardsPerNode = 1;
        }

        #endregion
    }
}
