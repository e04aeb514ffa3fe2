using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Type of a dashboard chart.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDashboardChartType
	{
	
		/// <summary>
		/// Workflow - To do.
		/// </summary>
		[EnumMember(Value = "WF_TO_DO")]
		WorkflowToDo,
	
		/// <summary>
		/// Workflow - To supervise.
		/// </summary>
		[EnumMember(Value = "WF_TO_SUPERVISE")]
		WorkflowToSupervise,

		/// <summary>
		/// Workflow - To monitor.
		/// </summary>
		[EnumMember(Value = "WF_TO_MONITOR")]
		WorkflowToMonitor,

		/// <summary>
		/// Basket tasks - To do.
		/// </summary>
		[EnumMember(Value = "BT_TO_DO")]
		BasketToDo,

		/// <summary>
		/// Basket tasks - To supervise.
		/// </summary>
		[EnumMember(Value = "BT_TO_SUPERVISE")]
		BasketToSupervise,

		/// <summary>
		/// Basket tasks - To monitor.
		/// </summary>
		[EnumMember(Value = "BT_TO_MONITOR")]
		BasketToMonitor

	}
}
