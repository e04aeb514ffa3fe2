using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Notepad editor type.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDCObjectNoteType
	{

		/// <summary>
		/// Text notepad editor.
		/// </summary>
		[EnumMember(Value = "N")]
		Text,

		/// <summary>
		/// Advanced PDF text editor.
		/// </summary>
		[EnumMember(Value = "I")]
		File,

		/// <summary>
		/// Advanced graphical editor.
		/// </summary>
		[EnumMember(Value = "A")]
		Graphical,

	}
}
