namespace IPSxCore
{
    /// <summary>Which pages the window's list shows (Node.PageFilter); each under both names the window uses.</summary>
    public enum PageFilter
    {
        None = 0,
        NONE = None,
        Invalid = 1,
        INVALID = Invalid,
        Deleted = 2,
        DELETE = Deleted,
        Attached = 3,
        ATTACHED = Attached,
        Added = Attached,
        HideDeleted = 4,
        HIDE_DELETE = HideDeleted,
    }

    /// <summary>The image operations the window's ribbon adds to a page definition's operation stack.</summary>
    public enum IpOperation
    {
        ContrastB, Crop, Negative, Binarize, Grayscale, ColorDropOut, AutoRotate, Rotate90, Rotate180, Rotate270,
        Deskew, Despeckle, Downscale, BlackBorderRemoval, LineRemoval, LineRemovalHorizontal, LineRemovalVertical,
        PerspectiveCorrection, RemoveDither, RemovePunchHole, Stamp, StampBarcode, StampImage,
    }
}
