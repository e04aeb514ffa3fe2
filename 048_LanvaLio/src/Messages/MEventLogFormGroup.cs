/*
 * Adds a list of fields to the id and labels inherited from MEventLogReference, forming one group
 * of an event log form.
 */
using System;
using System.Collections.Generic;
using TorroVan.Types;
using LanvaLio.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace LanvaLio.Messages
{
/// <summary>
/// Information for a particular group
/// </summary>
[Serializable]
public partial class MEventLogFormGroup : MEventLogReference
{
	/// <summary>
	/// Fields
	/// </summary>
	[JsonProperty(PropertyName = "fields")]
	public IList<MEventLogFormField> Fields { get; set; } = new List<MEventLogFormField>();
	/// <summary>
	/// Constructor
	/// </summary>
	public MEventLogFormGroup()
	{
		InitializeSpecificFields();
	}
	/// <summary>
	/// Constructor
	/// </summary>
	public MEventLogFormGroup(MEventLogFormGroup toCopy) : base(toCopy)
	{
		// Only the list is new; the field objects are shared with the original.
		Fields = new List<MEventLogFormField>(toCopy.Fields);
	}
	
	/// <inheritdoc cref="LanvaLio.Messages.IMessage.Initialize()"/>
	public override void Initialize()
	{
		// Base first, so MEventLogReference finishes its own setup before this class's fields are
		// set.
		base.Initialize();
		InitializeSpecificFields();
	}
	private void InitializeSpecificFields()
	{
	}
}
}
