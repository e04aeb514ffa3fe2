using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Mode for document version replacement.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDCObjectTypeVersionReplacementMode
	{
	
		/// <summary>
		/// Automatic.
		/// </summary>
		[EnumMember(Value = "A")]
		Automatic,
	
		/// <summary>
		/// Manual.
		/// </summary>
		[EnumMember(Value = "M")]
		Manual

	}
}
