using System;

namespace IdrsImage
{
    /// <summary>TIFF compressions by their TIFF tag codes (Unknown: not set).</summary>
    public enum TiffCompression : uint
    {
        Unknown = 0,
        None = 1,
        G3 = 3,
        G4 = 4,
        CcittG4 = G4,
        Lzw = 5,
        Jpeg = 7,
        PackBits = 32773,
        Zip = 32946,
    }

    public static class TiffCompressionHelper
    {
        /// <summary>The compression named (any case) or given by its code; Unknown otherwise.</summary>
        public static TiffCompression Parse(string value)
        {
            TiffCompression compression;
            if (!string.IsNullOrEmpty(value) && Enum.TryParse(value.Trim(), true, out compression)
                && (Enum.IsDefined(typeof(TiffCompression), compression)))
                return compression;
            return TiffCompression.Unknown;
        }
    }
}
