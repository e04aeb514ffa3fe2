using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Definition file picker's comparison mode.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EFormFieldPickerComparisonMode
	{
	
		/// <summary>
		/// Case insensitive, accent insensitive.
		/// </summary>
		[EnumMember(Value = "CI_AI")]
		CiAi,
	
		/// <summary>
		/// Case insensitive, accent sensitive.
		/// </summary>
		[EnumMember(Value = "CI_AS")]
		CiAs,

		/// <summary>
		/// Case sensitive, accent insensitive.
		/// </summary>
		[EnumMember(Value = "CS_AI")]
		CsAi,

		/// <summary>
		/// Case sensitive, accent sensitive.
		/// </summary>
		[EnumMember(Value = "CS_AS")]
		CsAs

	}
}
