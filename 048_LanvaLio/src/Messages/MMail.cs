/*
 * Describes a mail with lists of to, cc and bcc strings and a subject. All three lists start
 * empty, and the copy constructor gives the copy its own lists; strings are immutable, so the copy
 * is fully independent.
 */
using System;
using LanvaLio;
using LanvaLio.Messages;
using Newtonsoft.Json;
using System.Net.Http;

namespace LanvaLio.Messages
{
    [System.Serializable]
    public class MMail : IMessage
    {
        public MMail()
        {
            this.InitializeSpecificFields();
        }

        public MMail(MMail toCopy)
        {
            // Each List constructor throws ArgumentNullException on a null source, so a null
            // recipient list on toCopy has to be replaced with an empty one before copying.
            this.Tos = new System.Collections.Generic.List<string>(toCopy.Tos);
            this.Ccs = new System.Collections.Generic.List<string>(toCopy.Ccs);
            this.Bccs = new System.Collections.Generic.List<string>(toCopy.Bccs);
            this.Subject = toCopy.Subject;
        }

        [JsonProperty(PropertyName = "tos")]
        public System.Collections.Generic.IList<string> Tos { get; set; } = new System.Collections.Generic.List<string>();

        [JsonProperty(PropertyName = "ccs")]
        public System.Collections.Generic.IList<string> Ccs { get; set; } = new System.Collections.Generic.List<string>();

        [JsonProperty(PropertyName = "bccs")]
        public System.Collections.Generic.IList<string> Bccs { get; set; } = new System.Collections.Generic.List<string>();

        [JsonProperty(PropertyName = "subject")]
        public string Subject { get; set; }

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
