using LanvaLio.Messages;

namespace LanvaLio.Tools
{
    /// <summary>
    /// Null-safe comparisons of messages.
    /// </summary>
    public static class ComparisonTools
    {
        /// <summary>
        /// Two nulls count as equal; a null and a value never do; otherwise the codes are compared.
        /// </summary>
        public static bool AreMCodeEquals(MCode code, MCode code2)
        {
            if (code == null || code2 == null)
            {
                return code == code2;
            }

            return string.Equals(code.Code, code2.Code);
        }
    }
}
