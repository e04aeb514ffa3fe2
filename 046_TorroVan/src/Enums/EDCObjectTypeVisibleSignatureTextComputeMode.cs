using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Compute mode of visible signature's text for link based version.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDCObjectTypeVisibleSignatureTextComputeMode
	{
	
		/// <summary>
		/// Default - As 'Name [Date]'.
		/// </summary>
		[EnumMember(Value = "DEF")]
		Default,
	
		/// <summary>
		/// Script.
		/// </summary>
		[EnumMember(Value = "SCR")]
		Script

	}
}
