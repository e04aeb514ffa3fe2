using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Edit mode of an object type's search filter.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDCObjectSearchFilterEditMode
	{
	
		/// <summary>
		/// Open - Editable field with empty default value (or null).
		/// </summary>
		[EnumMember(Value = "O")]
		Open,
	
		/// <summary>
		/// Variable - Editable field with a default value.
		/// </summary>
		[EnumMember(Value = "V")]
		Variable,

		/// <summary>
		/// Mandatory - Editable field with a default value. Cannot be empty (or null).
		/// </summary>
		[EnumMember(Value = "M")]
		Mandatory,

		/// <summary>
		/// Closed - Uneditable field with a default value.
		/// </summary>
		[EnumMember(Value = "C")]
		Closed

	}
}
