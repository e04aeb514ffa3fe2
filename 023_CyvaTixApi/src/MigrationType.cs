/*
 * Migration kinds ToDb and ToFs, with None as zero and the default.
 */
namespace CyvaTixApi
{
    public enum MigrationType
    {
        None,
        ToDb,
        ToFs
    }
}
