using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// WebDAV document mapping type.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDCObjectTypeWebDAVType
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
