/*
 * Holds a host string and a port integer for a rendition worker; with no defaults, a new instance
 * has Host null and Port 0, and Initialize leaves both unchanged.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	[Serializable]
	/// <summary>Repräsentiert die Adresse des NeeviaWorkers, an den die RenditionRequests geschikt werden</summary>
	public class MRenditionRequestServer : IMessage
	{
		public MRenditionRequestServer()
		{
			InitializeSpecificFields();
		}
		public MRenditionRequestServer(MRenditionRequestServer toCopy)
		{
            Host = toCopy.Host;
            Port = toCopy.Port;
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}

		[JsonProperty(PropertyName = "host")]
		public string Host;

		[JsonProperty(PropertyName = "port")]
		public int Port;
	}
}
