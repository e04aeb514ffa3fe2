using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Mode for filtering objects in long term archiving (LTA)
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDCObjectLtaObjectsSearchMode
	{

		/// <summary>
		/// All objects.
		/// </summary>
		[EnumMember(Value = "A")]
		All,

		/// <summary>
		/// LTA objects only.
		/// </summary>
		[EnumMember(Value = "L")]
		LtaOnly,

		/// <summary>
		/// Non-LTA objects only.
		/// </summary>
		[EnumMember(Value = "N")]
		NonLtaOnly,

	}
}
