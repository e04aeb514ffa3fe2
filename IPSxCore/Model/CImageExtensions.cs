using IDRSNET;

namespace IPSxCore
{
    public static class CImageExtensions
    {
        /// <summary>Writes the engine's image to path as a TIFF file.</summary>
        public static void SaveExternal(this CImage image, string path) => new CImageIO(Idrs.Instance).SaveImage(image, path, ImageFormat.Tiff);
    }
}
