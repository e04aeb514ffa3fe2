using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Linq;
using BitMiracle.LibTiff.Classic;
using DrawingImage = System.Drawing.Image;

namespace IPSxCore
{
    /// <summary>
    /// One side of a page: an image file on disk (in the batch cache), its size, resolution and
    /// colour depth, read with System.Drawing.
    /// </summary>
    public partial class Image : Item
    {
        private static long jpegQuality = 80;

        /// <summary>The file dialog filter of the images the program reads.</summary>
        public static string Filter => "Images|*.tif;*.tiff;*.jpg;*.jpeg;*.png;*.bmp;*.gif|All files|*.*";

        public static string InputFilter => "*.tif;*.tiff;*.jpg;*.jpeg;*.png;*.bmp;*.gif;*.pdf";

        public static string[] InputFilters => InputFilter.Split(';');

        /// <summary>The image processing settings (operation stack) the viewer applies to images.</summary>
        public static Settings OperationStack { get; set; }

        private string pathOnDisk;
        private int width;
        private int height;
        private float resolution;
        private int bitsPerPixel;
        private ImageFormat format;

        public Image() : base(ItemType.Image, null)
        {
        }

        public Image(string pathOnDisk) : this()
        {
            PathOnDisk = pathOnDisk;
        }

        /// <summary>A copy of other (its file, size and resolution) that can be changed and written elsewhere.</summary>
        public Image(Image other) : this()
        {
            Name = other.Name;
            pathOnDisk = other.pathOnDisk;
            source = other.source ?? other.pathOnDisk;
            width = other.width;
            height = other.height;
            resolution = other.resolution;
            bitsPerPixel = other.bitsPerPixel;
            format = other.format;
            Orientation = other.Orientation;
        }

        /// <summary>The image of a copy of its file (path), standing in its place: the same node (side) and name.</summary>
        public Image StandIn(string path) => new Image(path) { Name = Name, Node = Node };

        /// <summary>The file the image was made from, for a copy.</summary>
        private string source;

        /// <summary>The file of the image; setting it reads its size, resolution and depth.</summary>
        public override string PathOnDisk
        {
            get => pathOnDisk;
            set
            {
                pathOnDisk = value;
                if (Name == null && value != null) Name = Path.GetFileNameWithoutExtension(value);
                ReadInfo();
                OnPropertyChanged("PathOnDisk");
            }
        }

        public int Width => width;

        public int Height => height;

        public float Resolution => resolution;

        public int BitsPerPixel => bitsPerPixel;

        public Size PixelSize => new Size(width, height);

        /// <summary>The size in inches, as text ("8.27 x 11.69 in"); in pixels without a resolution.</summary>
        public string DisplaySize => resolution > 0 ? $"{width / resolution:0.##} x {height / resolution:0.##} in" : $"{width} x {height} px";

        /// <summary>The extension of the file (".tif").</summary>
        public string Extension => Path.GetExtension(pathOnDisk) ?? string.Empty;

        /// <summary>Reads the file again (after it was rewritten) and tells the views.</summary>
        public void Update()
        {
            ReadInfo();
            OnPropertyChanged("PathOnDisk");
            OnPropertyChanged("PixelSize");
        }

        public string DisplayFormat => width + " x " + height + " px, " + Math.Round(resolution) + " dpi, " + bitsPerPixel + " bpp";

        /// <summary>Size and resolution, to convert page units (centi-inches) of zones.</summary>
        public ImageInfo Info => new ImageInfo(width, height, resolution);

        public ImageType ImageType => bitsPerPixel == 0 ? ImageType.Unknown : bitsPerPixel == 1 ? ImageType.Bitonal : bitsPerPixel == 8 ? ImageType.Grayscale : ImageType.Color;

        /// <summary>The turn (degrees clockwise) given to the image since it was captured.</summary>
        public int Orientation { get; private set; }

        /// <summary>True until an operation changes the captured image.</summary>
        public bool IsOriginal { get; private set; } = true;

        public bool IsSample { get; set; }

        public Node Parent => Node?.RealParent;

        /// <summary>The operations (their settings' guids) applied to this image.</summary>
        public List<Guid> Operations { get; } = new List<Guid>();

        public void AddOperation(Guid operation)
        {
            Operations.Add(operation);
            IsOriginal = false;
        }

        /// <summary>The quality (1..100) of the JPEG pages the program redraws; a project without one (-1) keeps 80.</summary>
        public static void SetDefaultJpegQuality(int quality) => jpegQuality = quality > 0 ? Math.Min(100, quality) : 80;

        private void ReadInfo()
        {
            width = height = bitsPerPixel = 0;
            resolution = 0;
            if (pathOnDisk == null || !File.Exists(pathOnDisk)) return;
            using (var stream = File.OpenRead(pathOnDisk))
            using (var image = DrawingImage.FromStream(stream, false, false))
            {
                width = image.Width;
                height = image.Height;
                resolution = image.HorizontalResolution;
                bitsPerPixel = DrawingImage.GetPixelFormatSize(image.PixelFormat);
                format = image.RawFormat;
                if (!image.RawFormat.Equals(ImageFormat.Tiff))
                    return;
            }
            // A TIFF's depth is its own (Mono's System.Drawing reads every TIFF as colour); a palette page is a colour one.
            using (var tiff = BitMiracle.LibTiff.Classic.Tiff.Open(pathOnDisk, "r"))
                bitsPerPixel = tiff.GetField(TiffTag.PHOTOMETRIC)?[0].ToInt() == (int)Photometric.PALETTE ? 24
                    : tiff.GetFieldDefaulted(BitMiracle.LibTiff.Classic.TiffTag.BITSPERSAMPLE)[0].ToInt() * tiff.GetFieldDefaulted(BitMiracle.LibTiff.Classic.TiffTag.SAMPLESPERPIXEL)[0].ToInt();
        }

        /// <summary>Sets the resolution (dpi) the image is written with, keeping the pixels.</summary>
        public void UpdateResolution(float dpi)
        {
            resolution = dpi;
            OnPropertyChanged("Resolution");
        }

        /// <summary>Turns the image file by degrees (a multiple of 90, clockwise) and reads its new size.</summary>
        public void Rotate(int degrees)
        {
            var turn = ((degrees % 360) + 360) % 360;
            if (turn == 0) return;
            Transform(bitmap => bitmap.RotateFlip(ToRotateFlip(turn / 90)));
            Orientation = (Orientation + turn) % 360;
            IsOriginal = false;
        }

        /// <summary>Draws on the image file (a stamp) and writes it back in its own format.</summary>
        public void Draw(Action<Graphics> draw)
        {
            Transform(bitmap => { using (var graphics = Graphics.FromImage(bitmap)) draw(graphics); });
            IsOriginal = false;
        }

        /// <summary>Redraws the image file through a colour matrix (a negative, a greyscale) and writes it back in its own format, bits deep (8 for a greyscale; else as deep as it was).</summary>
        public void Recolor(ColorMatrix matrix, int bits = 0)
        {
            Transform(bitmap =>
            {
                using (var original = (Bitmap)bitmap.Clone())
                using (var graphics = Graphics.FromImage(bitmap))
                using (var attributes = new ImageAttributes())
                {
                    attributes.SetColorMatrix(matrix);
                    graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                    graphics.DrawImage(original, new Rectangle(0, 0, width, height), 0, 0, width, height, GraphicsUnit.Pixel, attributes);
                }
            }, bits);
            IsOriginal = false;
        }

        private static RotateFlipType ToRotateFlip(int quarterTurns)
        {
            switch (quarterTurns & 3)
            {
                case 1: return RotateFlipType.Rotate90FlipNone;
                case 2: return RotateFlipType.Rotate180FlipNone;
                case 3: return RotateFlipType.Rotate270FlipNone;
                default: return RotateFlipType.RotateNoneFlipNone;
            }
        }

        /// <summary>Loads the file, applies change and writes it back in its own format, bits deep (as deep as it was when 0).</summary>
        private void Transform(Action<Bitmap> change, int bits = 0)
        {
            using (var stream = new MemoryStream(File.ReadAllBytes(pathOnDisk)))
            using (var original = DrawingImage.FromStream(stream))
            using (var bitmap = new Bitmap(original))
            {
                if (original.HorizontalResolution > 0 && original.VerticalResolution > 0)
                    bitmap.SetResolution(original.HorizontalResolution, original.VerticalResolution);
                change(bitmap);
                Write(bitmap, bits > 0 ? bits : bitsPerPixel);
            }
        }

        /// <summary>Writes bitmap over the file in the file's own format (see Save), a JPEG at the project's quality, and reads it again.</summary>
        public void Write(Bitmap bitmap, int bits)
        {
            Save(bitmap, pathOnDisk, format.Guid == ImageFormat.MemoryBmp.Guid ? ImageFormat.Png : format, bits, CompressionFor(pathOnDisk, bits), jpegQuality);
            // Some writers (libgdiplus's BMP and GIF) do not store the resolution: the image keeps the one it had.
            var before = resolution;
            ReadInfo();
            if (before > 0) resolution = before;
            OnPropertyChanged("PixelSize");
        }

        /// <summary>
        /// The compression of the TIFF file's page written bits deep: its own, unless it becomes (or stops being) black and
        /// white or is no TIFF: then CCITT G4 for black and white, LZW for grey or colour.
        /// </summary>
        private Compression CompressionFor(string file, int bits)
        {
            if ((bits == 1) != (bitsPerPixel == 1) || format.Guid != ImageFormat.Tiff.Guid)
                return bits == 1 ? Compression.CCITTFAX4 : Compression.LZW;
            using (var tiff = Tiff.Open(file, "r"))
                return (Compression)tiff.GetFieldDefaulted(TiffTag.COMPRESSION)[0].ToInt();
        }

        /// <summary>
        /// Writes bitmap to path as imageFormat at the bitmap's resolution, the one writer of pages: a JPEG at quality, with the
        /// resolution in its JFIF header, and a PNG, with it in a pHYs chunk (libgdiplus writes neither); a TIFF through LibTiff
        /// bits deep (1 black and white, 8 grey, 32 colour with alpha, else colour) in compression, or in LZW where LibTiff
        /// writes no such page (an old-style JPEG, a CCITT colour page). The file is written once whole, so a failed write
        /// leaves the one there.
        /// </summary>
        private static void Save(Bitmap bitmap, string path, ImageFormat imageFormat, int bits, Compression compression, long quality)
        {
            if (imageFormat.Guid == ImageFormat.Tiff.Guid)
            {
                File.WriteAllBytes(path, TiffFile(bitmap, bits, compression) ?? TiffFile(bitmap, bits, Compression.LZW));
                return;
            }
            using (var stream = new MemoryStream())
            {
                if (imageFormat.Guid == ImageFormat.Jpeg.Guid)
                    Encode(bitmap, stream, ImageFormat.Jpeg, new EncoderParameter(Encoder.Quality, quality));
                else
                    bitmap.Save(stream, imageFormat);
                File.WriteAllBytes(path, WithResolution(stream.ToArray(), bitmap));
            }
        }

        /// <summary>The bitmap as a TIFF file bits deep in compression; null when LibTiff cannot write it so.</summary>
        private static byte[] TiffFile(Bitmap bitmap, int bits, Compression compression)
        {
            int samples = bits == 1 || bits == 8 ? 1 : bits == 32 ? 4 : 3;
            var file = new MemoryStream();
            bool written = true;
            using (var tiff = Tiff.ClientOpen("page", "w", file, new TiffStream()))
            {
                tiff.SetField(TiffTag.IMAGEWIDTH, bitmap.Width);
                tiff.SetField(TiffTag.IMAGELENGTH, bitmap.Height);
                tiff.SetField(TiffTag.BITSPERSAMPLE, bits == 1 ? 1 : 8);
                tiff.SetField(TiffTag.SAMPLESPERPIXEL, samples);
                tiff.SetField(TiffTag.PHOTOMETRIC, samples > 1 ? Photometric.RGB : bits == 1 ? Photometric.MINISWHITE : Photometric.MINISBLACK);
                if (samples == 4)
                    tiff.SetField(TiffTag.EXTRASAMPLES, 1, new[] { (short)ExtraSample.UNASSALPHA });
                tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
                tiff.SetField(TiffTag.COMPRESSION, compression);
                // Strips of the rows the compression takes (JPEG: a multiple of 16).
                tiff.SetField(TiffTag.ROWSPERSTRIP, tiff.DefaultStripSize(0));
                if (bitmap.HorizontalResolution > 0 && bitmap.VerticalResolution > 0)
                {
                    tiff.SetField(TiffTag.XRESOLUTION, bitmap.HorizontalResolution);
                    tiff.SetField(TiffTag.YRESOLUTION, bitmap.VerticalResolution);
                    tiff.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
                }
                var data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                var pixels = new int[bitmap.Width];
                var row = new byte[tiff.ScanlineSize()];
                for (int y = 0; y < bitmap.Height && written; y++)
                {
                    Marshal.Copy(data.Scan0 + y * data.Stride, pixels, 0, pixels.Length);
                    Array.Clear(row, 0, row.Length);
                    for (int x = 0; x < pixels.Length; x++)
                    {
                        var colour = Color.FromArgb(pixels[x]);
                        int grey = (colour.R * 299 + colour.G * 587 + colour.B * 114) / 1000;
                        if (bits == 1)
                            row[x >> 3] |= (byte)(grey < 128 ? 0x80 >> (x & 7) : 0);
                        else if (samples == 1)
                            row[x] = (byte)grey;
                        else
                            for (int sample = 0; sample < samples; sample++)
                                row[x * samples + sample] = (byte)(pixels[x] >> (sample == 3 ? 24 : 16 - 8 * sample));
                    }
                    written = tiff.WriteScanline(row, y);
                }
                bitmap.UnlockBits(data);
            }
            return written ? file.ToArray() : null;
        }

        /// <summary>
        /// The JPEG or PNG file with the bitmap's resolution: in the JFIF header of a JPEG (in dots per inch), in a pHYs chunk
        /// after the header of a PNG (in dots per metre); other files as they are.
        /// </summary>
        private static byte[] WithResolution(byte[] file, Bitmap bitmap)
        {
            int x = (int)Math.Round(bitmap.HorizontalResolution), y = (int)Math.Round(bitmap.VerticalResolution);
            if (x <= 0 || y <= 0)
                return file;
            // A JPEG's APP0 "JFIF\0": the unit (1: inch) and the densities follow its version.
            if (file[0] == 0xFF && file.Length > 18 && System.Text.Encoding.ASCII.GetString(file, 6, 5) == "JFIF\0")
                new[] { (byte)1, (byte)(x >> 8), (byte)x, (byte)(y >> 8), (byte)y }.CopyTo(file, 13);
            if (file[0] != 0x89)
                return file;
            var chunk = System.Text.Encoding.ASCII.GetBytes("pHYs").Concat(BigEndian((uint)Math.Round(bitmap.HorizontalResolution / 0.0254)))
                .Concat(BigEndian((uint)Math.Round(bitmap.VerticalResolution / 0.0254))).Concat(new byte[] { 1 }).ToArray();
            uint crc = uint.MaxValue;
            foreach (byte b in chunk)
            {
                crc ^= b;
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc >> 1) ^ (crc & 1) * 0xEDB88320;
            }
            // The signature (8 bytes) and the IHDR chunk (25) come first.
            return file.Take(33).Concat(BigEndian(9)).Concat(chunk).Concat(BigEndian(~crc)).Concat(file.Skip(33)).ToArray();
        }

        private static byte[] BigEndian(uint value) => new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };

        /// <summary>
        /// Copies file into directory, turned by quarterTurns (clockwise) and with overcrop pixels
        /// cut from each border, and gives the path of the copy.
        /// </summary>
        internal static string LoadTurned(string file, string directory, int quarterTurns, int overcrop)
        {
            Directory.CreateDirectory(directory);
            var target = Path.Combine(directory, Path.GetFileName(file));
            if (string.Equals(Path.GetFullPath(target), Path.GetFullPath(file), StringComparison.OrdinalIgnoreCase))
                target = Path.Combine(directory, Path.GetFileNameWithoutExtension(file) + "_" + Guid.NewGuid().ToString("N").Substring(0, 8) + Path.GetExtension(file));
            File.Copy(file, target, true);
            if ((quarterTurns & 3) == 0 && overcrop <= 0) return target;
            var copy = new Image(target);
            copy.Transform(bitmap => { });
            if (overcrop > 0)
                copy.Crop(overcrop);
            if ((quarterTurns & 3) != 0)
                copy.Rotate((quarterTurns & 3) * 90);
            return target;
        }

        private void Crop(int border)
        {
            if (width <= 2 * border || height <= 2 * border) return;
            Bitmap cropped;
            using (var stream = new MemoryStream(File.ReadAllBytes(pathOnDisk)))
            using (var original = new Bitmap(stream))
            {
                cropped = original.Clone(new Rectangle(border, border, width - 2 * border, height - 2 * border), original.PixelFormat);
                if (original.HorizontalResolution > 0 && original.VerticalResolution > 0)
                    cropped.SetResolution(original.HorizontalResolution, original.VerticalResolution);
                using (cropped)
                    Write(cropped, bitsPerPixel);
            }
        }

        /// <summary>The kind of image a file holds: Unreadable when it is not an image.</summary>
        public static ImageType GetFromPath(string path)
        {
            try
            {
                return new Image(path).ImageType;
            }
            catch (Exception)
            {
                return ImageType.Unreadable;
            }
        }

        /// <summary>Whether path is a readable image; else the reason in message.</summary>
        public static bool CheckImage(string path, out string message)
        {
            message = null;
            if (!File.Exists(path))
            {
                message = "The file " + path + " does not exist";
                return false;
            }
            if (GetFromPath(path) == ImageType.Unreadable)
            {
                message = "The file " + path + " is not a readable image";
                return false;
            }
            return true;
        }

        /// <summary>Takes over a file as this image's file, moving it into directory.</summary>
        public void Adopt(string file, string directory)
        {
            Directory.CreateDirectory(directory);
            var target = Path.Combine(directory, Path.GetFileName(file));
            if (!string.Equals(Path.GetFullPath(file), Path.GetFullPath(target), StringComparison.OrdinalIgnoreCase))
            {
                if (File.Exists(target)) File.Delete(target);
                File.Move(file, target);
            }
            PathOnDisk = target;
        }

        /// <summary>Writes the image to PathOnDisk when the file is not there yet (an image made from another one).</summary>
        public void SaveExternal()
        {
            if (pathOnDisk == null || File.Exists(pathOnDisk) || source == null) return;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(pathOnDisk)));
            File.Copy(source, pathOnDisk);
        }

        /// <summary>
        /// Writes the image to path through Save, at its depth, in the format of its extension (.jpg with quality, .tif with
        /// compression: a TIFF tag code, the page's own when 0, .png, .bmp) at dpiX x dpiY (the image's resolution when not
        /// positive); false when it can't be written.
        /// </summary>
        public bool SaveExternalCopy(string path, int page, uint compression, long quality, float dpiX, float dpiY)
        {
            try
            {
                using (var stream = new MemoryStream(File.ReadAllBytes(source ?? pathOnDisk)))
                using (var original = DrawingImage.FromStream(stream))
                using (var bitmap = new Bitmap(original))
                {
                    var x = dpiX > 0 ? dpiX : resolution;
                    var y = dpiY > 0 ? dpiY : resolution;
                    if (x > 0 && y > 0) bitmap.SetResolution(x, y);
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
                    var extension = Path.GetExtension(path).ToLowerInvariant();
                    var imageFormat = extension == ".jpg" || extension == ".jpeg" ? ImageFormat.Jpeg : extension == ".tif" || extension == ".tiff" ? ImageFormat.Tiff
                        : extension == ".png" ? ImageFormat.Png : ImageFormat.Bmp;
                    Save(bitmap, path, imageFormat, bitsPerPixel, compression > 0 ? (Compression)compression : CompressionFor(source ?? pathOnDisk, bitsPerPixel),
                        quality > 0 ? quality : jpegQuality);
                }
                return true;
            }
            catch (Exception e) when (e is IOException || e is ArgumentException || e is ExternalException || e is UnauthorizedAccessException)
            {
                Log.TraceException(e);
                return false;
            }
        }

        private static void Encode(Bitmap bitmap, Stream stream, ImageFormat format, EncoderParameter parameter)
        {
            var codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == format.Guid);
            using (var parameters = new EncoderParameters(1))
            {
                parameters.Param[0] = parameter;
                bitmap.Save(stream, codec, parameters);
            }
        }

        /// <summary>Drops what is held of the image (the file stays).</summary>
        public void Free()
        {
            OnPropertyChanged("PixelSize");
        }

        internal void SetPath(string path)
        {
            pathOnDisk = path;
        }

        internal void SetOrientation(int degrees) => Orientation = degrees;

        internal void SetResolution(float dpi) => resolution = dpi;
    }

    public partial class Image
    {
        /// <summary>An image of the file, of that kind and side, on a node of its own.</summary>
        public Image(string pathOnDisk, ImageType imageType, ImageSide side) : this(imageType, side)
        {
            PathOnDisk = pathOnDisk;
        }
    }
}
