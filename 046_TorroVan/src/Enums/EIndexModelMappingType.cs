namespace TorroVan.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerate index model mapping types.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EIndexModelMappingType
    {
        #region Cases

        /// <summary>
        /// Application name option.
        /// </summary>
        [EnumMember(Value = "APPN")]
        ApplicationName,

        /// <summary>
        /// Attachment count option.
        /// </summary>
        [EnumMember(Value = "ATTC")]
        AttachmentCount,

        /// <summary>
        /// Author option.
        /// </summary>
        [EnumMember(Value = "AUTH")]
        Author,

        /// <summary>
        /// Body option.
        /// </summary>
        [EnumMember(Value = "BODY")]
        Body,

        /// <summary>
        /// Carbon copy option.
        /// </summary>
        [EnumMember(Value = "CACC")]
        CarboneCopy,

        /// <summary>
        /// Category option.
        /// </summary>
        [EnumMember(Value = "CATG")]
        Category,

        /// <summary>
        /// Character count option.
        /// </summary>
        [EnumMember(Value = "CHCN")]
        CharacterCount,

        /// <summary>
        /// Character count with spaces option.
        /// </summary>
        [EnumMember(Value = "CHCS")]
        CharacterCountWithSpace,

        /// <summary>
        /// Comments option.
        /// </summary>
        [EnumMember(Value = "COMM")]
        Comments,

        /// <summary>
        /// Company option.
        /// </summary>
        [EnumMember(Value = "CMPY")]
        Company,

        /// <summary>
        /// Content status option.
        /// </summary>
        [EnumMember(Value = "CTST")]
        ContentStatus,

        /// <summary>
        /// Creation date option.
        /// </summary>
        [EnumMember(Value = "CRDT")]
        CreationDate,

        /// <summary>
        /// Edit time option.
        /// </summary>
        [EnumMember(Value = "EDTM")]
        EditTime,

        /// <summary>
        /// Keywords option.
        /// </summary>
        [EnumMember(Value = "KWDS")]
        Keywords,

        /// <summary>
        /// Last author option.
        /// </summary>
        [EnumMember(Value = "LAUT")]
        LastAuthor,

        /// <summary>
        /// Last printed option.
        /// </summary>
        [EnumMember(Value = "LPRT")]
        LastPrinted,

        /// <summary>
        /// Last saved option.
        /// </summary>
        [EnumMember(Value = "LTSD")]
        LastSaved,

        /// <summary>
        /// Line count option.
        /// </summary>
        [EnumMember(Value = "LNCN")]
        LineCount,

        /// <summary>
        /// Manager option.
        /// </summary>
        [EnumMember(Value = "MNGR")]
        Manager,

        /// <summary>
        /// Page count option.
        /// </summary>
        [EnumMember(Value = "PGCN")]
        PageCount,

        /// <summary>
        /// Paragraph count option.
        /// </summary>
        [EnumMember(Value = "PFCN")]
        ParagraphCount,

        /// <summary>
        /// Presentation format option.
        /// </summary>
        [EnumMember(Value = "PFRM")]
        PresentationFormat,

        /// <summary>
        /// Recipients option.
        /// </summary>
        [EnumMember(Value = "RCPT")]
        Recipients,

        /// <summary>
        /// Revision number option.
        /// </summary>
        [EnumMember(Value = "RVNB")]
        RevisionNumber,

        /// <summary>
        /// Security option.
        /// </summary>
        [EnumMember(Value = "SECU")]
        Security,

        /// <summary>
        /// Slide count option.
        /// </summary>
        [EnumMember(Value = "SLCN")]
        SlideCount,

        /// <summary>
        /// Subject option.
        /// </summary>
        [EnumMember(Value = "SUBJ")]
        Subject,

        /// <summary>
        /// Template option.
        /// </summary>
        [EnumMember(Value = "TMPL")]
        Template,

        /// <summary>
        /// Title option.
        /// </summary>
        [EnumMember(Value = "TITL")]
        Title,

        /// <summary>
        /// To option.
        /// </summary>
        [EnumMember(Value = "DSTN")]
        To,

        /// <summary>
        /// Word count option.
        /// </summary>
        [EnumMember(Value = "WDCN")]
        WordCount,

        /// <summary>
        /// Custom option.
        /// </summary>
        [EnumMember(Value = "CSTM")]
        Custom,

        #endregion
    }
}
