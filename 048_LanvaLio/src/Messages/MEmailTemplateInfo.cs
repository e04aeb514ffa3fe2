using System;
using TorroVan.Types;
using LanvaLio.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LanvaLio.Messages
{
/// <summary>
/// Information used for e-mail creation
/// </summary>
[Serializable]
public partial class MEmailTemplateInfo : MEmailTemplateCreateData
{
	/// <summary>
	/// State
	/// </summary>
	[JsonProperty(PropertyName = "state")]
	public MState State { get; set; }
	/// <summary>
	/// Constructor
	/// </summary>
	public MEmailTemplateInfo()
	{
		InitializeSpecificFields();
	}
	/// <summary>
	/// Constructor
	/// </summary>
	public MEmailTemplateInfo(MEmailTemplateInfo toCopy) : base(toCopy)
	{
		// Rebuilt through its runtime type after the base copy of code and template data; null
		// stays null.
		State = toCopy.State != null ? (MState)System.Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null;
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
