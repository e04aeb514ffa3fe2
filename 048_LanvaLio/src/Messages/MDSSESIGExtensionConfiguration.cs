using System;
using TorroVan.Types;
using LanvaLio.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace LanvaLio.Messages
{
/// <summary>
/// DSS/ESIG extension configuration.
/// </summary>
[Serializable]
public partial class MDSSESIGExtensionConfiguration : MExtensionConfiguration
{
	/// <summary>
	/// URL of TSA server to be used
	/// </summary>
	[JsonProperty(PropertyName = "tsaServer")]
	public String TsaServer { get; set; }
	/// <summary>
	/// Constructor
	/// </summary>
	public MDSSESIGExtensionConfiguration()
	{
		InitializeSpecificFields();
	}
	/// <summary>
	/// Constructor
	/// </summary>
	public MDSSESIGExtensionConfiguration(MDSSESIGExtensionConfiguration toCopy) : base(toCopy)
	{
		// The base copy constructor runs first and copies the inherited configuration, then this
		// URL string is assigned.
		TsaServer = toCopy.TsaServer;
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
