using System;
using TorroVan.Types;
using LanvaLio.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace LanvaLio.Messages
{
/// <summary>
/// DC Object with reference
/// </summary>
[Serializable]
public partial class MEventLogReferenceDCObject : MEventLogReference
{
	/// <summary>
	/// Constructor
	/// </summary>
	public MEventLogReferenceDCObject()
	{
		// Adds no fields; the concrete type exists so its "sdstype" name tells it apart from the
		// other references.
		InitializeSpecificFields();
	}
	/// <summary>
	/// Constructor
	/// </summary>
	public MEventLogReferenceDCObject(MEventLogReferenceDCObject toCopy) : base(toCopy)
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
