using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Search bar mode of a dashboard widgets panel.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDashboardSearchBarMode
	{

		/// <summary>
		/// Quick search bar (unlimited list filter bars).
		/// </summary>
		[EnumMember(Value = "Q")]
		Quick,

		/// <summary>
		/// Fulltext search bar (single list fulltext bar).
		/// </summary>
		[EnumMember(Value = "F")]
		Fulltext,

		/// <summary>
		/// Label search bar.
		/// </summary>
		[EnumMember(Value = "L")]
		Label,

		/// <summary>
		/// None.
		/// </summary>
		[EnumMember(Value = "N")]
		None

	}
}
