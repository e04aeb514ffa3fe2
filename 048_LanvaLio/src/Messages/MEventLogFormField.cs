using System;
using TorroVan.Types;
using LanvaLio.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace LanvaLio.Messages
{
/// <summary>
/// Information for a particular field in a group
/// </summary>
[Serializable]
public partial class MEventLogFormField : MEventLogReference
{
	/// <summary>
	/// Constructor
	/// </summary>
	public MEventLogFormField()
	{
		InitializeSpecificFields();
	}
	/// <summary>
	/// Constructor
	/// </summary>
	public MEventLogFormField(MEventLogFormField toCopy) : base(toCopy)
	{
		// Id and labels come from the base copy constructor; only the value string is added here.
		Value = toCopy.Value;
	}
	/// <summary>
	/// Field value
	/// </summary>
	[JsonProperty(PropertyName = "value")]
	public String Value { get; set; }
	
	/// <inheritdoc cref="LanvaLio.Messages.IMessage.Initialize()"/>
	public override void Initialize()
	{
		base.Initialize();
		InitializeSpecificFields();
	}
	private void InitializeSpecificFields()
	{
	}
}
}
