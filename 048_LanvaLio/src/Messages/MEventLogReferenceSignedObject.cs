using System;
using TorroVan.Types;
using LanvaLio.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace LanvaLio.Messages
{
/// <summary>
/// Information about a signed object
/// </summary>
[Serializable]
public partial class MEventLogReferenceSignedObject : IMessage
{
	/// <summary>
	/// DC Object being signed.
	/// </summary>
	[JsonProperty(PropertyName = "object")]
	public MEventLogReferenceDCObject Object { get; set; }
	/// <summary>
	/// ID of the provider that generated the signature.
	/// </summary>
	[JsonProperty(PropertyName = "provider")]
	public MCode Provider { get; set; }
	/// <summary>
	/// User requesting the sign.
	/// </summary>
	[JsonProperty(PropertyName = "user")]
	public MEventLogReferenceUser User { get; set; }
	/// <summary>
	/// Subject of the signer certificate.
	/// </summary>
	[JsonProperty(PropertyName = "signer")]
	public String Signer { get; set; }
	/// <summary>
	/// Format of the signature.
	/// </summary>
	[JsonProperty(PropertyName = "format")]
	public String Format { get; set; }
	/// <summary>
	/// Attached level for signature with timestamps.
	/// </summary>
	[JsonProperty(PropertyName = "level")]
	public String Level { get; set; }
	/// <summary>
	/// Digest algorithm of the signature.
	/// </summary>
	[JsonProperty(PropertyName = "digestAlgorithm")]
	public String DigestAlgorithm { get; set; }
	/// <summary>
	/// Type of the signing token.
	/// </summary>
	[JsonProperty(PropertyName = "tokenType")]
	public String TokenType { get; set; }
	/// <summary>
	/// Constructor
	/// </summary>
	public MEventLogReferenceSignedObject()
	{
		InitializeSpecificFields();
	}
	/// <summary>
	/// Constructor
	/// </summary>
	public MEventLogReferenceSignedObject(MEventLogReferenceSignedObject toCopy)
	{
		// Each reference object keeps its runtime type through its copy constructor; null entries
		// stay null.
		Object = toCopy.Object != null ? (MEventLogReferenceDCObject)System.Activator.CreateInstance(toCopy.Object.GetType(), toCopy.Object) : null;
		Provider = toCopy.Provider != null ? (MCode)System.Activator.CreateInstance(toCopy.Provider.GetType(), toCopy.Provider) : null;
		User = toCopy.User != null ? (MEventLogReferenceUser)System.Activator.CreateInstance(toCopy.User.GetType(), toCopy.User) : null;
		// The descriptive strings below are assigned by reference.
		Signer = toCopy.Signer;
		Format = toCopy.Format;
		Level = toCopy.Level;
		DigestAlgorithm = toCopy.DigestAlgorithm;
		TokenType = toCopy.TokenType;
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
