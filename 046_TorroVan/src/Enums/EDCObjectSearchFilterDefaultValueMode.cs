using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Default value mode of an object type's search filter.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDCObjectSearchFilterDefaultValueMode
	{

		/// <summary>
		/// Value.
		/// </summary>
		[EnumMember(Value = "V")]
		Value,

		/// <summary>
		/// Mathematical expression.
		/// </summary>
		[EnumMember(Value = "E")]
		Expression,

	}
}
