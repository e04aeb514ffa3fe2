using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Font info computation mode of PDF output.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EIDRSFontInfoComputation
	{

		/// <summary>
		/// None.
		/// </summary>
		[EnumMember(Value = "0")]
		None,

		/// <summary>
		/// Standard.
		/// </summary>
		[EnumMember(Value = "1")]
		Standard,

		/// <summary>
		/// Office.
		/// </summary>
		[EnumMember(Value = "2")]
		Office

	}
}
