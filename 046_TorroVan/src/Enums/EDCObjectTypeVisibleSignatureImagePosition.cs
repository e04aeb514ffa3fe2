using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Position of visible signature's image.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDCObjectTypeVisibleSignatureImagePosition
	{
	
		/// <summary>
		/// Top.
		/// </summary>
		[EnumMember(Value = "TOP")]
		Top,
	
		/// <summary>
		/// Bottom.
		/// </summary>
		[EnumMember(Value = "BOTTOM")]
		Bottom,

		/// <summary>
		/// Left.
		/// </summary>
		[EnumMember(Value = "LEFT")]
		Left,
	
		/// <summary>
		/// Right.
		/// </summary>
		[EnumMember(Value = "RIGHT")]
		Right

	}
}
