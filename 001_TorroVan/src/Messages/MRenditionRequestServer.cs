using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    /// <summary>
    /// This message describe the rendition server configuration settings.
    /// </summary>
    [Serializable]
    public class MRenditionRequestServer : IMessage
    {


        /// <summary>
        /// Is the host name or ip address of the network during network interface
        /// that the rendition server listens for client requests on.
        /// </summary>
        [JsonProperty("host")]
        public String Host;

        /// <summary>
        /// Is the TCP/IP port of the rendition manager server.
        /// </summary>
        [JsonProperty("port")]
        public int Port;


        /// <summary>
        /// Default constructor.
        /// </summary>
        public MRenditionRequestServer()
        {
            // No defaults are set. Host is null and Port is 0 until they are configured.
            InitializeSpecificFields();
        }


        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">object to be copied</param>
        public MRenditionRequestServer(MRenditionRequestServer toCopy)
        {
            // Both fields are a string and an int, so a direct assignment gives an independent
            // copy.
            Host = toCopy.Host;
            Port = toCopy.Port;
        }

        /// <summary>
        /// There is nothing to reset here. Initialize() leaves Host and Port unchanged.
        /// </summary>
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
