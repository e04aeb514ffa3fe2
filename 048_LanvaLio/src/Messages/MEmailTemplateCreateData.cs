using System;
using TorroVan.Types;
using LanvaLio.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LanvaLio.Messages
{
/// <summary>
/// Information for e-mail template creation
/// </summary>
[Serializable]
public partial class MEmailTemplateCreateData : MEmailTemplateData
{
	/// <summary>
	/// Code
	/// </summary>
	[JsonProperty(PropertyName = "code")]
	public MCode Code { get; set; }
	/// <summary>
	/// Constructor
	/// </summary>
	public MEmailTemplateCreateData()
	{
		InitializeSpecificFields();
	}
	/// <summary>
	/// Constructor
	/// </summary>
	public MEmailTemplateCreateData(MEmailTemplateCreateData toCopy) : base(toCopy)
	{
		// The base copy constructor has already copied type and localized lists; only Code is
		// handled here.
		Code = toCopy.Code != null ? (MCode)System.Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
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
