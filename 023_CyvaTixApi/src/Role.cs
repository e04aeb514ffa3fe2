/*
 * Roles, with None as zero and so the default value.
 */
namespace CyvaTixApi
{
    public enum Role
    {
        None,
        Capture,
        Validation,
        Exportation
    }
}
