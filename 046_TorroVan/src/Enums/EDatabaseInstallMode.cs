using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Installation mode of a database version.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDatabaseInstallMode
	{
	
		/// <summary>
		/// Simple mode.
		/// </summary>
		[EnumMember(Value = "S")]
		Simple,
	
		/// <summary>
		/// Advanced mode.
		/// </summary>
		[EnumMember(Value = "A")]
		Advanced,

		/// <summary>
		/// Expert mode.
		/// </summary>
		[EnumMember(Value = "E")]
		Expert

	}
}
