/*
 * Maps an index model field to a value type identified by a four-letter code from the TYPE
 * constants, with an optional CustomName string. ALL_TYPE gathers all 32 codes in declaration
 * order. Neither constructor sets defaults, so Type and CustomName start null on a new instance.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    [Serializable]
    public class MIndexModelFieldMapping : IMessage
    {

        /// <summary>
        /// Each code is four characters long and all 32 are distinct, so a Type value can be
        /// matched against them with plain string equality.
        /// </summary>
        public static readonly string TYPE_APPLICATION_NAME = "APPN";

        public static readonly string TYPE_ATTACHMENT_COUNT = "ATTC";

        public static readonly string TYPE_AUTHOR = "AUTH";

        public static readonly string TYPE_BODY = "BODY";

        public static readonly string TYPE_CARBONE_COPY = "CACC";

        public static readonly string TYPE_CATEGORY = "CATG";

        public static readonly string TYPE_CHARACTER_COUNT = "CHCN";

        public static readonly string TYPE_CHARACTER_COUNT_WITH_SPACE = "CHCS";

        public static readonly string TYPE_COMMENTS = "COMM";

        public static readonly string TYPE_COMPANY = "CMPY";

        public static readonly string TYPE_CONTENT_STATUS = "CTST";

        public static readonly string TYPE_CREATION_DATE = "CRDT";

        public static readonly string TYPE_EDIT_TIME = "EDTM";

        public static readonly string TYPE_KEYWORDS = "KWDS";

        public static readonly string TYPE_LAST_AUTHOR = "LAUT";

        public static readonly string TYPE_LAST_PRINTED = "LPRT";

        public static readonly string TYPE_LAST_SAVED = "LTSD";

        public static readonly string TYPE_LINE_COUNT = "LNCN";

        public static readonly string TYPE_MANAGER = "MNGR";

        public static readonly string TYPE_PAGE_COUNT = "PGCN";

        public static readonly string TYPE_PARAGRAPH_COUNT = "PFCN";

        public static readonly string TYPE_PRESENTATION_FORMAT = "PFRM";

        public static readonly string TYPE_RECIPIENTS = "RCPT";

        public static readonly string TYPE_REVISION_NUMBER = "RVNB";

        public static readonly string TYPE_SECURITY = "SECU";

        public static readonly string TYPE_SLIDE_COUNT = "SLCN";

        public static readonly string TYPE_SUBJECT = "SUBJ";

        public static readonly string TYPE_TEMPLATE = "TMPL";

        public static readonly string TYPE_TITLE = "TITL";

        public static readonly string TYPE_TO = "DSTN";

        public static readonly string TYPE_WORD_COUNT = "WDCN";

        public static readonly string TYPE_CUSTOM = "CSTM";

        /// <summary>
        /// Static readonly fields initialize in the order written, so this array must stay after
        /// all 32 constants; placed earlier, it would hold nulls. A new TYPE constant that should
        /// be listed has to be added here as well.
        /// </summary>
        public static readonly string[] ALL_TYPE = new[] {
            TYPE_APPLICATION_NAME,
            TYPE_ATTACHMENT_COUNT,
            TYPE_AUTHOR,
            TYPE_BODY,
            TYPE_CARBONE_COPY,
            TYPE_CATEGORY,
            TYPE_CHARACTER_COUNT,
            TYPE_CHARACTER_COUNT_WITH_SPACE,
            TYPE_COMMENTS,
            TYPE_COMPANY,
            TYPE_CONTENT_STATUS,
            TYPE_CREATION_DATE,
            TYPE_EDIT_TIME,
            TYPE_KEYWORDS,
            TYPE_LAST_AUTHOR,
            TYPE_LAST_PRINTED,
            TYPE_LAST_SAVED,
            TYPE_LINE_COUNT,
            TYPE_MANAGER,
            TYPE_PAGE_COUNT,
            TYPE_PARAGRAPH_COUNT,
            TYPE_PRESENTATION_FORMAT,
            TYPE_RECIPIENTS,
            TYPE_REVISION_NUMBER,
            TYPE_SECURITY,
            TYPE_SLIDE_COUNT,
            TYPE_SUBJECT,
            TYPE_TEMPLATE,
            TYPE_TITLE,
            TYPE_TO,
            TYPE_WORD_COUNT,
            TYPE_CUSTOM
        };

        [JsonProperty(PropertyName = "customName")]
        public string CustomName;

        /// <summary>
        /// This is a free string; nothing in this class checks it against ALL_TYPE, so an unknown
        /// code is kept and serialized unchanged.
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public string Type;

        public MIndexModelFieldMapping()
        {
            InitializeSpecificFields();
        }

        public MIndexModelFieldMapping(MIndexModelFieldMapping toCopy)
        {
            // Both fields are immutable strings, so the copy shares no mutable state with toCopy.
            CustomName = toCopy.CustomName;
            Type = toCopy.Type;
        }

        public virtual void Initialize()
        {
            // InitializeSpecificFields is empty, so Initialize leaves Type and CustomName
            // unchanged.
            InitializeSpecificFields(); // client fields initializations
        }

        private void InitializeSpecificFields()
        {
        }
    } // class MIndexModelFieldMapping
} // namespace TorroVan.Messages
