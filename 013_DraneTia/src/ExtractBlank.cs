using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using IPSxCore;

namespace DraneTia
{
    /// <summary>
    /// The plug-in of "ExtractBlank": the stream's image is blank when its dark pixels (darker than the
    /// binarization threshold) are no more than 0.5 percent of it ("Image.IsBlank"); its page is
    /// blank when each of its images is ("Page.IsBlank").
    /// </summary>
    public class ExtractBlank : PageOperation
    {
        public ExtractBlank(PluginFactory factory) : base(factory)
        {
        }

        public override void Run(IPluginContext context)
        {
            var stream = context.Stream;
            var image = stream.Global.Image;
            if (image?.PathOnDisk == null)
                return;
            const double maxInk = 0.5;
            bool blank = IsBlank(image, maxInk);
            var sides = (image.Parent?.Item as Page)?.Images ?? new IPSxCore.Image[0];
            stream.Global.Variables["Image.IsBlank"] = blank;
            stream.Global.Variables["Page.IsBlank"] = blank && sides.Where(side => side != image).All(side => IsBlank(side, maxInk));
        }

        private static bool IsBlank(IPSxCore.Image image, double maxInk)
        {
            int threshold = SystemVariables.BinarizationThreshold > 0 ? SystemVariables.BinarizationThreshold : 128;
            using (var picture = new Bitmap(image.PathOnDisk))
            using (var bitmap = picture.Clone(new Rectangle(0, 0, picture.Width, picture.Height), PixelFormat.Format24bppRgb))
            {
                var data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                long dark = 0;
                var row = new byte[bitmap.Width * 3];
                for (int y = 0; y < bitmap.Height; y++)
                {
                    Marshal.Copy(data.Scan0 + y * data.Stride, row, 0, row.Length);
                    for (int x = 0; x < row.Length; x += 3)
                        if ((row[x] * 114 + row[x + 1] * 587 + row[x + 2] * 299) / 1000 < threshold)
                            dark++;
                }
                bitmap.UnlockBits(data);
                return dark * 100.0 <= maxInk * bitmap.Width * bitmap.Height;
            }
        }
    }
}
