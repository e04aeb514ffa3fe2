using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Mode for evolution of version numbers of an object.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDCObjectTypeVersionNumberEvolution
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
		Line,

		/// <summary>
		/// Tree evolution.
		/// </summary>
		[EnumMember(Value = "T")]
		Tree

	}
}
