namespace PriroVex
{
    /// <summary>
    /// The patch codes a patch-code zone can draw; FxPatchcode maps each to its bar pattern.
    /// </summary>
    public enum PatchType
    {
        Type_1,
        Type_2,
        Type_3,
        Type_4,
        Type_6,
        Type_T,
    }
}
