using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Edit mode of an object type's attached decoration.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDCObjectTypeDecorationMode
	{
	
		/// <summary>
		/// Manual.
		/// </summary>
		[EnumMember(Value = "M")]
		Manual,
	
		/// <summary>
		/// Computed at object creation only.
		/// </summary>
		[EnumMember(Value = "C")]
		ComputedCreationOnly,

		/// <summary>
		/// Computed always.
		/// </summary>
		[EnumMember(Value = "A")]
		ComputedAlways

	}
}
