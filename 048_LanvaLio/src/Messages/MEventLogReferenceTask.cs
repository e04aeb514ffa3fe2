using System;
using TorroVan.Types;
using LanvaLio.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace LanvaLio.Messages
{
/// <summary>
/// Information about a DC Task
/// </summary>
[Serializable]
public partial class MEventLogReferenceTask : MEventLogReference
{
	/// <summary>
	/// Constructor
	/// </summary>
	public MEventLogReferenceTask()
	{
		// Adds no fields; its class name, sent as "sdstype", marks the reference as a task.
		InitializeSpecificFields();
	}
	/// <summary>
	/// Constructor
	/// </summary>
	public MEventLogReferenceTask(MEventLogReferenceTask toCopy) : base(toCopy)
	{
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
