using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Tree position for object linkage.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EDCObjectTreePosition
	{

		/// <summary>
		/// First child of the specified object.
		/// </summary>
		[EnumMember(Value = "FC")]
		FirstChildOf,

		/// <summary>
		/// Last child of the specified object.
		/// </summary>
		[EnumMember(Value = "LC")]
		LastChildOf,

		/// <summary>
		/// Before specified sibling under the (already defined) parent.
		/// </summary>
		[EnumMember(Value = "BS")]
		BeforeSibling,

		/// <summary>
		/// After specified sibling under the (already defined) parent.
		/// </summary>
		[EnumMember(Value = "AS")]
		AfterSibling,

		/// <summary>
		/// Labelwise sorted child of the specified object.
		/// </summary>
		[EnumMember(Value = "LS")]
		LabelSortedChildOf,

		/// <summary>
		/// Respecte the specified link order under the (already defined) parent (fallback to last child).
		/// </summary>
		[EnumMember(Value = "IO")]
		InternalOrder
		
	}
}
