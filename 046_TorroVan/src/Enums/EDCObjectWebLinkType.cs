using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Web link type.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDCObjectWebLinkType
	{
		
		/// <summary>
		/// Application link.
		/// </summary>
		[EnumMember(Value = "A")]
		Application,

		/// <summary>
		/// Direct link.
		/// </summary>
		[EnumMember(Value = "D")]
		Direct,

		/// <summary>
		/// Binary link.
		/// </summary>
		[EnumMember(Value = "O")]
		Binary,

		/// <summary>
		/// Temporary link.
		/// </summary>
		[EnumMember(Value = "T")]
		Temporary

	}
}
