using System;
using TorroVan.Types;
using LanvaLio.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LanvaLio.Messages
{
/// <summary>
/// Abstract class for transformation engine configurations.
/// </summary>
[JsonConverter(typeof(Serialization.JsonAttributes.JsonSubtypes), "sdstype")]
[Serializable]
public abstract partial class MEngineConfiguration : IMessage
{
	public MEngineConfiguration()
	{
		InitializeSpecificFields();
	}
	public MEngineConfiguration(MEngineConfiguration toCopy)
	{
	}

	/// <summary>
	/// SDS Type (the type of the message)
	/// </summary>
	[JsonProperty(PropertyName = "sdstype")]
	public string SdsType {
		// Always the concrete class name; the JsonSubtypes converter on the class is keyed on this
		// "sdstype" property.
		get { return GetType().Name; }
	}

	/// <inheritdoc cref="LanvaLio.Messages.IMessage.Initialize()"/>
		public virtual void Initialize()
	{
		InitializeSpecificFields();
	}
	private void InitializeSpecificFields()
	{
	}
}
}
