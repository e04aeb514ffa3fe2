/*
 * Kinds of value an IPSxField can hold.
 */
namespace IPSx.Api
{
    public enum IPSxFieldType
    {
        Number,
        String,
        Boolean,
        DateTime,
    }
}
