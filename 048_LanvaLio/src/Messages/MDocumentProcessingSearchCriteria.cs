using System;
using TorroVan.Types;
using LanvaLio.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace LanvaLio.Messages
{
/// <summary>
/// Document Processing Job Search Criteria
/// </summary>
[Serializable]
public partial class MDocumentProcessingSearchCriteria : MSearchCriteria
{
	/// <summary>
	/// Sorting SortColumn Constants
	/// </summary>
	public static class SortingSortColumn
	{
		/// <summary>
		/// Sort column values are sent as these exact upper-case strings.
		/// </summary>
		public const string Id = "ID";
		public const string CreationDate = "CREATION_DATE";
	}
	/// <summary>
	/// Job ids to search
	/// </summary>
	[JsonProperty(PropertyName = "job")]
	public MCode Job { get; set; }
	/// <summary>
	/// Constructor
	/// </summary>
	public MDocumentProcessingSearchCriteria()
	{
		InitializeSpecificFields();
	}
	/// <summary>
	/// Constructor
	/// </summary>
	public MDocumentProcessingSearchCriteria(MDocumentProcessingSearchCriteria toCopy) : base(toCopy)
	{
		// Creates the same runtime type as the source Job through its copy constructor; a null Job
		// stays null.
		Job = toCopy.Job != null ? (MCode)System.Activator.CreateInstance(toCopy.Job.GetType(), toCopy.Job) : null;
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
