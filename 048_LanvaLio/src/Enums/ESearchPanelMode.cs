using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// Specifies the persistent state of the search panel, considering that search panel can be hidden or not, can be opened or closed by default and can be closed after a search or not while a panel can be hidden.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ESearchPanelMode
    {
        /// <summary>
        /// Search box will be open by default and stays opened after the search.
        /// </summary>
        [EnumMember(Value = "SP_OPEN")]
        StateOpen = 0,

        /// <summary>
        /// Search box will be close by default and must be opened manually.
        /// </summary>
        [EnumMember(Value = "SP_CLOSED")]
        StateClosed = 1,

        /// <summary>
        /// Search box will be open by default and will be closed after the search.
        /// </summary>
        [EnumMember(Value = "SP_CLOSE_AFTER_SEARCH")]
        StateClosedAfterSearch = 2,

        /// <summary>
        /// Search box will be open by default and will be available to enter and save searches.
        /// </summary>
        [EnumMember(Value = "SP_SAVE")]
        StateSave = 3,
    }
}
