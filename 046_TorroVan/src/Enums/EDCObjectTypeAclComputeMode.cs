using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Compute mode of an object type's authorization definition.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDCObjectTypeAclComputeMode
	{

		/// <summary>
		/// Script.
		/// </summary>
		[EnumMember(Value = "S")]
		Script,

		/// <summary>
		/// Inherited from parent object type.
		/// </summary>
		[EnumMember(Value = "I")]
		Inherit,

		/// <summary>
		/// Default.
		/// </summary>
		[EnumMember(Value = "D")]
		Default,

		/// <summary>
		/// Built from index fields.
		/// </summary>
		[EnumMember(Value = "F")]
		IndexFields,

	}
}
