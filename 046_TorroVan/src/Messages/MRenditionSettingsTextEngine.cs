/*
 * Holds the font and text size for the text engine, serialized by Newtonsoft.Json under "font" and
 * "size". Font is stored as one of the short codes declared as static strings, with ALL_FONT
 * listing all eighteen, and the class does not check Font against that list. The default
 * constructor and Initialize both go through InitializeSpecificFields, which sets "RR" at size 10,
 * while the copy constructor takes both values from the source instead.
 */
namespace TorroVan.Messages
{
    using Newtonsoft.Json;
    using System;

    [Serializable()]
    public class MRenditionSettingsTextEngine : TorroVan.LowLevel.IMessage
    {
        public static readonly string FONT_TIMES_ROMAN = "TR";

        public static readonly string FONT_TIMES_BOLD = "TB";

        public static readonly string FONT_TIMES_ITALIC = "TI";

        public static readonly string FONT_TIMES_BOLD_ITALIC = "TBI";

        public static readonly string FONT_HELVETICA = "H";

        public static readonly string FONT_HELVETICA_BOLD = "HB";

        public static readonly string FONT_HELVETICA_OBLIQUE = "HO";

        public static readonly string FONT_HELVETICA_BOLD_OBLIQUE = "HBO";

        public static readonly string FONT_COURIER = "C";

        public static readonly string FONT_COURIER_BOLD = "CB";

        public static readonly string FONT_COURIER_OBLIQUE = "CO";

        public static readonly string FONT_COURIER_BOLD_OBLIQUE = "CBO";

        public static readonly string FONT_SYMBOL = "S";

        public static readonly string FONT_ZAPF_DINGBATS = "ZD";

        public static readonly string FONT_ROBOTO_BOLD = "RB";

        public static readonly string FONT_ROBOTO_BOLD_ITALIC = "RBI";

        public static readonly string FONT_ROBOTO_ITALIC = "RI";

        public static readonly string FONT_ROBOTO_REGULAR = "RR";

        /// <summary>
        /// Must stay below the eighteen code fields, because static initializers run top to bottom
        /// and moving it up would fill it with nulls.
        /// </summary>
        public static readonly string[] ALL_FONT = new string[] {
                FONT_TIMES_ROMAN,
                FONT_TIMES_BOLD,
                FONT_TIMES_ITALIC,
                FONT_TIMES_BOLD_ITALIC,
                FONT_HELVETICA,
                FONT_HELVETICA_BOLD,
                FONT_HELVETICA_OBLIQUE,
                FONT_HELVETICA_BOLD_OBLIQUE,
                FONT_COURIER,
                FONT_COURIER_BOLD,
                FONT_COURIER_OBLIQUE,
                FONT_COURIER_BOLD_OBLIQUE,
                FONT_SYMBOL,
                FONT_ZAPF_DINGBATS,
                FONT_ROBOTO_BOLD,
                FONT_ROBOTO_BOLD_ITALIC,
                FONT_ROBOTO_ITALIC,
                FONT_ROBOTO_REGULAR};

        /// <summary>
        /// police de caractères des textes affichés sur les plans à l'impression
        /// </summary>
        [JsonProperty(PropertyName = "font")]
        public string Font;

        /// <summary>
        /// taille des textes affichés sur les plans à l'impression
        /// </summary>
        [JsonProperty(PropertyName = "size")]
        public int Size;

        public MRenditionSettingsTextEngine()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Skips InitializeSpecificFields, so the copy carries the source's exact values: Font "HB"
        /// with Size 12 stays "HB" and 12 rather than reverting to "RR" and 10.
        /// </summary>
        public MRenditionSettingsTextEngine(MRenditionSettingsTextEngine toCopy)
        {
            this.Font = toCopy.Font;
            this.Size = toCopy.Size;
        }

        /// <summary>
        /// Calling this on an existing instance discards the font and size it held and puts the
        /// defaults back.
        /// </summary>
        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            // Because Newtonsoft.Json only overwrites members present in the input, JSON without a
            // "font" key leaves this default in place.
            this.Font = FONT_ROBOTO_REGULAR;
            // No unit or range check is applied, so zero or negative sizes set later pass through
            // unchanged.
            this.Size = 10;
        }
    }
}
