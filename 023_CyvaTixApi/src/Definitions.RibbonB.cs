namespace CyvaTixApi
{
    public partial class ImageDefinition
    {
        /// <summary>The turn (degrees) given to the sample image.</summary>
        public int OrientationInDegrees => Image?.Orientation ?? 0;

        /// <summary>The sample image's size, depth (bits per pixel) and resolution; false when it can't be read.</summary>
        public bool GetProperties(out int width, out int height, out int depth, out int resolution)
        {
            var image = Image;
            width = image?.Width ?? 0;
            height = image?.Height ?? 0;
            depth = image?.BitsPerPixel ?? 0;
            resolution = (int)(image?.Resolution ?? 0);
            return image != null;
        }
    }
}
