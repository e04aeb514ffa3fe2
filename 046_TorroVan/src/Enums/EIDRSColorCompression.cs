using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Compression algorithm of images with color type.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EIDRSColorCompression
	{

		/// <summary>
		/// JPEG 2000.
		/// </summary>
		[EnumMember(Value = "5")]
		Jpeg2000,

		/// <summary>
		/// JPEG.
		/// </summary>
		[EnumMember(Value = "2")]
		Jpeg

	}
}
