using System;

namespace IPSxCore
{
    /// <summary>The kind of a node of the document tree or of a project item.</summary>
    public enum ItemType
    {
        Unknown = 0,
        Root,
        Home,
        Project,
        Batch,
        Folder,
        Document,
        Page,
        Image,
        Item,
        Zone,
        Separator,
        FingerprintedDocument,
        Block,
        Child,
        Command,
        DeviceLabel,
        DocumentDefinition,
        Feedback,
        File,
        FlowHead,
        ImageDefinition,
        Indexes,
        PageDefinition,
        Pages,
        PAGEGROUP,
        PAGEPART,
        ScanDefinition,
        Selection,
        SelectionImage,
        Settings,
        Symbology,
        ZoneCollection,

        // Older names of the same kinds.
        BATCH = Batch,
        Chapter = Batch,
        FOLDER = Folder,
        DOCUMENT = Document,
        PAGE = Page,
        IMAGE = Image,
    }

    /// <summary>The colour depth or file kind of a page image.</summary>
    public enum ImageType
    {
        Unknown = 0,
        Bitonal,
        Grayscale,
        Color,
        Tiff,
        Png,
        Unreadable,
        GrayScale = Grayscale,
    }

    /// <summary>What happened to a node (Node.RaiseNodeEvent).</summary>
    public enum NodeEvent
    {
        Create,
        Created,
        Added,
        Inserted,
        Selected,
        Click,
        DblClick,
        ShowInLightTable,
    }

    /// <summary>How scanned sides are arranged into pages.</summary>
    public enum Arrangement
    {
        UsedInProject,
        Auto,
        Simplex,
    }

    public enum ProgressPhase
    {
        First,
        Processing,
        Ocr,
        PrintTicket,
    }

    public enum NodeColor
    {
        None,
        Red,
        Orange,
        Yellow,
        Green,
        Blue,
        Purple,
        Gray,
    }

    public enum ZoneStatus
    {
        None,
        Changed,
    }

    /// <summary>What Item.Serialization writes and reads of the tree.</summary>
    [Flags]
    public enum Serialization
    {
        None = 0,
        Properties = 1,
        Fields = 2,
        Images = 4,
        All = Properties | Fields | Images,
    }

    /// <summary>Where a text finder zone looks for its value, relative to the text found.</summary>
    public enum TextFinderPosition
    {
        None,
        Left,
        Right,
        Above,
        AboveLeft,
        AboveAllignedLeft,
        AboveAlignedRight,
        AboveRight,
        Below,
        BelowLeft,
        BelowAllignedLeft,
        BelowAlignedRight,
        BelowRight,
        SameLineLeft,
        SameLineRight,
    }
}

namespace IPSxCore.iDRS
{
    public enum eBookmarksMode
    {
        None = 0,
        Title = 1,
        REFERENCE = 2,
        NONE = None,
        BOOKMARK_MODE_NONE = None,
        BOOKMARK_MODE_TOC = Title,
    }

    public enum eCompressionLevel
    {
        Uncompressed = 0,
        LossLess = 1,
        LossyLossLess = 2,
        Lossy = 3,
        ecLossyLight = 4,
        IHQC_LEVEL_0_NONE = Uncompressed,
        IHQC_LEVEL_2 = LossyLossLess,
        IHQC_LEVEL_3 = Lossy,
        IHQC_LEVEL_4 = ecLossyLight,
    }
}

namespace IPSxCore.Barcodes
{
    public enum Symbology
    {
        Unknown = 0,
        AustraliaPost, Aztec, Code11, Code16K, Code39, Code39Extended, Code93, Code93Extended,
        DataBarExpanded, DataMatrix, DeutschePostIdentcode, DeutschePostLeitcode, EAN13, EAN14, EAN8,
        IATA2of5, ISBN, ISMN, ISSN, ITF14, ITF6, Interleaved2of5, ItalianPost25, MSI, MacroPdf417,
        Matrix2of5, MaxiCode, MicroPdf417, PZN, Pdf417, Pharmacode, Planet, Postnet, QR, RM4SCC,
        SCC14, SSCC18, Standard2of5, SwissPostParcel, UPCA, UPCE, VIN,
    }
}
