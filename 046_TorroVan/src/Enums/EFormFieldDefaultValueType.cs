using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Default value type of a mask field.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EFormFieldDefaultValueType
	{

		/// <summary>
		/// Standard.
		/// </summary>
		[EnumMember(Value = "STD")]
		Standard,

		/// <summary>
		/// Mathematical expression.
		/// </summary>
		[EnumMember(Value = "EXP")]
		Expression,

		/// <summary>
		/// Extfield url parameter.
		/// </summary>
		[EnumMember(Value = "EXT")]
		Extfield

	}
}
