namespace PriroVex
{
    /// <summary>
    /// The axis along which FxZoneCompararer orders zones.
    /// </summary>
    public enum FxZoneCompareAxis
    {
        Horizontal,
        Vertical,
    }
}
