using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Computing mode of an object type's decoration image.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDCObjectTypeDecorationComputeMode
	{
	
		/// <summary>
		/// Script.
		/// </summary>
		[EnumMember(Value = "S")]
		Script,
	
		/// <summary>
		/// Binary content.
		/// </summary>
		[EnumMember(Value = "B")]
		BinaryContent

	}
}
