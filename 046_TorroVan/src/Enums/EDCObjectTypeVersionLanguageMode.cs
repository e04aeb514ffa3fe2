using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Mode for language setting of an object type's versions.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDCObjectTypeVersionLanguageMode
	{
	
		/// <summary>
		/// Optional.
		/// </summary>
		[EnumMember(Value = "O")]
		Optional,
	
		/// <summary>
		/// Required, can only have one (1) language set.
		/// </summary>
		[EnumMember(Value = "R")]
		Required,

		/// <summary>
		/// Multiple, can have set more than one (1) language.
		/// </summary>
		[EnumMember(Value = "M")]
		Multiple

	}
}
