using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Supported output formats of document rendition creation.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EIDRSOutputFormat
	{

		/// <summary>
		/// Standard PDF.
		/// </summary>
		[EnumMember(Value = "PDF")]
		Pdf,

		/// <summary>
		/// PDF/A-1a.
		/// </summary>
		[EnumMember(Value = "PDFA1A")]
		PdfA1a,

		/// <summary>
		/// PDF/A-2a.
		/// </summary>
		[EnumMember(Value = "PDFA2A")]
		PdfA2a

	}
}
