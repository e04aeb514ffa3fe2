using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Default version creation mode.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDCObjectTypeVersionDefaultMode
	{
	
		/// <summary>
		/// Upload file.
		/// </summary>
		[EnumMember(Value = "U")]
		Upload,
	
		/// <summary>
		/// Enter barcode.
		/// </summary>
		[EnumMember(Value = "B")]
		Barcode,

		/// <summary>
		/// Statically link to a web location (hyperlink).
		/// </summary>
		[EnumMember(Value = "H")]
		Hyperlink,
	
		/// <summary>
		/// Start scan applet (only works with LiveCycle Workspace LCWP).
		/// </summary>
		[EnumMember(Value = "S")]
		ScanApplet,
		
		/// <summary>
		/// Copy from a template.
		/// </summary>
		[EnumMember(Value = "T")]
		Template,
		
		/// <summary>
		/// External storage.
		/// </summary>
		[EnumMember(Value = "E")]
		ExternalStorage

	}
}
