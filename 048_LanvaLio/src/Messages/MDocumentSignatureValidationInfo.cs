using System;
using System.Collections.Generic;
using TorroVan.Types;
using LanvaLio.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace LanvaLio.Messages
{
/// <summary>
/// DocumentSignatureValidationInfo
/// </summary>
[Serializable]
public partial class MDocumentSignatureValidationInfo : IMessage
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
	/// Validation info for each signature of the document.
	/// </summary>
	[JsonProperty(PropertyName = "signaturesValidations")]
	public IList<MSignatureValidationInfo> SignaturesValidations { get; set; } = new List<MSignatureValidationInfo>();
	/// <summary>
	/// Constructor
	/// </summary>
	public MDocumentSignatureValidationInfo()
	{
		InitializeSpecificFields();
	}
	/// <summary>
	/// Constructor
	/// </summary>
	public MDocumentSignatureValidationInfo(MDocumentSignatureValidationInfo toCopy)
	{
		// Both codes get fresh instances of their own runtime type; null stays null.
		Object = toCopy.Object != null ? (MCode)System.Activator.CreateInstance(toCopy.Object.GetType(), toCopy.Object) : null;
		Version = toCopy.Version != null ? (MCode)System.Activator.CreateInstance(toCopy.Version.GetType(), toCopy.Version) : null;
		// Only the list is new; the MSignatureValidationInfo entries are shared with the source.
		SignaturesValidations = new List<MSignatureValidationInfo>(toCopy.SignaturesValidations);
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
