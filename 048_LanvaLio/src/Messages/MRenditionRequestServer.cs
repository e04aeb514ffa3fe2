using System;
using Newtonsoft.Json;
using LanvaLio;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Details about a rendition server
	/// </summary>
	[Serializable]
	public class MRenditionRequestServer : IMessage
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MRenditionRequestServer" /> class.
		/// </summary>
		public MRenditionRequestServer()
		{
			// There are no defaults. Host starts as null and Port starts at 0.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MRenditionRequestServer" /> class.
		/// </summary>
		/// <param name="toCopy">Other object to copy</param>
		public MRenditionRequestServer(MRenditionRequestServer toCopy)
		{
			// Host and Port are copied directly.
			Host = toCopy.Host;
			Port = toCopy.Port;
		}

        /// <summary>
        /// Contains the host of the server
        /// </summary>
        [JsonProperty(PropertyName="host")]
        public String Host { get; set; }

        /// <summary>
        /// Contains the port of the server
        /// </summary>
        [JsonProperty(PropertyName="port")]
        public int Port { get; set; }

        #region private value properties
        #endregion private value properties

	    #region inner classes
	    #endregion inner classes

        #region IMessage Members

        /// <summary>
        /// Reset the instance to standard values
        /// </summary>
        public virtual void Initialize()
		{
			// Resets nothing, so Host and Port keep their values.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Which fields must be set to default values?
		/// </summary>
		private void InitializeSpecificFields()
		{
		}

		#endregion IMessage Members

	}
}
