/*
 * The only value type for external table list filters. JSON writes it as "VARCHAR".
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EExternalTableListFilterType
	{

		/// <summary>
		/// Varchar.
		/// </summary>
		[EnumMember(Value = "VARCHAR")]
		Varchar

	}
}
