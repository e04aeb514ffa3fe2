using System;
using System.Collections.Generic;
using TorroVan.Types;
using LanvaLio.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace LanvaLio.Messages
{
/// <summary>
/// Search data for delegation list
/// </summary>
[Serializable]
public partial class MDelegationSearchCriteria : MSearchCriteria
{
	/// <summary>
	/// Operator code
	/// </summary>
	[JsonProperty(PropertyName = "operator")]
	public MCode Operator { get; set; }
	/// <summary>
	/// Operators list
	/// </summary>
	[JsonProperty(PropertyName = "operators")]
	public IList<MCode> Operators { get; set; } = new List<MCode>();
	/// <summary>
	/// Substitute operator code
	/// </summary>
	[JsonProperty(PropertyName = "substitute")]
	public MCode Substitute { get; set; }
	/// <summary>
	/// Supervisor
	/// </summary>
	[JsonProperty(PropertyName = "supervisor")]
	public MCode Supervisor { get; set; }
	/// <summary>
	/// Start date
	/// </summary>
	[JsonProperty(PropertyName = "startDate")]
	public DateTime? StartDate { get; set; }
	/// <summary>
	/// End date
	/// </summary>
	[JsonProperty(PropertyName = "endDate")]
	public DateTime? EndDate { get; set; }
	/// <summary>
	/// Creation date (minimum)
	/// </summary>
	[JsonProperty(PropertyName = "creationDateMin")]
	public DateTime? CreationDateMin { get; set; }
	/// <summary>
	/// Creation date (maximum)
	/// </summary>
	[JsonProperty(PropertyName = "creationDateMax")]
	public DateTime? CreationDateMax { get; set; }
	/// <summary>
	/// Constructor
	/// </summary>
	public MDelegationSearchCriteria()
	{
		InitializeSpecificFields();
	}
	/// <summary>
	/// Sorting SortColumn Constants
	/// </summary>
	public static class SortingSortColumn
	{
		/// <summary>
		/// Sort column values are sent as these exact upper-case strings.
		/// </summary>
		public const string Operator = "OPERATOR";
		public const string Substitute = "SUBSTITUTE";
		public const string Startdate = "STARTDATE";
		public const string Enddate = "ENDDATE";
		public const string Supervisor = "SUPERVISOR";
		public const string Creationdate = "CREATIONDATE";
	}
	/// <summary>
	/// Constructor
	/// </summary>
	public MDelegationSearchCriteria(MDelegationSearchCriteria toCopy) : base(toCopy)
	{
		Operator = toCopy.Operator != null ? (MCode)System.Activator.CreateInstance(toCopy.Operator.GetType(), toCopy.Operator) : null;
		// New list holding the same MCode elements.
		Operators = new List<MCode>(toCopy.Operators);
		Substitute = toCopy.Substitute != null ? (MCode)System.Activator.CreateInstance(toCopy.Substitute.GetType(), toCopy.Substitute) : null;
		Supervisor = toCopy.Supervisor != null ? (MCode)System.Activator.CreateInstance(toCopy.Supervisor.GetType(), toCopy.Supervisor) : null;
		// Nullable dates: null leaves that bound unset, and assignment copies the value.
		StartDate = toCopy.StartDate;
		EndDate = toCopy.EndDate;
		CreationDateMin = toCopy.CreationDateMin;
		CreationDateMax = toCopy.CreationDateMax;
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
