using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Mode for filtering objects in a replacement process.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDCObjectReplacedObjectsSearchMode
	{

		/// <summary>
		/// All objects.
		/// </summary>
		[EnumMember(Value = "A")]
		All,

		/// <summary>
		/// Replaced objects only.
		/// </summary>
		[EnumMember(Value = "R")]
		ReplacedOnly,

		/// <summary>
		/// Non replaced objects only.
		/// </summary>
		[EnumMember(Value = "N")]
		NonReplacedOnly,

	}
}
