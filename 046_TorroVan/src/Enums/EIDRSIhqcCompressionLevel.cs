using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// IHQC compression level.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EIDRSIhqcCompressionLevel
	{

		/// <summary>
		/// Level I.
		/// </summary>
		[EnumMember(Value = "LEVEL_I")]
		LevelI,

		/// <summary>
		/// Level III.
		/// </summary>
		[EnumMember(Value = "LEVEL_III")]
		LevelIii

	}
}
