using System;
using TorroVan.Types;
using LanvaLio.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LanvaLio.Messages
{
/// <summary>
/// Information about a document sent to integrity
/// </summary>
[Serializable]
public partial class MEventLogReferenceSentToDataIntegrityObjects : IMessage
{
	/// <summary>
	/// Document
	/// </summary>
	[JsonProperty(PropertyName = "document")]
	public MEventLogReferenceDCObject Document { get; set; }
	/// <summary>
	/// Error
	/// </summary>
	[JsonProperty(PropertyName = "error")]
	public String Error { get; set; }
	/// <summary>
	/// Constructor
	/// </summary>
	public MEventLogReferenceSentToDataIntegrityObjects()
	{
		InitializeSpecificFields();
	}
	/// <summary>
	/// Constructor
	/// </summary>
	public MEventLogReferenceSentToDataIntegrityObjects(MEventLogReferenceSentToDataIntegrityObjects toCopy)
	{
		// Document is rebuilt as its own runtime type; the error string is shared.
		Document = toCopy.Document != null ? (MEventLogReferenceDCObject)System.Activator.CreateInstance(toCopy.Document.GetType(), toCopy.Document) : null;
		Error = toCopy.Error;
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
