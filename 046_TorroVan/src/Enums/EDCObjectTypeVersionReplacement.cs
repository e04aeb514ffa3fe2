using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Mode for replacement of an object type's versions.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDCObjectTypeVersionReplacement
	{
	
		/// <summary>
		/// None.
		/// </summary>
		[EnumMember(Value = "N")]
		None,
	
		/// <summary>
		/// Working versions only.
		/// </summary>
		[EnumMember(Value = "W")]
		Working,

		/// <summary>
		/// Any version.
		/// </summary>
		[EnumMember(Value = "A")]
		All

	}
}
