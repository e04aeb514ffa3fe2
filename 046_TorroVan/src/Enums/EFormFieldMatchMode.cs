using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Match mode of a mask field.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EFormFieldMatchMode
	{
	
		/// <summary>
		/// Start.
		/// </summary>
		[EnumMember(Value = "S")]
		Start,
	
		/// <summary>
		/// Content.
		/// </summary>
		[EnumMember(Value = "C")]
		Content,

		/// <summary>
		/// Content words.
		/// </summary>
		[EnumMember(Value = "W")]
		ContentWords

	}
}
