/*
 * Holds a supervisor code and a substitute operator code for JSON exchange. The copy constructor
 * deep-copies both codes, while the default constructor and Initialize only run an empty field
 * setup.
 */
using System;
using TorroVan.Types;
using LanvaLio.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace LanvaLio.Messages
{
/// <summary>
/// Delegation definition substitute data
/// </summary>
[Serializable]
public partial class MDelegationDefinitionSubstituteData : IMessage
{
	/// <summary>
	/// Supervisor code
	/// </summary>
	[JsonProperty(PropertyName = "supervisor")]
	public MCode Supervisor { get; set; }
	/// <summary>
	/// Substitute operator code
	/// </summary>
	[JsonProperty(PropertyName = "oper")]
	public MCode Oper { get; set; }
	/// <summary>
	/// Constructor
	/// </summary>
	public MDelegationDefinitionSubstituteData()
	{
		InitializeSpecificFields();
	}
	/// <summary>
	/// Constructor
	/// </summary>
	public MDelegationDefinitionSubstituteData(MDelegationDefinitionSubstituteData toCopy)
	{
		// Activator builds a new object of the code's runtime type from the original, so a
		// subclass of MCode keeps its type; a null code stays null.
		Supervisor = toCopy.Supervisor != null ? (MCode)System.Activator.CreateInstance(toCopy.Supervisor.GetType(), toCopy.Supervisor) : null;
		Oper = toCopy.Oper != null ? (MCode)System.Activator.CreateInstance(toCopy.Oper.GetType(), toCopy.Oper) : null;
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
