/*
 * Defines exception types for names, objects, byte buffers, bounding boxes, lists, numbers, files
 * and folders that fail a check. Each type derives from System.Exception, keeps its fixed text in
 * a private constant and hands that text to the base constructor, in some types after
 * concatenating caller arguments such as names, paths or values. None holds fields beyond that
 * constant, so the message built at construction is the only payload, and the exception type
 * itself tells the cases apart. Parameterless types carry no detail about which instance failed.
 */
using System;

namespace BRAROZO.ALRITO.Design2.Utilities.CustomExceptions
{
    /// <summary>
    /// Signals a region template name that cannot be found; the name goes in parentheses, so
    /// "Invoice" gives 'The CID RegionTemplate doesn't exist (Name: Invoice)'.
    /// </summary>
    [Serializable]
    public class CIDRegionTemplateNotExistException : Exception
    {
        #region Private member

        /// <summary>
        /// Private to this class, so every exception type here can reuse the name _ExceptionMessage
        /// without a clash.
        /// </summary>
        private const string _ExceptionMessage = "The CID RegionTemplate doesn't exist";

        #endregion Private member

        #region Public member

        /// <summary>
        /// String concatenation treats a null regionTemplateName as empty, giving 'The CID
        /// RegionTemplate doesn't exist (Name: )' instead of throwing.
        /// </summary>
        public CIDRegionTemplateNotExistException(string regionTemplateName)
            : base(_ExceptionMessage + " (Name: " + regionTemplateName + ")")
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Counterpart of the not-exist type for a duplicate region template name; the same '(Name: x)'
    /// suffix follows the fixed text.
    /// </summary>
    [Serializable]
    public class CIDRegionTemplateAlreadyExistsException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The CID RegionTemplate already exists";

        #endregion Private member

        #region Public member

        public CIDRegionTemplateAlreadyExistsException(string regionTemplateName)
            : base(_ExceptionMessage + " (Name: " + regionTemplateName + ")")
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Signals an unknown custom node; "N1" yields 'The custom node doesn't exist (Custom node
    /// name: N1)'.
    /// </summary>
    [Serializable]
    public class CustomNodeNotExistException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The custom node doesn't exist";

        #endregion Private member

        #region Public member

        public CustomNodeNotExistException(string customNodeName)
            : base(_ExceptionMessage + " (Custom node name: " + customNodeName + ")")
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Duplicate custom node; it uses the same '(Custom node name: x)' suffix as the not-exist
    /// type, so only the fixed text and the type differ.
    /// </summary>
    [Serializable]
    public class CustomNodeAlreadyExistException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The custom node already exists";

        #endregion Private member

        #region Public member

        public CustomNodeAlreadyExistException(string customNodeName)
            : base(_ExceptionMessage + " (Custom node name: " + customNodeName + ")")
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Takes no argument, so the message is exactly the constant with nothing appended.
    /// </summary>
    [Serializable]
    public class DGraphIsNullException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The DGraph is null";

        #endregion Private member

        #region Public member

        public DGraphIsNullException()
            : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// First of a triple for amount fields covering a null object, a null or empty name and an
    /// empty bounding box; each has a fixed message and no parameters.
    /// </summary>
    [Serializable]
    public class AmountFieldIsNullException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The amount field is null";

        #endregion Private member

        #region Public member

        public AmountFieldIsNullException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// One type covers both null and empty names, so the exception does not reveal which of the two
    /// was found.
    /// </summary>
    [Serializable]
    public class AmountFieldNameIsNullOrEmptyException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The amount field name is null or empty";

        #endregion Private member

        #region Public member

        public AmountFieldNameIsNullOrEmptyException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// The code that raises this decides what counts as an empty bounding box; the type only
    /// carries the fixed text.
    /// </summary>
    [Serializable]
    public class AmountFieldBoundingBoxIsEmptyException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The amount field bounding box is empty";

        #endregion Private member

        #region Public member

        public AmountFieldBoundingBoxIsEmptyException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }
    /// <summary>
    /// Null anchor point; parameterless, so the text is just the constant.
    /// </summary>
    [Serializable]
    public class AnchorPointIsNullException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The anchor point is null";

        #endregion Private member

        #region Public member

        public AnchorPointIsNullException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Name check for a single anchor point; null and empty share this one type and message.
    /// </summary>
    [Serializable]
    public class AnchorPointNameIsNullOrEmptyException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The anchor point name is null or empty";

        #endregion Private member

        #region Public member

        public AnchorPointNameIsNullOrEmptyException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// From here the anchor point types come in pairs, one for a null object and one for its null
    /// buffer, covering the list, combination list, detection parameters, configuration, and
    /// document and page lists.
    /// </summary>
    [Serializable]
    public class AnchorPointListIsNullException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The anchor point list is null";

        #endregion Private member

        #region Public member

        public AnchorPointListIsNullException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Buffer half of the list pair; its text says 'byte buffer', as does the combination list
    /// buffer, while the later buffer types say only 'buffer'.
    /// </summary>
    [Serializable]
    public class AnchorPointListBufferIsNullException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The anchor point list byte buffer is null";

        #endregion Private member

        #region Public member

        public AnchorPointListBufferIsNullException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// The combination list object is missing; its buffer counterpart follows directly.
    /// </summary>
    [Serializable]
    public class AnchorPointCombinationListIsNullException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The anchor point combination list is null";

        #endregion Private member

        #region Public member

        public AnchorPointCombinationListIsNullException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Raised for the byte buffer of the combination list, separately from the list object above.
    /// </summary>
    [Serializable]
    public class AnchorPointCombinationListBufferIsNullException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The anchor point combination list byte buffer is null";

        #endregion Private member

        #region Public member

        public AnchorPointCombinationListBufferIsNullException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// The text reads 'detection parameter object', singular, which matters when searching logs for
    /// this message.
    /// </summary>
    [Serializable]
    public class AnchorPointDetectionParametersIsNullException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The anchor point detection parameter object is null";

        #endregion Private member

        #region Public member

        public AnchorPointDetectionParametersIsNullException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Buffer counterpart of the detection parameters type; it differs from the text above only in
    /// 'buffer' versus 'object'.
    /// </summary>
    [Serializable]
    public class AnchorPointDetectionParametersBufferIsNullException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The anchor point detection parameter buffer is null";

        #endregion Private member

        #region Public member

        public AnchorPointDetectionParametersBufferIsNullException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// The configuration object is missing; it is paired with the configuration buffer type that
    /// follows.
    /// </summary>
    [Serializable]
    public class AnchorPointConfigurationIsNullException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The anchor point configuration object is null";

        #endregion Private member

        #region Public member

        public AnchorPointConfigurationIsNullException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Null configuration buffer; fixed message and no parameters, like the rest of the anchor
    /// point buffer types.
    /// </summary>
    [Serializable]
    public class AnchorPointConfigurationBufferIsNullException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The anchor point configuration buffer is null";

        #endregion Private member

        #region Public member

        public AnchorPointConfigurationBufferIsNullException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }
    
    /// <summary>
    /// Document-level anchor point list; the page-level pair below mirrors it with 'page' in place
    /// of 'document'.
    /// </summary>
    [Serializable]
    public class DocumentAnchorPointsIsNullException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The document anchor point list object is null";

        #endregion Private member

        #region Public member

        public DocumentAnchorPointsIsNullException()
            : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Buffer counterpart of the document list type; its text matches except for 'buffer' in place
    /// of 'object'.
    /// </summary>
    [Serializable]
    public class DocumentAnchorPointsBufferIsNullException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The document anchor point list buffer is null";

        #endregion Private member

        #region Public member

        public DocumentAnchorPointsBufferIsNullException()
            : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }
    
    /// <summary>
    /// Page-level list object is null; the text names 'page anchor point list object'.
    /// </summary>
    [Serializable]
    public class PageAnchorPointsIsNullException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The page anchor point list object is null";

        #endregion Private member

        #region Public member

        public PageAnchorPointsIsNullException()
            : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Page-level list buffer is null; the last of the anchor point pairs.
    /// </summary>
    [Serializable]
    public class PageAnchorPointsBufferIsNullException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The page anchor point list buffer is null";

        #endregion Private member

        #region Public member

        public PageAnchorPointsBufferIsNullException()
            : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Barcode field triple, shaped like the amount field one: null object, null or empty name,
    /// empty bounding box.
    /// </summary>
    [Serializable]
    public class BarcodeFieldIsNullException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The barcode field is null";

        #endregion Private member

        #region Public member

        public BarcodeFieldIsNullException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Null and empty barcode field names raise the same type with the same text.
    /// </summary>
    [Serializable]
    public class BarcodeFieldNameIsNullOrEmptyException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The barcode field name is null or empty";

        #endregion Private member

        #region Public member

        public BarcodeFieldNameIsNullOrEmptyException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Empty bounding box of a barcode field; the emptiness test lives with the caller.
    /// </summary>
    [Serializable]
    public class BarcodeFieldBoundingBoxIsEmptyException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The barcode field bounding box is empty";

        #endregion Private member

        #region Public member

        public BarcodeFieldBoundingBoxIsEmptyException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Block pattern search triple with the same three checks as the other field types and
    /// parameterless constructors.
    /// </summary>
    [Serializable]
    public class BlockPatternSearchIsNullException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The block pattern search is null";

        #endregion Private member

        #region Public member

        public BlockPatternSearchIsNullException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Covers both a null and an empty block pattern search name.
    /// </summary>
    [Serializable]
    public class BlockPatternSearchNameIsNullOrEmptyException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The block pattern search name is null or empty";

        #endregion Private member

        #region Public member

        public BlockPatternSearchNameIsNullOrEmptyException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Empty bounding box of a block pattern search; fixed text only.
    /// </summary>
    [Serializable]
    public class BlockPatternSearchBoundingBoxIsEmptyException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The block pattern search bounding box is empty";

        #endregion Private member

        #region Public member

        public BlockPatternSearchBoundingBoxIsEmptyException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Block pattern text element triple; its messages use the full 'block pattern text element'
    /// wording, although the default name constant is 'newTextElement1'.
    /// </summary>
    [Serializable]
    public class BlockPatternTextElementIsNullException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The block pattern text element is null";

        #endregion Private member

        #region Public member

        public BlockPatternTextElementIsNullException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Null or empty text element name; one type for both cases.
    /// </summary>
    [Serializable]
    public class BlockPatternTextElementNameIsNullOrEmptyException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The block pattern text element name is null or empty";

        #endregion Private member

        #region Public member

        public BlockPatternTextElementNameIsNullOrEmptyException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Empty bounding box for a text element; fixed message.
    /// </summary>
    [Serializable]
    public class BlockPatternTextElementBoundingBoxIsEmptyException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The block pattern text element bounding box is empty";

        #endregion Private member

        #region Public member

        public BlockPatternTextElementBoundingBoxIsEmptyException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Date field triple: null object, null or empty name, empty bounding box.
    /// </summary>
    [Serializable]
    public class DateFieldIsNullException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The date field is null";

        #endregion Private member

        #region Public member

        public DateFieldIsNullException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// One type for both null and empty date field names.
    /// </summary>
    [Serializable]
    public class DateFieldNameIsNullOrEmptyException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The date field name is null or empty";

        #endregion Private member

        #region Public member

        public DateFieldNameIsNullOrEmptyException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Empty date field bounding box; no details attached.
    /// </summary>
    [Serializable]
    public class DateFieldBoundingBoxIsEmptyException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The date field bounding box is empty";

        #endregion Private member

        #region Public member

        public DateFieldBoundingBoxIsEmptyException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Decimal field triple with the same three checks and fixed messages.
    /// </summary>
    [Serializable]
    public class DecimalFieldIsNullException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The decimal field is null";

        #endregion Private member

        #region Public member

        public DecimalFieldIsNullException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Null or empty decimal field name share this type.
    /// </summary>
    [Serializable]
    public class DecimalFieldNameIsNullOrEmptyException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The decimal field name is null or empty";

        #endregion Private member

        #region Public member

        public DecimalFieldNameIsNullOrEmptyException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Empty decimal field bounding box; fixed text only.
    /// </summary>
    [Serializable]
    public class DecimalFieldBoundingBoxIsEmptyException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The decimal field bounding box is empty";

        #endregion Private member

        #region Public member

        public DecimalFieldBoundingBoxIsEmptyException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Group zone messages speak of a 'check box group', so logs show that wording rather than the
    /// class name.
    /// </summary>
    [Serializable]
    public class GroupZoneIsNullException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The check box group is null";

        #endregion Private member

        #region Public member

        public GroupZoneIsNullException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Unlike the amount, barcode, date and other field triples, the group zone set adds a
    /// buffer-is-null type, making four types in all.
    /// </summary>
    [Serializable]
    public class GroupZoneBufferIsNullException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The check box group byte buffer is null";

        #endregion Private member

        #region Public member

        public GroupZoneBufferIsNullException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Null or empty group name; the message again says 'check box group'.
    /// </summary>
    [Serializable]
    public class GroupZoneNameIsNullOrEmptyException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The check box group name is null or empty";

        #endregion Private member

        #region Public member

        public GroupZoneNameIsNullOrEmptyException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Empty bounding box of the check box group; fixed message.
    /// </summary>
    [Serializable]
    public class GroupZoneBoundingBoxIsEmptyException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The check box group bounding box is empty";

        #endregion Private member

        #region Public member

        public GroupZoneBoundingBoxIsEmptyException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Line field triple: null object, null or empty name, empty bounding box.
    /// </summary>
    [Serializable]
    public class LineFieldIsNullException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The line field is null";

        #endregion Private member

        #region Public member

        public LineFieldIsNullException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Null and empty line field names share one type.
    /// </summary>
    [Serializable]
    public class LineFieldNameIsNullOrEmptyException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The line field name is null or empty";

        #endregion Private member

        #region Public member

        public LineFieldNameIsNullOrEmptyException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Empty line field bounding box; no details appended.
    /// </summary>
    [Serializable]
    public class LineFieldBoundingBoxIsEmptyException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The line field bounding box is empty";

        #endregion Private member

        #region Public member

        public LineFieldBoundingBoxIsEmptyException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Search area triple, matching the other field types in shape.
    /// </summary>
    [Serializable]
    public class SearchAreaIsNullException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The search area is null";

        #endregion Private member

        #region Public member

        public SearchAreaIsNullException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Covers both null and empty search area names.
    /// </summary>
    [Serializable]
    public class SearchAreaNameIsNullOrEmptyException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The search area name is null or empty";

        #endregion Private member

        #region Public member

        public SearchAreaNameIsNullOrEmptyException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Empty search area bounding box; fixed text.
    /// </summary>
    [Serializable]
    public class SearchAreaBoundingBoxIsEmptyException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The search area bounding box is empty";

        #endregion Private member

        #region Public member

        public SearchAreaBoundingBoxIsEmptyException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Table triple: null object, null or empty name, empty bounding box.
    /// </summary>
    [Serializable]
    public class TableIsNullException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The table is null";

        #endregion Private member

        #region Public member

        public TableIsNullException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// One type for both null and empty table names.
    /// </summary>
    [Serializable]
    public class TableNameIsNullOrEmptyException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The table name is null or empty";

        #endregion Private member

        #region Public member

        public TableNameIsNullOrEmptyException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Empty table bounding box; the check itself is made by the caller.
    /// </summary>
    [Serializable]
    public class TableBoundingBoxIsEmptyException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The table bounding box is empty";

        #endregion Private member

        #region Public member

        public TableBoundingBoxIsEmptyException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Table row triple, matching the table one with 'table row' in the text.
    /// </summary>
    [Serializable]
    public class TableRowIsNullException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The table row is null";

        #endregion Private member

        #region Public member

        public TableRowIsNullException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Null or empty table row name; one shared type.
    /// </summary>
    [Serializable]
    public class TableRowNameIsNullOrEmptyException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The table row name is null or empty";

        #endregion Private member

        #region Public member

        public TableRowNameIsNullOrEmptyException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Empty table row bounding box; fixed message.
    /// </summary>
    [Serializable]
    public class TableRowBoundingBoxIsEmptyException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The table row bounding box is empty";

        #endregion Private member

        #region Public member

        public TableRowBoundingBoxIsEmptyException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Message starts 'The enum value doesn't exist' and appends the type name and the namespace
    /// given.
    /// </summary>
    [Serializable]
    public class UnknownTypeException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The enum value doesn't exist";

        #endregion Private member

        #region Public member

        /// <summary>
        /// Example: ("Color", "Sample.Enums") gives 'The enum value doesn't exist (Type name: Color
        /// in NameSpace: Sample.Enums)'.
        /// </summary>
        public UnknownTypeException(string typeName, string enumNameSpace)
            : base(_ExceptionMessage + " (Type name: " + typeName + " in NameSpace: " + enumNameSpace + ")")
        {
        }

        /// <summary>
        /// Overload that inserts ' with error message: ' and errorMessage before the closing
        /// parenthesis; any null argument appears as empty text.
        /// </summary>
        public UnknownTypeException(string typeName, string enumNameSpace, string errorMessage)
            : base(_ExceptionMessage + " (Type name: " + typeName + " in NameSpace: " + enumNameSpace + " with error message: " + errorMessage + ")")
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// The path is inserted exactly as given, relative or absolute: "a.txt" gives 'The file doesn't
    /// exist (File path: a.txt)'.
    /// </summary>
    [Serializable]
    public class FileNotExistException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The file doesn't exist";

        #endregion Private member

        #region Public member

        public FileNotExistException(string filePath) : base(_ExceptionMessage + " (File path: " + filePath + ")")
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Same shape as the file type, with '(Folder path: x)' appended to the fixed text.
    /// </summary>
    [Serializable]
    public class FolderNotExistException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The folder doesn't exist";

        #endregion Private member

        #region Public member

        public FolderNotExistException(string folderPath)
            : base(_ExceptionMessage + " (Folder path: " + folderPath + ")")
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Freetext object is null; paired with the freetext buffer type below.
    /// </summary>
    [Serializable]
    public class FreetextIsNullException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The freetext is null";

        #endregion Private member

        #region Public member

        public FreetextIsNullException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Buffer counterpart of the freetext type; fixed message and no parameters.
    /// </summary>
    [Serializable]
    public class FreetextBufferIsNullException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The freetext buffer is null";

        #endregion Private member

        #region Public member

        public FreetextBufferIsNullException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Image object is null; the image buffer type follows as its pair.
    /// </summary>
    [Serializable]
    public class ImageIsNullException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The image is null";

        #endregion Private member

        #region Public member

        public ImageIsNullException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Null image buffer; raised separately from the image object check.
    /// </summary>
    [Serializable]
    public class ImageBufferIsNullException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The image buffer is null";

        #endregion Private member

        #region Public member

        public ImageBufferIsNullException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Project object is null; no argument, so the message is fixed.
    /// </summary>
    [Serializable]
    public class IXtractProjectIsNullException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The IXtract Project is null";

        #endregion Private member

        #region Public member

        public IXtractProjectIsNullException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// itemName is appended with no space before the parenthesis: "items" gives 'The list is
    /// null(Name: items)'.
    /// </summary>
    [Serializable]
    public class ListIsNullException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The list is null";

        #endregion Private member

        #region Public member

        public ListIsNullException(string itemName) : base(_ExceptionMessage + "(Name: " + itemName + ")")
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Same formatting as the null-list type: "items" gives 'The list is empty(Name: items)'.
    /// </summary>
    [Serializable]
    public class ListIsEmptyException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The list is empty";

        #endregion Private member

        #region Public member

        public ListIsEmptyException(string itemName)
            : base(_ExceptionMessage + "(Name: " + itemName + ")")
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Differs from the next type only in whether zero fails: this text says '&lt;= 0', the next
    /// '&lt; 0'.
    /// </summary>
    [Serializable]
    public class NumberValueIsZeroOrNegativeException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The value is <= 0";

        #endregion Private member

        #region Public member

        public NumberValueIsZeroOrNegativeException(string propertyName)
            : base(_ExceptionMessage + " (Property: " + propertyName + ")")
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Text says '&lt; 0', so zero is not part of this condition; the property name is appended as
    /// '(Property: x)'.
    /// </summary>
    [Serializable]
    public class NumberValueIsNegativeException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The value is < 0";

        #endregion Private member

        #region Public member

        public NumberValueIsNegativeException(string propertyName)
            : base(_ExceptionMessage + " (Property: " + propertyName + ")")
        {
        }

        #endregion Public member
    }

    [Serializable]
    public class NumberValueIsHigherThanThresholdException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The value exceeds the threshold";

        #endregion Private member

        #region Public member

        /// <summary>
        /// The arguments arrive as property, then threshold, but the message shows the threshold
        /// first: ("Width", "100") gives 'The value exceeds the threshold of 100 (Property:
        /// Width)'.
        /// </summary>
        public NumberValueIsHigherThanThresholdException(string propertyName, string thresholdValue)
            : base(_ExceptionMessage + " of " + thresholdValue + " (Property: " + propertyName + ")")
        {
        }

        /// <summary>
        /// Adds errorMessage after the property name inside the same parentheses, as ' with error
        /// message: ...'.
        /// </summary>
        public NumberValueIsHigherThanThresholdException(string propertyName, string thresholdValue, string errorMessage)
            : base(_ExceptionMessage + " of " + thresholdValue + " (Property: " + propertyName + " with error message: " + errorMessage + ")")
        {
        }

        #endregion Public member
    }

    [Serializable]
    public class NumberValueIsLowerThanThresholdException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The value is below the threshold";

        #endregion Private member

        #region Public member

        /// <summary>
        /// Mirror of the higher-than type with only the two-argument form: ("Height", "10") gives
        /// 'The value is below the threshold of 10 (Property: Height)'.
        /// </summary>
        public NumberValueIsLowerThanThresholdException(string propertyName, string thresholdValue)
            : base(_ExceptionMessage + " of " + thresholdValue + " (Property: " + propertyName + ")")
        {
        }

        #endregion Public member
    }

    [Serializable]
    public class NumberValueComparisionDetectsAnErrorException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The number value comparision detected an error";

        #endregion Private member

        #region Public member

        /// <summary>
        /// Both compared values come as strings, plus an error text: ("3", "5", "mismatch") gives
        /// '... (Values are: 3 and 5, Errormessage: mismatch)'.
        /// </summary>
        public NumberValueComparisionDetectsAnErrorException(string numberValue1, string numberValue2, string errorMessage)
            : base(_ExceptionMessage + " (Values are: " + numberValue1 + " and " + numberValue2 + ", Errormessage: " + errorMessage + ")")
        {
        }

        #endregion Public member
    }

    [Serializable]
    public class RectIsEmptyException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The rect is empty";

        #endregion Private member

        #region Public member

        /// <summary>
        /// The property name is appended in parentheses; the emptiness of the rect is judged by the
        /// caller.
        /// </summary>
        public RectIsEmptyException(string propertyName) : base(_ExceptionMessage + " (Property: " + propertyName + ")")
        {
        }

        #endregion Public member
    }

    [Serializable]
    public class ScalingOffsetParametersIsNullException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The ScalingOffsetParameters object is null";

        #endregion Private member

        #region Public member

        /// <summary>
        /// ScalingOffsetParameters object is null; paired with the buffer type below.
        /// </summary>
        public ScalingOffsetParametersIsNullException()
            : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    [Serializable]
    public class ScalingOffsetParametersBufferIsNullException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The ScalingOffsetParameters buffer is null";

        #endregion Private member

        #region Public member

        /// <summary>
        /// Buffer counterpart of the scaling offset type; fixed message only.
        /// </summary>
        public ScalingOffsetParametersBufferIsNullException()
            : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    [Serializable]
    public class StringIsNullOrEmptyException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The string is null or empty";

        #endregion Private member

        #region Public member

        /// <summary>
        /// itemName is placed in parentheses with no preceding space: "Name" gives 'The string is
        /// null or empty(Name)'.
        /// </summary>
        public StringIsNullOrEmptyException(string itemName) : base(_ExceptionMessage + "(" + itemName + ")")
        {
        }

        #endregion Public member
    }

    [Serializable]
    public class StringValueComparisionDetectsAnErrorException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The string value comparision detected an error";

        #endregion Private member

        #region Public member

        /// <summary>
        /// Same shape as the number comparison type, with two string values and an error text
        /// appended.
        /// </summary>
        public StringValueComparisionDetectsAnErrorException(string stringValue1, string stringValue2, string errorMessage)
            : base(_ExceptionMessage + " (Values are: " + stringValue1 + " and " + stringValue2 + ", Errormessage: " + errorMessage + ")")
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Single zone messages speak of a 'check box'; this one covers both null and empty names.
    /// </summary>
    [Serializable]
    public class SingleZoneNameIsNullOrEmptyException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The check box name is null or empty";

        #endregion Private member

        #region Public member

        public SingleZoneNameIsNullOrEmptyException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Null single zone; the text reads 'The check box is null'.
    /// </summary>
    [Serializable]
    public class SingleZoneIsNullException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The check box is null";

        #endregion Private member

        #region Public member

        public SingleZoneIsNullException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }

    /// <summary>
    /// Empty single zone bounding box; like the other bounding box types, the emptiness test is
    /// made where it is thrown.
    /// </summary>
    [Serializable]
    public class SingleZoneBoundingBoxIsEmptyException : Exception
    {
        #region Private member

        private const string _ExceptionMessage = "The check box bounding box is empty";

        #endregion Private member

        #region Public member

        public SingleZoneBoundingBoxIsEmptyException() : base(_ExceptionMessage)
        {
        }

        #endregion Public member
    }
}
