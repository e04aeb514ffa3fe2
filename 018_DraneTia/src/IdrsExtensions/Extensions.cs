using IDRSNET;

namespace IdrsExtensions
{
    /// <summary>Project helpers around the OCR SDK.</summary>
    public static class Extensions
    {
        /// <summary>A quality 0..255 as the SDK's nine compression qualities.</summary>
        public static CompressionQuality ToCompressionQuality(this byte quality)
        {
            return (CompressionQuality)(1 + quality * 8 / 255);
        }
    }
}
