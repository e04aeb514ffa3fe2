using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Mode for the retention policy of an object type and its dependents.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDCObjectTypeRetentionMode
	{
	
		/// <summary>
		/// Forbidden - The object type's dependents don't have a retention policy.
		/// </summary>
		[EnumMember(Value = "F")]
		Forbidden,
	
		/// <summary>
		/// Optional - The object type's objects can be assigned a retention policy.
		/// </summary>
		[EnumMember(Value = "O")]
		Optional,

		/// <summary>
		/// Mandatory - The object type's objects must be assigned a retention policy.
		/// </summary>
		[EnumMember(Value = "M")]
		Mandatory

	}
}
