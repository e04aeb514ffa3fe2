using WPFLocalizeExtension.Engine;

namespace CyvaTixApi {
    /// <summary>
    /// Implements the localized ArchiveFormat.
    /// </summary>
    public class ArchiveFormat {
        /// <summary>
        /// Gets or sets the ArchiveFormat.
        /// </summary>
        public ArchiveFormats Format { get; set; }

        /// <summary>
        /// Gets the technical format identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public string Id {
            // The identifier is the numeric enum value as a decimal string, so renumbering
            // ArchiveFormats changes stored identifiers.
            get { return ((int) Format).ToString(); }
        }

        /// <summary>
        /// Gets the display name of the ArchiveFormat.
        /// </summary>
        /// <value>The ArchiveFormat's display name.</value>
        public string DisplayName {
            get {
                if (Format == ArchiveFormats.Undefined) {
                    string s;
                    // A missing "Tag_None" resource leaves s null, and Substring then throws.
                    Babl.TryGetString("Tag_None", out s);
                    // skip the first character
                    return s.Substring(1);
                }
                // Every other format shows as its enum member name in upper case and is not
                // localized.
                return Format.ToString().ToUpper();
            }
        }

        /// <summary>
        /// Format stays writable after construction, so Id and DisplayName follow any later change.
        /// </summary>
        public ArchiveFormat(ArchiveFormats format) {
            Format = format;
        }
    }
}
