using System;
using TorroVan.Types;
using LanvaLio.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace LanvaLio.Messages
{
/// <summary>
/// Document Processing Creation Data
/// </summary>
[Serializable]
public partial class MDocumentProcessingCreateData : IMessage
{
	/// <summary>
	/// Binary data to use when processing the job. This payload should match the formats expected for each of the pages.
	/// </summary>
	[JsonProperty(PropertyName = "binary")]
	public BinaryData Binary { get; set; } = new BinaryData();
	/// <summary>
	/// Constructor
	/// </summary>
	public MDocumentProcessingCreateData()
	{
		InitializeSpecificFields();
	}
	/// <summary>
	/// Constructor
	/// </summary>
	public MDocumentProcessingCreateData(MDocumentProcessingCreateData toCopy)
	{
		// Copied through the runtime type's copy constructor, so a subclass of MCode stays that
		// subclass; a null source stays null.
		ImportChannel = toCopy.ImportChannel != null ? (MCode)System.Activator.CreateInstance(toCopy.ImportChannel.GetType(), toCopy.ImportChannel) : null;
		// Strings, and the JRaw values below, are assigned by reference rather than rebuilt, so
		// both instances share them.
		CompletionCallback = toCopy.CompletionCallback;
		// Binary is assigned by reference as well, so both instances share the same payload.
		Binary = toCopy.Binary;
		Variables = toCopy.Variables;
		BatchVariables = toCopy.BatchVariables;
	}
	/// <summary>
	/// Import channel to be used for this job.
	/// </summary>
	[JsonProperty(PropertyName = "importChannel")]
	public MCode ImportChannel { get; set; }
	/// <summary>
	/// Callback URI used to notify when all operations of the job are completed.
	/// </summary>
	[JsonProperty(PropertyName = "completionCallback")]
	public String CompletionCallback { get; set; }
	/// <summary>
	/// Variable values to control job execution. These should match the schemas for Variables defined on the processes.
	/// </summary>
	[JsonProperty(PropertyName = "variables")]
	public JRaw Variables { get; set; }
	/// <summary>
	/// Variable values to control job execution. These should match the schemas for BatchVariables defined on the processes.
	/// </summary>
	[JsonProperty(PropertyName = "batchVariables")]
	public JRaw BatchVariables { get; set; }
	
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
