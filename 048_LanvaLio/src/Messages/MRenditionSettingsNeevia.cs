using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Timing settings for the Neevia engine, all in milliseconds.
    /// </summary>
    [Serializable]
    public class MRenditionSettingsNeevia : IMessage
    {
        /// <summary>
        /// Poll time for Neevia (in ms).
        /// </summary>
        [JsonProperty(PropertyName = "pollTime")]
        public long PollTime { get; set; }
        /// <summary>
        /// Quiet time for Neevia (in ms).
        /// </summary>
        [JsonProperty(PropertyName = "quietTime")]
        public long QuietTime { get; set; }
        /// <summary>
        /// Timeout for Neevia (in ms).
        /// </summary>
        [JsonProperty(PropertyName = "timeout")]
        public long Timeout { get; set; }

        public MRenditionSettingsNeevia()
        {
            InitializeSpecificFields();
        }

        public MRenditionSettingsNeevia(MRenditionSettingsNeevia toCopy)
        {
            PollTime = toCopy.PollTime;
            QuietTime = toCopy.QuietTime;
            Timeout = toCopy.Timeout;
        }

        #region IMessage Implementation

        /// <summary>
        /// Resets and initializes the fields in this class.
        /// </summary>
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        #endregion

        private void InitializeSpecificFields()
        {
            // By default it polls every 2000 ms, which is 2 s, and the quiet time is 60000 ms,
            // which is 60 s.
            PollTime = 2000;
            QuietTime = 60000;
            // The timeout is -1, the same default as the IDRS timeout.
            Timeout = -1;
        }
    }
}
