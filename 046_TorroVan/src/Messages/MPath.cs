/*
 * Wraps a single path string; it has no default, and the copy constructor copies the same string
 * reference.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	[Serializable]

	public class MPath : IMessage
	{
		public MPath()
		{
			InitializeSpecificFields();
		}
		public MPath(MPath toCopy)
		{
            Path = toCopy.Path;
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}

		[JsonProperty(PropertyName = "path")]
		public string Path;
	}
}
