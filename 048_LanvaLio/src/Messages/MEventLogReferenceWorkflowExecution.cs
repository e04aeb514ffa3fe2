using System;
using TorroVan.Types;
using LanvaLio.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace LanvaLio.Messages
{
/// <summary>
/// Information about a process instance
/// </summary>
[Serializable]
public partial class MEventLogReferenceWorkflowExecution : IMessage
{
	/// <summary>
	/// ID of the workflow instance
	/// </summary>
	[JsonProperty(PropertyName = "id")]
	public MCode Id { get; set; }
	/// <summary>
	/// DC Object associated with the instance.
	/// </summary>
	[JsonProperty(PropertyName = "object")]
	public MEventLogReferenceDCObject Object { get; set; }
	/// <summary>
	/// Constructor
	/// </summary>
	public MEventLogReferenceWorkflowExecution()
	{
		InitializeSpecificFields();
	}
	/// <summary>
	/// Constructor
	/// </summary>
	public MEventLogReferenceWorkflowExecution(MEventLogReferenceWorkflowExecution toCopy)
	{
		// Id and Object get new instances of their runtime types; null stays null.
		Id = toCopy.Id != null ? (MCode)System.Activator.CreateInstance(toCopy.Id.GetType(), toCopy.Id) : null;
		Object = toCopy.Object != null ? (MEventLogReferenceDCObject)System.Activator.CreateInstance(toCopy.Object.GetType(), toCopy.Object) : null;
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
