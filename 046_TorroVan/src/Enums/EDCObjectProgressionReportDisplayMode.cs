using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Display mode for workflow task progression in the object information folder.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDCObjectProgressionReportDisplayMode
	{

		/// <summary>
		/// Daily table.
		/// </summary>
		[EnumMember(Value = "D")]
		Daily,

		/// <summary>
		/// Weekly table.
		/// </summary>
		[EnumMember(Value = "W")]
		Weekly,

		/// <summary>
		/// Monthly table.
		/// </summary>
		[EnumMember(Value = "M")]
		Monthly,

		/// <summary>
		/// Yearly table.
		/// </summary>
		[EnumMember(Value = "Y")]
		Yearly,

	}
}
