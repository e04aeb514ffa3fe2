/*
 * Wraps a single 64-bit id for JSON; other messages copy it by passing an instance to
 * Activator.CreateInstance, which reaches this copy constructor.
 */
using System;
using LanvaLio;
using LanvaLio.Messages;
using Newtonsoft.Json;
using System.Net.Http;

namespace LanvaLio.Messages
{
    [System.Serializable]
    public class MLTASEQ : IMessage
    {
        public MLTASEQ()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copies the id by value, so the copy is independent.
        /// </summary>
        public MLTASEQ(MLTASEQ toCopy)
        {
            this.Id = toCopy.Id;
        }

        [JsonProperty(PropertyName = "id")]
        public System.Int64 Id { get; set; }

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
