using System;
using TorroVan.Types;
using LanvaLio.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace LanvaLio.Messages
{
/// <summary>
/// DocumentSignatureSynchronizationRequest
/// </summary>
[Serializable]
public partial class MDocumentSignatureSynchronizationRequest : IMessage
{
	/// <summary>
	/// The code of the document.
	/// </summary>
	[JsonProperty(PropertyName = "object")]
	public MCode Object { get; set; }
	/// <summary>
	/// Notarized version of the document.
	/// </summary>
	[JsonProperty(PropertyName = "version")]
	public MCode Version { get; set; }
	/// <summary>
	/// Constructor
	/// </summary>
	public MDocumentSignatureSynchronizationRequest()
	{
		InitializeSpecificFields();
	}
	/// <summary>
	/// Constructor
	/// </summary>
	public MDocumentSignatureSynchronizationRequest(MDocumentSignatureSynchronizationRequest toCopy)
	{
		// Object and Version are duplicated through their runtime type, so changing the copy's
		// codes leaves the source untouched.
		Object = toCopy.Object != null ? (MCode)System.Activator.CreateInstance(toCopy.Object.GetType(), toCopy.Object) : null;
		Version = toCopy.Version != null ? (MCode)System.Activator.CreateInstance(toCopy.Version.GetType(), toCopy.Version) : null;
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
