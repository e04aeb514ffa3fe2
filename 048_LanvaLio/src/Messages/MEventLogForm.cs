/*
 * Wraps the list of groups of an event log form for JSON exchange; copying gives a new list that
 * holds the same group objects.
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
/// Eventlog form representation
/// </summary>
[Serializable]
public partial class MEventLogForm : IMessage
{
	/// <summary>
	/// Groups
	/// </summary>
	[JsonProperty(PropertyName = "groups")]
	public IList<MEventLogFormGroup> Groups { get; set; } = new List<MEventLogFormGroup>();
	/// <summary>
	/// Constructor
	/// </summary>
	public MEventLogForm()
	{
		InitializeSpecificFields();
	}
	/// <summary>
	/// Constructor
	/// </summary>
	public MEventLogForm(MEventLogForm toCopy)
	{
		// Shallow copy: the list is new, but each MEventLogFormGroup inside is shared with the
		// original, and a null Groups throws.
		Groups = new List<MEventLogFormGroup>(toCopy.Groups);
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
