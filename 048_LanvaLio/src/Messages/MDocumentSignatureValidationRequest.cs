using System;
using TorroVan.Types;
using LanvaLio.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace LanvaLio.Messages
{
/// <summary>
/// DocumentSignatureValidationRequest
/// </summary>
[Serializable]
public partial class MDocumentSignatureValidationRequest : IMessage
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
	public MDocumentSignatureValidationRequest()
	{
		InitializeSpecificFields();
	}
	/// <summary>
	/// Constructor
	/// </summary>
	public MDocumentSignatureValidationRequest(MDocumentSignatureValidationRequest toCopy)
	{
		// Object and Version get fresh instances of their runtime type; a null value stays null.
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
