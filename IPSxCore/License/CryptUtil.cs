namespace IPSxCore
{
    /// <summary>
    /// Turns the encoded licence keys of the OCR SDK written in the code into the keys the SDK
    /// takes. The product's decoding is not rebuilt here: no key comes out (null), so the SDK
    /// refuses its modules and extensions and the licence check stays in force.
    /// </summary>
    public static class CryptUtil
    {
        public static string DecodeLicense(string encoded)
        {
            return null;
        }
    }
}
