using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Computing mode of an object type's label, title, subject or description property.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDCObjectTypeLabelComputeMode
	{
	
		/// <summary>
		/// Script.
		/// </summary>
		[EnumMember(Value = "S")]
		Script,
	
		/// <summary>
		/// Index fields.
		/// </summary>
		[EnumMember(Value = "F")]
		IndexFields,

		/// <summary>
		/// Binary content.
		/// </summary>
		[EnumMember(Value = "B")]
		BinaryContent

	}
}
