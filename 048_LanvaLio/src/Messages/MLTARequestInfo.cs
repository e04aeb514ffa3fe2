/*
 * Extends MLTARequestData with a state object, creation, start and error dates and an error text,
 * all bound to camel-case JSON names. Construction runs the base class's setup before this class's
 * own, and the copy constructor hands the inherited fields to the base copy constructor.
 */
using System;
using LanvaLio;
using LanvaLio.Messages;
using Newtonsoft.Json;
using System.Net.Http;

namespace LanvaLio.Messages
{
    [System.Serializable]
    public class MLTARequestInfo : MLTARequestData
    {
        public MLTARequestInfo()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// base(toCopy) copies Code, Object, LtaId, Transfer and Type before this body copies the
        /// fields declared here.
        /// </summary>
        public MLTARequestInfo(MLTARequestInfo toCopy) : base(toCopy)
        {
            this.State = toCopy.State != null ? (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null;
            this.CreationDate = toCopy.CreationDate;
            this.StartDate = toCopy.StartDate;
            this.ErrorDate = toCopy.ErrorDate;
            this.ErrorText = toCopy.ErrorText;
        }

        [JsonProperty(PropertyName = "state")]
        public MState State { get; set; }

        [JsonProperty(PropertyName = "creationDate")]
        public System.DateTime CreationDate { get; set; }

        [JsonProperty(PropertyName = "startDate")]
        public System.DateTime? StartDate { get; set; }

        [JsonProperty(PropertyName = "errorDate")]
        public System.DateTime? ErrorDate { get; set; }

        [JsonProperty(PropertyName = "errorText")]
        public string ErrorText { get; set; }

        public override void Initialize()
        {
            base.Initialize();
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Private rather than an override: each class calls its own InitializeSpecificFields, and
        /// Initialize reaches both through base.Initialize().
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
    }
}
