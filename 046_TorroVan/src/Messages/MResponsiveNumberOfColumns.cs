/*
 * Holds six integer column counts serialized under the keys "xs", "s", "m", "l", "xl" and "xxl",
 * with no defaults and no checks.
 */
namespace TorroVan.Messages
{
    using Newtonsoft.Json;
    using System;

    [Serializable()]
    public class MResponsiveNumberOfColumns : TorroVan.LowLevel.IMessage
    {
        [JsonProperty(PropertyName = "xs")]
        public int Xs;
        
        [JsonProperty(PropertyName = "s")]
        public int S;
        
        [JsonProperty(PropertyName = "m")]
        public int M;
        
        [JsonProperty(PropertyName = "l")]
        public int L;
        
        [JsonProperty(PropertyName = "xl")]
        public int Xl;
        
        [JsonProperty(PropertyName = "xxl")]
        public int Xxl;

        /// <summary>
        /// All six counts start at 0 since nothing assigns them, so JSON that leaves out a key
        /// yields 0 for that field.
        /// </summary>
        public MResponsiveNumberOfColumns()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copies the six ints by value, so the copy and the source change independently.
        /// </summary>
        public MResponsiveNumberOfColumns(MResponsiveNumberOfColumns toCopy)
        {
            this.Xs = toCopy.Xs;
            this.S = toCopy.S;
            this.M = toCopy.M;
            this.L = toCopy.L;
            this.Xl = toCopy.Xl;
            this.Xxl = toCopy.Xxl;
        }

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
