using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Edit mode of an object type's label, title, subject or description property.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDCObjectTypeLabelEditMode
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
