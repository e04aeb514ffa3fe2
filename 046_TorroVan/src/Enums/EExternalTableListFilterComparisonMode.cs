using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace TorroVan.Enums
{
	/// <summary>
	/// Values travel as two-letter codes; DbDefault ("DB") defers to the database's own comparison
	/// instead of forcing case or accent rules.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum EExternalTableListFilterComparisonMode
	{

		/// <summary>
		/// DB comparison.
		/// </summary>
		[EnumMember(Value = "DB")]
		DbDefault,

		/// <summary>
		/// Case Insensitive.
		/// </summary>
		[EnumMember(Value = "CI")]
		CaseInsensitive,

		/// <summary>
		/// Accent Insensitive.
		/// </summary>
		[EnumMember(Value = "AI")]
		AccentInsensitive

	}
}
