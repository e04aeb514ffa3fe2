using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Mode for evolution of version translations of an object.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDCObjectTypeVersionTranslationEvolution
	{
	
		/// <summary>
		/// None evolution.
		/// </summary>
		[EnumMember(Value = "N")]
		None,
	
		/// <summary>
		/// Line evolution.
		/// </summary>
		[EnumMember(Value = "L")]
		Line

	}
}
