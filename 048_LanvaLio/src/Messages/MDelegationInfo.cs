using System;
using TorroVan.Types;
using LanvaLio.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace LanvaLio.Messages
{
/// <summary>
/// Delegation info. The information about already existing and active delegation
/// </summary>
[Serializable]
public partial class MDelegationInfo : MDelegationData
{
	/// <summary>
	/// Delegation code
	/// </summary>
	[JsonProperty(PropertyName = "code")]
	public MCode Code { get; set; }
	/// <summary>
	/// Supervisor
	/// </summary>
	[JsonProperty(PropertyName = "supervisor")]
	public MCode Supervisor { get; set; }
	/// <summary>
	/// Creation date
	/// </summary>
	[JsonProperty(PropertyName = "creationDate")]
	public DateTime CreationDate { get; set; }
	/// <summary>
	/// Constructor
	/// </summary>
	public MDelegationInfo()
	{
		InitializeSpecificFields();
	}
	/// <summary>
	/// Constructor
	/// </summary>
	public MDelegationInfo(MDelegationInfo toCopy) : base(toCopy)
	{
		// Base delegation data is copied first by the base constructor, then these info fields.
		Code = toCopy.Code != null ? (MCode)System.Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
		Supervisor = toCopy.Supervisor != null ? (MCode)System.Activator.CreateInstance(toCopy.Supervisor.GetType(), toCopy.Supervisor) : null;
		// DateTime is a value type, so assignment copies it fully.
		CreationDate = toCopy.CreationDate;
	}
	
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
