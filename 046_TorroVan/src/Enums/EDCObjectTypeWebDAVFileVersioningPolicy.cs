using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// WebDAV file versioning policy.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDCObjectTypeWebDAVFileVersioningPolicy
	{
	
		/// <summary>
		/// Minor version.
		/// </summary>
		[EnumMember(Value = "I")]
		Minor,
	
		/// <summary>
		/// Major version.
		/// </summary>
		[EnumMember(Value = "A")]
		Major,

		/// <summary>
		/// Replace existing version.
		/// </summary>
		[EnumMember(Value = "R")]
		Replace

	}
}
