using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Compression algorithm of images with bitonal color type.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EIDRSBitonalCompression
	{

		/// <summary>
		/// JBIG2.
		/// </summary>
		[EnumMember(Value = "6")]
		Jbig2,

		/// <summary>
		/// Tiff.
		/// </summary>
		[EnumMember(Value = "0")]
		Tiff

	}
}
