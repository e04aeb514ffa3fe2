using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// IHQC quality factor.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EIDRSIhqcQualityFactor
	{

		/// <summary>
		/// Maximal quality.
		/// </summary>
		[EnumMember(Value = "8")]
		MaximalQuality,

		/// <summary>
		/// Very high quality.
		/// </summary>
		[EnumMember(Value = "7")]
		VeryHighQuality,

		/// <summary>
		/// High quality.
		/// </summary>
		[EnumMember(Value = "6")]
		HighQuality,

		/// <summary>
		/// Favor quality over size.
		/// </summary>
		[EnumMember(Value = "5")]
		QualityOverSize,

		/// <summary>
		/// Medium.
		/// </summary>
		[EnumMember(Value = "4")]
		MediumQuality,

		/// <summary>
		/// Favor size over quality.
		/// </summary>
		[EnumMember(Value = "3")]
		SizeOverQuality,

		/// <summary>
		/// Small size.
		/// </summary>
		[EnumMember(Value = "2")]
		SmallSize,

		/// <summary>
		/// Very small size.
		/// </summary>
		[EnumMember(Value = "1")]
		VerySmallSize,

		/// <summary>
		/// Minimal size.
		/// </summary>
		[EnumMember(Value = "0")]
		MinimalSize

	}
}
