/*
 * Tells files from directories. JSON writes them as the one-letter codes "F" and "D", not the
 * member names.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EFileSystemEntryType
	{

		/// <summary>
		/// File.
		/// </summary>
		[EnumMember(Value = "F")]
		File,

		/// <summary>
		/// Directory.
		/// </summary>
		[EnumMember(Value = "D")]
		Directory

	}
}
