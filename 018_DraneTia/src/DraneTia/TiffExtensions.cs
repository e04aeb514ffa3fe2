using BitMiracle.LibTiff.Classic;

namespace DraneTia
{
    public static class TiffExtensions
    {
        /// <summary>True when the current directory of the TIFF holds the tag.</summary>
        public static bool IsTagPresent(this Tiff tiff, TiffTag tag)
        {
            return tiff.GetField(tag) != null;
        }
    }
}
