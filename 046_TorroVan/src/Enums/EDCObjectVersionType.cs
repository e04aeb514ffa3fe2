using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Object version type.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDCObjectVersionType
	{

		/// <summary>
		/// Root version.
		/// </summary>
		[EnumMember(Value = "R")]
		Root,

		/// <summary>
		/// Major version.
		/// </summary>
		[EnumMember(Value = "A")]
		Major,

		/// <summary>
		/// Minor version.
		/// </summary>
		[EnumMember(Value = "I")]
		Minor,

		/// <summary>
		/// Branch version.
		/// </summary>
		[EnumMember(Value = "B")]
		Branch,

		/// <summary>
		/// Translation version.
		/// </summary>
		[EnumMember(Value = "T")]
		Translation

	}
}
