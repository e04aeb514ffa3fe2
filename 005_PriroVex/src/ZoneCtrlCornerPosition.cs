namespace PriroVex
{
    /// <summary>
    /// The corner or side of a zone a resize handle marks.
    /// </summary>
    public enum ZoneCtrlCornerPosition
    {
        TopLeft,
        TopCenter,
        TopRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        BottomLeft,
        BottomCenter,
        BottomRight,
    }
}
