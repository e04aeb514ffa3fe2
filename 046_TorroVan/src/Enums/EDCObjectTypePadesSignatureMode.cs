using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Mode of PAdES conform digital signature in version creation.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDCObjectTypePadesSignatureMode
	{
	
		/// <summary>
		/// Add minor version.
		/// </summary>
		[EnumMember(Value = "AMI")]
		AddMinor,
	
		/// <summary>
		/// Add major version.
		/// </summary>
		[EnumMember(Value = "AMA")]
		AddMajor,

		/// <summary>
		/// Replace (existing version).
		/// </summary>
		[EnumMember(Value = "REP")]
		Replace

	}
}
