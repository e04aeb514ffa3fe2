/*
 * Abstract base of plugin configurations; it serializes its runtime class name under the "sdstype"
 * key that its JsonConverter attribute also names.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;
using TorroVan.JsonAttributes;
using TorroVan.Messages;

namespace TorroVan.Messages
{
	[Serializable]
	/// <summary>Konfiguration eines Plugins</summary>
	[JsonConverter(typeof(JsonSubtypes), "sdstype")]
	public abstract class MPluginConfiguration : IMessage
	{
		public MPluginConfiguration()
		{
			InitializeSpecificFields();
		}
		public MPluginConfiguration(MPluginConfiguration toCopy)
		{
		}

		[JsonProperty(PropertyName = "sdstype")]
		public string SdsType {
		  // Taken from GetType().Name, e.g. "MOpenAIPluginConfiguration" for that subclass, so
		  // renaming a subclass changes the written value; with no setter it is never assigned
		  // from input.
		  get { return GetType().Name; }
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
