using System;
using System.Collections.Generic;
using TorroVan.Types;
using LanvaLio.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace LanvaLio.Messages
{
/// <summary>
/// Document Processing Job Info
/// </summary>
[Serializable]
public partial class MDocumentProcessingInfo : MDocumentProcessingShortInfo
{
	/// <summary>
	/// Additional variables provided by the process. This should match the schema for Variables defined on the process.
	/// </summary>
	[JsonProperty(PropertyName = "variables")]
	public JRaw Variables { get; set; }
	/// <summary>
	/// Pages
	/// </summary>
	[JsonProperty(PropertyName = "pages")]
	public IList<MCode> Pages { get; set; } = new List<MCode>();
	/// <summary>
	/// Constructor
	/// </summary>
	public MDocumentProcessingInfo()
	{
		// Pages starts as an empty list, so a new instance serializes "pages" as an empty array
		// rather than null.
		InitializeSpecificFields();
	}
	/// <summary>
	/// Constructor
	/// </summary>
	public MDocumentProcessingInfo(MDocumentProcessingInfo toCopy) : base(toCopy)
	{
		Variables = toCopy.Variables;
		// A new list holding the same MCode elements: adding or removing on the copy leaves the
		// source list alone, but the elements are shared.
		Pages = new List<MCode>(toCopy.Pages);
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
