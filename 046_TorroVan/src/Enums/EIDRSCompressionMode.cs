using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Compression mode supported by a document rendition engine.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EIDRSCompressionMode
	{

		/// <summary>
		/// 'None'.
		/// </summary>
		[EnumMember(Value = "N")]
		None,

		/// <summary>
		/// 'JPEG'.
		/// </summary>
		[EnumMember(Value = "J")]
		Jpeg,

		/// <summary>
		/// 'JPEG 2000'.
		/// </summary>
		[EnumMember(Value = "2")]
		Jpeg2000,

		/// <summary>
		/// 'IHQC'.
		/// </summary>
		[EnumMember(Value = "I")]
		Ihqc

	}
}
