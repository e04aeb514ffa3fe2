using System;
using System.Collections.Generic;
using TorroVan.Types;
using LanvaLio.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LanvaLio.Messages
{
/// <summary>
/// Abstract class for objects with reference
/// </summary>
[JsonConverter(typeof(Serialization.JsonAttributes.JsonSubtypes), "sdstype")]
[Serializable]
public abstract partial class MEventLogReference : IMessage
{
	/// <summary>
	/// Id
	/// </summary>
	[JsonProperty(PropertyName = "id")]
	public MCode Id { get; set; }
	/// <summary>
	/// Labels
	/// </summary>
	[JsonProperty(PropertyName = "labels")]
	public IList<MLocalizedString> Labels { get; set; } = new List<MLocalizedString>();
	/// <summary>
	/// Constructor
	/// </summary>
	public MEventLogReference()
	{
		InitializeSpecificFields();
	}
	/// <summary>
	/// Constructor
	/// </summary>
	public MEventLogReference(MEventLogReference toCopy)
	{
		// Id keeps its runtime type through its copy constructor; null stays null.
		Id = toCopy.Id != null ? (MCode)System.Activator.CreateInstance(toCopy.Id.GetType(), toCopy.Id) : null;
		// New list over the same localized strings.
		Labels = new List<MLocalizedString>(toCopy.Labels);
	}

	/// <summary>
	/// SDS Type (the type of the message)
	/// </summary>
	[JsonProperty(PropertyName = "sdstype")]
	public string SdsType {
		// Read-only, written as "sdstype" so the JsonSubtypes converter on this abstract class can
		// pick the concrete subclass.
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
