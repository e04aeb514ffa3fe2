using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Type of an object's rendition.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDCObjectRenditionType
	{
	
		/// <summary>
		/// Primary rendition.
		/// </summary>
		[EnumMember(Value = "P")]
		Primary,
	
		/// <summary>
		/// Thumbnails.
		/// </summary>
		[EnumMember(Value = "T")]
		Thumbnails,

		/// <summary>
		/// Other.
		/// </summary>
		[EnumMember(Value = "O")]
		Other

	}
}
