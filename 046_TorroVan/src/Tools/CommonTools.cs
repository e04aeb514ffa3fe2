/*
 * Holds shared constants: the property name and protocol prefix for TorroVan links, lists of file
 * extensions grouped by Office application, human-readable labels for document and message
 * metadata, and help locations. Every member is static readonly, so the values are fixed when the
 * type is initialized and are read directly without an instance.
 */
namespace TorroVan.Tools
{
    /// <summary>
    /// The extension arrays hold lowercase names without a leading dot, so a value taken from
    /// Path.GetExtension has to lose its dot and be lowered before it can match an entry. Marking
    /// an array readonly fixes only the reference; its elements can still be reassigned, and that
    /// would change them for every reader.
    /// </summary>
    public class CommonTools
    {
        /// <summary>
        ///   Attribute that describes a TorroVan local or remote location.
        /// </summary>
        public static readonly string TORROVAN_LINK_PROP = "TorroVanLink";

        /// <summary>
        ///   TorroVan protocol marker.
        /// </summary>
        public static readonly string TORROVAN_PROTOCOL = "torrovan:";

        /// <summary>
        ///   Common MS Excel extensions.
        /// </summary>
        public static readonly string[] EXCEL_EXTENSION =
        {
            "xls", "xtl", "csv", "xlw", "wk4", "wk3", "wk1", "wks", "wql", "dbf",
            "dif", "slk", "xla", "xlsx", "xlsm", "xlsb", "mht", "mhtml", "xltx", "xltm", "xlam"
        };

        /// <summary>
        ///   Common MS Word extensions.
        /// </summary>
        public static readonly string[] WORD_EXTENSION = { "docx", "rtd", "txt", "dot", "wps", "doc", "docm", "dotx", "dotm" };

        /// <summary>
        ///   Common MS PowerPoint extensions.
        /// </summary>
        public static readonly string[] POWERPOINT_EXTENSION =
        {
            "ppt", "pps", "pot", "ppa", "pptx",
            "pptm", "potx", "potm", "ppsm", "ppam"
        };

        /// <summary>
        ///   Common MS Outlook extensions.
        /// </summary>
        public static readonly string[] OUTLOOK_EXTENSION = { "msg", "eml" };

        /// <summary>
        ///   Common MS Project extensions.
        /// </summary>
        public static readonly string[] PROPJECT_EXTENSION = { "mpp", "mpd", "mpt", "mpw", "mpx" };

        /// <summary>
        ///   Common MS Visio extensions.
        /// </summary>
        public static readonly string[] VISIO_EXTENSION =
        {
            "vsd", "vdx", "vss", "vsx", "vst", "vtx", "vsw",
            "vdw",
            "vsdx", "vsdm",
            "vssx", "vssm",
            "vstx", "vstm"
        };

        #region DOC EXTRACTOR
        /// <summary>
        /// Each value is human-readable English text rather than a code, so editing a string
        /// changes the wording without touching the constant name used in code.
        /// </summary>
        public static readonly string TYPE_APPLICATION_NAME = "Application name";
        public static readonly string TYPE_AUTHOR = "Author";
        public static readonly string TYPE_CATEGORY = "Category";
        public static readonly string TYPE_CHARACTER_COUNT = "Number of characters";
        /// <summary>
        /// The two character-count labels differ only by the parenthesised suffix.
        /// </summary>
        public static readonly string TYPE_CHARACTER_COUNT_WITH_SPACE = "Number of characters (with spaces)";
        public static readonly string TYPE_COMMENTS = "Comments";
        public static readonly string TYPE_COMPANY = "Company";
        public static readonly string TYPE_CONTENT_STATUS = "Content status";
        public static readonly string TYPE_CREATION_DATE = "Creation date";
        public static readonly string TYPE_EDIT_TIME = "Total editing time";
        public static readonly string TYPE_KEYWORDS = "Keywords";
        public static readonly string TYPE_LAST_AUTHOR = "Last author";
        public static readonly string TYPE_LAST_PRINTED = "Last Print date";
        public static readonly string TYPE_LAST_SAVED = "Last save time";
        public static readonly string TYPE_LINE_COUNT = "Number of lines";
        public static readonly string TYPE_MANAGER = "Manager";
        public static readonly string TYPE_PAGE_COUNT = "Number of pages";
        public static readonly string TYPE_PARAGRAPH_COUNT = "Number of paragraphs";
        /// <summary>
        /// The label text is only "Format", shorter than the constant name suggests.
        /// </summary>
        public static readonly string TYPE_PRESENTATION_FORMAT = "Format";
        public static readonly string TYPE_REVISION_NUMBER = "Revision number";
        public static readonly string TYPE_SECURITY = "Security";
        public static readonly string TYPE_SLIDE_COUNT = "Number of slides";
        public static readonly string TYPE_TEMPLATE = "Template";
        public static readonly string TYPE_WORD_COUNT = "Number of words";
        public static readonly string TYPE_SUBJECT = "Subject";
        public static readonly string TYPE_TITLE = "Title";

        /// <summary>
        /// The labels from here on describe mail messages, such as recipients and attachments,
        /// rather than Office document properties.
        /// </summary>
        public static readonly string TYPE_RECIPIENTS = "Recipients";
        public static readonly string TYPE_ATTACHMENT_COUNT = "Number of attachment";
        public static readonly string TYPE_CARBONE_COPY = "Carbone copy";
        public static readonly string TYPE_BODY = "Body";
        public static readonly string TYPE_TO = "To";
        #endregion DOC EXTRACTOR

        #region HELPS
        /// <summary>
        /// Both help locations share one base path and differ only in their last segment.
        /// </summary>
        public static readonly string HELP_OFFICE_URL = "https://docs.example/10.x/user/office/";
        public static readonly string HELP_DBEXTRACTOR_URL = "https://docs.example/10.x/user/dbextractor/";
        /// <summary>
        /// A fixed marker written as a name in percent signs inside braces; it is not a language
        /// code, and nothing in this class replaces it.
        /// </summary>
        public static readonly string DUMMY_HELP_LANGUAGE = "{%LANGUAGE%}";
        #endregion HELPS
    }
}
