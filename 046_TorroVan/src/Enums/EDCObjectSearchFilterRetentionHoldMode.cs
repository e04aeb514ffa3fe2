using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Mode for filtering objects in retention periods, you can combine above searches.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDCObjectSearchFilterRetentionHoldMode
	{

		/// <summary>
		/// All objects.
		/// </summary>
		[EnumMember(Value = "A")]
		All,

		/// <summary>
		/// Objects with active retention period or under a holding procedure only.
		/// </summary>
		[EnumMember(Value = "HO")]
		HeldOnly,

		/// <summary>
		/// Non-held objects only.
		/// </summary>
		[EnumMember(Value = "HE")]
		HeldExcepted,

	}
}
