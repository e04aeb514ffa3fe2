using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Mode for an object type's version encryption.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDCObjectTypeVersionEncryption
	{
	
		/// <summary>
		/// Mandatory - All object versions must and will be encrypted.
		/// </summary>
		[EnumMember(Value = "Y")]
		Mandatory,
	
		/// <summary>
		/// Default yes - All object versions can be encrypted, default is yes.
		/// </summary>
		[EnumMember(Value = "+")]
		DefaultYes,

		/// <summary>
		/// Default no - All object versions can be encrypted, default is no.
		/// </summary>
		[EnumMember(Value = "-")]
		DefaultNo,

		/// <summary>
		/// Forbidden - All object versions are not encrypted.
		/// </summary>
		[EnumMember(Value = "N")]
		Forbidden

	}
}
