using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace LanvaLio.Enums
{
    /// <summary>
    /// The text engine supported internal fonts names
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ETextEngineFont
    {
        /// <summary>
        /// Times Roman
        /// </summary>
        [EnumMember(Value = "TR")]
        TimesRoman,

        /// <summary>
        /// Times Bold
        /// </summary>
        [EnumMember(Value = "TB")]
        TimesBold,

        /// <summary>
        /// Times Italic
        /// </summary>
        [EnumMember(Value = "TI")]
        TimesItalic,

        /// <summary>
        /// Times Bold Italic
        /// </summary>
        [EnumMember(Value = "TBI")]
        TimesBoldItalic,

        /// <summary>
        /// Helvetica
        /// </summary>
        [EnumMember(Value = "H")]
        Helvetica,

        /// <summary>
        /// Helvetica Bold
        /// </summary>
        [EnumMember(Value = "HB")]
        HelveticaBold,

        /// <summary>
        /// Helvetica Oblique
        /// </summary>
        [EnumMember(Value = "HO")]
        HelveticaOblique,

        /// <summary>
        /// Helvetica Bold Oblique
        /// </summary>
        [EnumMember(Value = "HBO")]
        HelveticaBoldOblique,

        /// <summary>
        /// Courier
        /// </summary>
        [EnumMember(Value = "C")]
        Courier,

        /// <summary>
        /// Courier Bold
        /// </summary>
        [EnumMember(Value = "CB")]
        CourierBold,

        /// <summary>
        /// Courier Oblique
        /// </summary>
        [EnumMember(Value = "CO")]
        CourierOblique,

        /// <summary>
        /// Courier Bold Oblique
        /// </summary>
        [EnumMember(Value = "CBO")]
        CourierBoldOblique,

        /// <summary>
        /// Symbol
        /// </summary>
        [EnumMember(Value = "S")]
        Symbol,

        /// <summary>
        /// ZapfDingbats
        /// </summary>
        [EnumMember(Value = "ZD")]
        ZapfDingbats,

        /// <summary>
        /// Roboto Bold Font
        /// </summary>
        [EnumMember(Value = "RB")]
        RobotoBold,

        /// <summary>
        /// Roboto BoldItalic Font
        /// </summary>
        [EnumMember(Value = "RBI")]
        RobotoBoldItalic,

        /// <summary>
        /// Roboto Italic
        /// </summary>
        [EnumMember(Value = "RI")]
        RobotoItalic,

        /// <summary>
        /// Roboto Regular
        /// </summary>
        [EnumMember(Value = "RR")]
        RobotoRegular,
    }
}
