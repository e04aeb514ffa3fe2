/*
 * Carries a single permission value, one of the three one-letter codes in ALL_VALUE and serialized
 * to JSON as "value". Both new and re-initialized instances start at VALUE_UNSPECIFIED.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    [Serializable]
    public class MPermission : IMessage
    {

        public static readonly String VALUE_GRANT = "G";

        public static readonly String VALUE_UNSPECIFIED = "U";

        public static readonly String VALUE_DENY = "D";

        public static readonly String[] ALL_VALUE = {
            VALUE_GRANT, VALUE_UNSPECIFIED, VALUE_DENY
        };


        [JsonProperty("value")]
        public String Value;


        public MPermission()
        {
            InitializeSpecificFields();
        }


        /// <summary>
        /// Copies Value as it is and does not reset it first, so a null or unlisted code carries
        /// over to the copy.
        /// </summary>
        public MPermission(MPermission toCopy)
        {
            Value = toCopy.Value;
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            Value = VALUE_UNSPECIFIED;
        }
    }
}
