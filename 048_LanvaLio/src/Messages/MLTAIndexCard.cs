/*
 * Holds an index card as a list of index groups under the "groups" property; the copy constructor
 * gives the copy its own list of the same group objects.
 */
using System;
using LanvaLio;
using LanvaLio.Messages;
using Newtonsoft.Json;
using System.Net.Http;

namespace LanvaLio.Messages
{
    [System.Serializable]
    public class MLTAIndexCard : IMessage
    {
        public MLTAIndexCard()
        {
            this.InitializeSpecificFields();
        }

        public MLTAIndexCard(MLTAIndexCard toCopy)
        {
            // Throws ArgumentNullException if toCopy.Groups was set to null.
            this.Groups = new System.Collections.Generic.List<MLTAIndexGroup>(toCopy.Groups);
        }

        [JsonProperty(PropertyName = "groups")]
        public System.Collections.Generic.IList<MLTAIndexGroup> Groups { get; set; } = new System.Collections.Generic.List<MLTAIndexGroup>();

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
