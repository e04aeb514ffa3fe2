/*
 * Nine layout ratios from 10 to 90 in steps of ten. JSON holds each one as its numeric string, not
 * as the member name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Layout ratio for the object information folder.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDCObjectLayoutRatio
	{

		/// <summary>
		/// Ten has the integer value 0 but is written to JSON as the string "10".
		/// </summary>
		[EnumMember(Value = "10")]
		Ten,

		[EnumMember(Value = "20")]
		Twenty,

		[EnumMember(Value = "30")]
		Thirty,

		[EnumMember(Value = "40")]
		Fourty,

		[EnumMember(Value = "50")]
		Fifty,

		[EnumMember(Value = "60")]
		Sixty,

		[EnumMember(Value = "70")]
		Seventy,

		[EnumMember(Value = "80")]
		Eighty,

		[EnumMember(Value = "90")]
		Ninety,

	}
}
