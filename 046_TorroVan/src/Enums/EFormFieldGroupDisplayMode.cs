using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Display mode of a mask field group.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EFormFieldGroupDisplayMode
	{
	
		/// <summary>
		/// Open.
		/// </summary>
		[EnumMember(Value = "O")]
		Open,
	
		/// <summary>
		/// Open if data.
		/// </summary>
		[EnumMember(Value = "D")]
		OpenIfData,

		/// <summary>
		/// Closed.
		/// </summary>
		[EnumMember(Value = "C")]
		Closed

	}
}
