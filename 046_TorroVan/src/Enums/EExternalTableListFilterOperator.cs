/*
 * Two text-match operators for external table list filters. JSON carries them as the uppercase
 * strings shown on each member.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EExternalTableListFilterOperator
	{

		/// <summary>
		/// Contains.
		/// </summary>
		[EnumMember(Value = "CONTAINS")]
		Contains,

		/// <summary>
		/// Starts with.
		/// </summary>
		[EnumMember(Value = "STARTS_WITH")]
		StartsWith

	}
}
