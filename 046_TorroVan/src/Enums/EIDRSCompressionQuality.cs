using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Compression quality.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EIDRSCompressionQuality
	{

		/// <summary>
		/// Minimal size.
		/// </summary>
		[EnumMember(Value = "0")]
		MinimalSize,

		/// <summary>
		/// Very small size.
		/// </summary>
		[EnumMember(Value = "1")]
		VerySmallSize,

		/// <summary>
		/// Small size.
		/// </summary>
		[EnumMember(Value = "2")]
		SmallSize,

		/// <summary>
		/// Favor size over quality.
		/// </summary>
		[EnumMember(Value = "3")]
		FavorSizeOverQuality,

		/// <summary>
		/// Medium.
		/// </summary>
		[EnumMember(Value = "4")]
		Medium,

		/// <summary>
		/// Favor quality over size.
		/// </summary>
		[EnumMember(Value = "5")]
		FavorQualityOverSize,

		/// <summary>
		/// High quality.
		/// </summary>
		[EnumMember(Value = "6")]
		HighQuality,

		/// <summary>
		/// Very high quality.
		/// </summary>
		[EnumMember(Value = "7")]
		VeryHighQuality,

		/// <summary>
		/// Maximal quality.
		/// </summary>
		[EnumMember(Value = "8")]
		MaximalQuality

	}
}
