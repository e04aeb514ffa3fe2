using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Mode of sending emails with object information.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDCObjectMailSendMode
	{

		/// <summary>
		/// Object deep link.
		/// </summary>
		[EnumMember(Value = "object_link")]
		ObjectLink,

		/// <summary>
		/// Object overview.
		/// </summary>
		[EnumMember(Value = "object_overview")]
		ObjectOverview,

		/// <summary>
		/// Integrated rendition.
		/// </summary>
		[EnumMember(Value = "rendition_attachment")]
		RenditionAttachment,

		/// <summary>
		/// Standard rendition link.
		/// </summary>
		[EnumMember(Value = "rendition_standard_link")]
		RenditionStandardLink,

		/// <summary>
		/// Temporary rendition link.
		/// </summary>
		[EnumMember(Value = "rendition_temporary_link")]
		RenditionTemporaryLink,

	}
}
