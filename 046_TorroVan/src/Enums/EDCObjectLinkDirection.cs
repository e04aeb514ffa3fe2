using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Direction of an information folder object link.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDCObjectLinkDirection
	{

		/// <summary>
		/// Outgoing link (source object).
		/// </summary>
		[EnumMember(Value = "O")]
		Outgoing,

		/// <summary>
		/// Incoming link (target object).
		/// </summary>
		[EnumMember(Value = "I")]
		Incoming,

	}
}
