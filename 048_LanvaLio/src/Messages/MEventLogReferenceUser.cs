/*
 * Marks an event log reference as a user with no data of its own; its inherited sdstype property
 * yields this class name, which the JsonSubtypes converter on the base uses.
 */
using System;
using TorroVan.Types;
using LanvaLio.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace LanvaLio.Messages
{
/// <summary>
/// User with reference
/// </summary>
[Serializable]
public partial class MEventLogReferenceUser : MEventLogReference
{
	/// <summary>
	/// Constructor
	/// </summary>
	public MEventLogReferenceUser()
	{
		InitializeSpecificFields();
	}
	/// <summary>
	/// Constructor
	/// </summary>
	public MEventLogReferenceUser(MEventLogReferenceUser toCopy) : base(toCopy)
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
