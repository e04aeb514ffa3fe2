/*
 * Level of an IPSxNode within the batch, document and page hierarchy.
 */
namespace IPSx.Api
{
    public enum IPSxNodeType
    {
        Batch,
        Document,
        Page,
    }
}
