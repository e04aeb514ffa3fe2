using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Possible SolrClient specifications.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ESolrClientType
    {
        /// <summary>
        /// Single target using HTTP protocol. Exemple : http://localhost:8983/solr/core_page1
        /// </summary>
        [EnumMember(Value = "singlehttp")]
        SingleHttp,

        /// <summary>
        /// Round-robin style load-balancing using HTTP protocol. Exemple : http://localhost:8983/solr/core_page1_1;http://localhost:8983/solr/core_page1_2
        /// </summary>
        [EnumMember(Value = "balancedhttp")]
        BalancedHttp,

        /// <summary>
        /// Connect to a Solr Cloud instance using zookeeper node. Exemple : localhost:9983;cluster_page1;6
        /// </summary>
        [EnumMember(Value = "cloud")]
        Cloud,
    }
}
