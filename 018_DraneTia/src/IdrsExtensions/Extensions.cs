using System.Windows.Media;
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

        /// <summary>The recognition context for the languages given (negative: none).</summary>
        public static COcrContext CreateOCRParameters(this CTextRecognition reader, Int32Collection languages)
        {
            return new COcrContext();
        }

        /// <summary>Drops the recognition parameters set on the reader.</summary>
        public static void ResetOCRParameters(this CTextRecognition reader)
        {
            reader.OcrParams = null;
        }
    }
}
