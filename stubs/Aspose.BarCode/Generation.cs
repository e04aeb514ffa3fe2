// Stand-in for Aspose.BarCode.Generation: the barcode generator 013's barcode stamp calls. The symbols are encoded
// by ZXing.Net and drawn here (module size from XDimension and Resolution, bar height, captions). Types ZXing.Net
// cannot write (postal codes, Code 11/16K, MicroPDF417, DataBar, MaxiCode, the 2-of-5 variants, Pharmacode, PZN,
// Swiss Post) throw NotSupportedException. WideNarrowRatio is kept, but the bars use ZXing.Net's own ratio.
using System;
using System.Drawing;
using System.Linq;
using ZXing;

namespace Aspose.BarCode.Generation
{
    public class BaseEncodeType
    {
        internal BaseEncodeType(string typeName, BarcodeFormat? format, string prefix = "", bool digitsOnly = false)
        {
            TypeName = typeName;
            Format = format;
            Prefix = prefix;
            DigitsOnly = digitsOnly;
        }

        public string TypeName { get; }

        /// <summary>The type's position in EncodeTypes.AllEncodeTypes.</summary>
        public int TypeIndex { get; internal set; }

        /// <summary>The ZXing.Net format that draws this type; null where ZXing.Net has none.</summary>
        internal BarcodeFormat? Format { get; }

        /// <summary>Put before the code text (GS1 types: FNC1 and the application identifier).</summary>
        internal string Prefix { get; }

        /// <summary>Only the digits of the code text are encoded (ISBN, ISSN, ISMN written with dashes).</summary>
        internal bool DigitsOnly { get; }

        public override string ToString() => TypeName;
    }

    public class SymbologyEncodeType : BaseEncodeType
    {
        internal SymbologyEncodeType(string typeName, BarcodeFormat? format, string prefix = "", bool digitsOnly = false)
            : base(typeName, format, prefix, digitsOnly) { }
    }

    public static class EncodeTypes
    {
        public static readonly SymbologyEncodeType QR = new SymbologyEncodeType("QR", BarcodeFormat.QR_CODE);
        public static readonly SymbologyEncodeType Code39Standard = new SymbologyEncodeType("Code39Standard", BarcodeFormat.CODE_39);
        public static readonly SymbologyEncodeType Code39Extended = new SymbologyEncodeType("Code39Extended", BarcodeFormat.CODE_39);
        public static readonly SymbologyEncodeType Code93Standard = new SymbologyEncodeType("Code93Standard", BarcodeFormat.CODE_93);
        public static readonly SymbologyEncodeType Code93Extended = new SymbologyEncodeType("Code93Extended", BarcodeFormat.CODE_93);
        public static readonly SymbologyEncodeType Pdf417 = new SymbologyEncodeType("Pdf417", BarcodeFormat.PDF_417);
        public static readonly SymbologyEncodeType MacroPdf417 = new SymbologyEncodeType("MacroPdf417", BarcodeFormat.PDF_417);
        public static readonly SymbologyEncodeType DataMatrix = new SymbologyEncodeType("DataMatrix", BarcodeFormat.DATA_MATRIX);
        public static readonly SymbologyEncodeType Aztec = new SymbologyEncodeType("Aztec", BarcodeFormat.AZTEC);
        public static readonly SymbologyEncodeType Interleaved2of5 = new SymbologyEncodeType("Interleaved2of5", BarcodeFormat.ITF);
        public static readonly SymbologyEncodeType ITF14 = new SymbologyEncodeType("ITF14", BarcodeFormat.ITF);
        public static readonly SymbologyEncodeType ITF6 = new SymbologyEncodeType("ITF6", BarcodeFormat.ITF);
        public static readonly SymbologyEncodeType DeutschePostIdentcode = new SymbologyEncodeType("DeutschePostIdentcode", BarcodeFormat.ITF, "", true);
        public static readonly SymbologyEncodeType DeutschePostLeitcode = new SymbologyEncodeType("DeutschePostLeitcode", BarcodeFormat.ITF, "", true);
        public static readonly SymbologyEncodeType EAN8 = new SymbologyEncodeType("EAN8", BarcodeFormat.EAN_8);
        public static readonly SymbologyEncodeType EAN13 = new SymbologyEncodeType("EAN13", BarcodeFormat.EAN_13);
        public static readonly SymbologyEncodeType ISBN = new SymbologyEncodeType("ISBN", BarcodeFormat.EAN_13, "", true);
        public static readonly SymbologyEncodeType ISSN = new SymbologyEncodeType("ISSN", BarcodeFormat.EAN_13, "", true);
        public static readonly SymbologyEncodeType ISMN = new SymbologyEncodeType("ISMN", BarcodeFormat.EAN_13, "", true);
        public static readonly SymbologyEncodeType EAN14 = new SymbologyEncodeType("EAN14", BarcodeFormat.CODE_128, "\u00f101");
        public static readonly SymbologyEncodeType SCC14 = new SymbologyEncodeType("SCC14", BarcodeFormat.CODE_128, "\u00f101");
        public static readonly SymbologyEncodeType SSCC18 = new SymbologyEncodeType("SSCC18", BarcodeFormat.CODE_128, "\u00f100");
        public static readonly SymbologyEncodeType UPCA = new SymbologyEncodeType("UPCA", BarcodeFormat.UPC_A);
        public static readonly SymbologyEncodeType UPCE = new SymbologyEncodeType("UPCE", BarcodeFormat.UPC_E);
        public static readonly SymbologyEncodeType MSI = new SymbologyEncodeType("MSI", BarcodeFormat.MSI);
        public static readonly SymbologyEncodeType VIN = new SymbologyEncodeType("VIN", BarcodeFormat.CODE_39);
        public static readonly SymbologyEncodeType Code11 = new SymbologyEncodeType("Code11", null);
        public static readonly SymbologyEncodeType Code16K = new SymbologyEncodeType("Code16K", null);
        public static readonly SymbologyEncodeType MicroPdf417 = new SymbologyEncodeType("MicroPdf417", null);
        public static readonly SymbologyEncodeType Postnet = new SymbologyEncodeType("Postnet", null);
        public static readonly SymbologyEncodeType Planet = new SymbologyEncodeType("Planet", null);
        public static readonly SymbologyEncodeType AustraliaPost = new SymbologyEncodeType("AustraliaPost", null);
        public static readonly SymbologyEncodeType RM4SCC = new SymbologyEncodeType("RM4SCC", null);
        public static readonly SymbologyEncodeType DatabarExpanded = new SymbologyEncodeType("DatabarExpanded", null);
        public static readonly SymbologyEncodeType ItalianPost25 = new SymbologyEncodeType("ItalianPost25", null);
        public static readonly SymbologyEncodeType IATA2of5 = new SymbologyEncodeType("IATA2of5", null);
        public static readonly SymbologyEncodeType Matrix2of5 = new SymbologyEncodeType("Matrix2of5", null);
        public static readonly SymbologyEncodeType Standard2of5 = new SymbologyEncodeType("Standard2of5", null);
        public static readonly SymbologyEncodeType Pharmacode = new SymbologyEncodeType("Pharmacode", null);
        public static readonly SymbologyEncodeType PZN = new SymbologyEncodeType("PZN", null);
        public static readonly SymbologyEncodeType SwissPostParcel = new SymbologyEncodeType("SwissPostParcel", null);
        public static readonly SymbologyEncodeType MaxiCode = new SymbologyEncodeType("MaxiCode", null);

        public static readonly SymbologyEncodeType[] AllEncodeTypes =
        {
            QR, Code39Standard, Code39Extended, Code93Standard, Code93Extended, Pdf417, MacroPdf417, DataMatrix, Aztec,
            Interleaved2of5, ITF14, ITF6, DeutschePostIdentcode, DeutschePostLeitcode, EAN8, EAN13, ISBN, ISSN, ISMN,
            EAN14, SCC14, SSCC18, UPCA, UPCE, MSI, VIN, Code11, Code16K, MicroPdf417, Postnet, Planet, AustraliaPost,
            RM4SCC, DatabarExpanded, ItalianPost25, IATA2of5, Matrix2of5, Standard2of5, Pharmacode, PZN,
            SwissPostParcel, MaxiCode,
        };

        static EncodeTypes()
        {
            for (int i = 0; i < AllEncodeTypes.Length; i++)
                AllEncodeTypes[i].TypeIndex = i;
        }
    }

    public enum CodeLocation { Below, Above, None }

    public enum AutoSizeMode { None, Nearest, Interpolation }

    /// <summary>A length in points (1/72 inch).</summary>
    public class Unit
    {
        internal Unit(float point) { Point = point; }

        public float Point { get; set; }
    }

    public class CodetextParameters
    {
        public CodeLocation Location { get; set; } = CodeLocation.Below;
    }

    public class CaptionParameters
    {
        public bool Visible { get; set; }

        public string Text { get; set; }
    }

    public class BarcodeParameters
    {
        public CodetextParameters CodeTextParameters { get; } = new CodetextParameters();

        /// <summary>The width of the narrowest module.</summary>
        public Unit XDimension { get; } = new Unit(1f);

        /// <summary>The height of the bars of a 1D symbol.</summary>
        public Unit BarHeight { get; } = new Unit(40f);

        public float WideNarrowRatio { get; set; } = 3f;

        public Color BarColor { get; set; } = Color.Black;
    }

    public class BaseGenerationParameters
    {
        public BarcodeParameters Barcode { get; } = new BarcodeParameters();

        public AutoSizeMode AutoSizeMode { get; set; } = AutoSizeMode.None;

        /// <summary>Dots per inch of the image made.</summary>
        public float Resolution { get; set; } = 96f;

        public Color BackColor { get; set; } = Color.White;

        public CaptionParameters CaptionAbove { get; } = new CaptionParameters();

        public CaptionParameters CaptionBelow { get; } = new CaptionParameters();
    }

    public class BarcodeGenerator : IDisposable
    {
        private readonly BaseEncodeType _type;

        public BarcodeGenerator(BaseEncodeType type)
        {
            _type = type ?? throw new ArgumentNullException(nameof(type));
        }

        public string CodeText { get; set; }

        public BaseGenerationParameters Parameters { get; } = new BaseGenerationParameters();

        /// <summary>
        /// Draws the symbol in BarColor on BackColor (captions in black): each module XDimension wide (at least one pixel), 1D bars BarHeight
        /// high, 2D rows one module high; the visible captions go above and below, centred. The code text itself
        /// is drawn under the bars unless its Location is None.
        /// </summary>
        public Bitmap GenerateBarCodeImage()
        {
            if (_type.Format == null)
                throw new NotSupportedException("The barcode type " + _type.TypeName + " cannot be generated here.");

            string text = _type.DigitsOnly ? new string((CodeText ?? "").Where(char.IsDigit).ToArray()) : CodeText;
            var matrix = new MultiFormatWriter().encode(_type.Prefix + text, _type.Format.Value, 0, 0);

            float dpi = Parameters.Resolution > 0 ? Parameters.Resolution : 96f;
            int module = Math.Max(1, (int)Math.Round(Parameters.Barcode.XDimension.Point * dpi / 72f));
            bool is1D = matrix.Height == 1;
            int rowHeight = is1D ? Math.Max(1, (int)Math.Round(Parameters.Barcode.BarHeight.Point * dpi / 72f)) : module;

            string above = Parameters.CaptionAbove.Visible ? Parameters.CaptionAbove.Text : null;
            string below = Parameters.CaptionBelow.Visible ? Parameters.CaptionBelow.Text : null;
            string codeText = Parameters.Barcode.CodeTextParameters.Location == CodeLocation.None ? null : CodeText;

            using (var font = new Font(FontFamily.GenericSansSerif, 8f * dpi / 72f, GraphicsUnit.Pixel))
            {
                int lineHeight = (int)Math.Ceiling(font.GetHeight());
                int top = string.IsNullOrEmpty(above) ? 0 : lineHeight;
                int lines = (string.IsNullOrEmpty(below) ? 0 : 1) + (string.IsNullOrEmpty(codeText) ? 0 : 1);
                int width = matrix.Width * module;
                int barsHeight = matrix.Height * rowHeight;

                var bitmap = new Bitmap(width, top + barsHeight + lines * lineHeight);
                bitmap.SetResolution(dpi, dpi);
                using (var g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Parameters.BackColor);
                    using (var bars = new SolidBrush(Parameters.Barcode.BarColor))
                        for (int y = 0; y < matrix.Height; y++)
                            for (int x = 0; x < matrix.Width; x++)
                                if (matrix[x, y])
                                    g.FillRectangle(bars, x * module, top + y * rowHeight, module, rowHeight);

                    var centred = new StringFormat { Alignment = StringAlignment.Center };
                    int next = top + barsHeight;
                    if (top > 0)
                        g.DrawString(above, font, Brushes.Black, new RectangleF(0, 0, width, lineHeight), centred);
                    foreach (var line in new[] { codeText, below }.Where(l => !string.IsNullOrEmpty(l)))
                    {
                        g.DrawString(line, font, Brushes.Black, new RectangleF(0, next, width, lineHeight), centred);
                        next += lineHeight;
                    }
                }
                return bitmap;
            }
        }

        public void Dispose()
        {
        }
    }
}
