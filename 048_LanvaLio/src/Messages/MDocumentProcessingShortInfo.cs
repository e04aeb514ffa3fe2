using System;
using TorroVan.Types;
using LanvaLio.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace LanvaLio.Messages
{
/// <summary>
/// Document Processing Job Info
/// </summary>
[Serializable]
public partial class MDocumentProcessingShortInfo : IMessage
{
	/// <summary>
	/// Identifier for the job
	/// </summary>
	[JsonProperty(PropertyName = "id")]
	public MCode Id { get; set; }
	/// <summary>
	/// State of the job
	/// </summary>
	[JsonProperty(PropertyName = "state")]
	public MState State { get; set; }
	/// <summary>
	/// User who initiated the job
	/// </summary>
	[JsonProperty(PropertyName = "createUser")]
	public MCode CreateUser { get; set; }
	/// <summary>
	/// Timestamp for when job was initiated
	/// </summary>
	[JsonProperty(PropertyName = "createDate")]
	public DateTime CreateDate { get; set; }
	/// <summary>
	/// Constructor
	/// </summary>
	public MDocumentProcessingShortInfo()
	{
		InitializeSpecificFields();
	}
	/// <summary>
	/// Constructor
	/// </summary>
	public MDocumentProcessingShortInfo(MDocumentProcessingShortInfo toCopy)
	{
		// Each MCode or MState is rebuilt by its own runtime type's copy constructor, so that type
		// needs a constructor taking one instance.
		Id = toCopy.Id != null ? (MCode)System.Activator.CreateInstance(toCopy.Id.GetType(), toCopy.Id) : null;
		State = toCopy.State != null ? (MState)System.Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null;
		CreateUser = toCopy.CreateUser != null ? (MCode)System.Activator.CreateInstance(toCopy.CreateUser.GetType(), toCopy.CreateUser) : null;
		// DateTime is a value type, so plain assignment is already a full copy.
		CreateDate = toCopy.CreateDate;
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
