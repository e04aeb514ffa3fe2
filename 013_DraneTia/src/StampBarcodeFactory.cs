/*
 * Registers a barcode stamp as an image-processing plugin and holds its settings, which render a
 * barcode preview with Aspose.BarCode. The factory constructor stores itself in the static
 * Instance that StampBarcodeSettings passes to its base, so a factory must be constructed before
 * settings are created. The settings persist through Write and SetOption with matching attribute
 * names. They evaluate the Value expression against a variable context and build a System.Drawing
 * bitmap, which BuildBarcodeImage turns into a frozen WPF BitmapImage that stays cached until
 * ResetImage. BarcodeTypeHelper maps the core symbology enum to Aspose encode types and splits
 * them into one and two dimensions, and BarcodeTextPositionHelper supplies the caption position
 * names.
 */
using IPSxCore;
using IPSxCore.Barcodes;
using System;
using System.Linq;
using System.Windows.Controls;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
    public class StampBarcodeFactory : PluginFactory
    {
        /// <summary>
        /// Holds the most recently constructed factory and is null until then; settings created
        /// before any factory pass null to their base.
        /// </summary>
        internal static PluginFactory Instance { get; private set; }

        static StampBarcodeFactory()
        {
            // Initialisiert zur Sicherheit beim Laden der Assembly die
            // statische Instanz dieser Fabrik mit null, so daß ein Zugriff
            // auf die Instanz nie auf einem unbestimmten Wert erfolgt.

            Instance = null;
        }

        public StampBarcodeFactory()
        {
            Instance = this;
            Description = new PluginDescription("ImageProcessing", "StampBarcode", Babl.GetString("StampBarcode"), "", 1, 0);
        }

        public override Plugin CreateInstance(IService service)
        {
            return null;
        }

        public override Settings CreateSettings()
        {
            return new StampBarcodeSettings();
        }

        public override Control CreateUserInterface(Settings settings, object parameter = null)
        {
            // The as cast yields null for settings of another type; the control then has no
            // DataContext and UpdateControls leaves its inputs alone.
            return new StampBarcodeControl(settings as StampBarcodeSettings);
        }
    }
    public class StampBarcodeSettings : StampImageSettings
    {
        #region Konstruktor

        /// <summary>
        /// Internal, so instances come from CreateSettings or Clone; the current
        /// StampBarcodeFactory.Instance becomes the owning factory.
        /// </summary>
        internal StampBarcodeSettings()
            : base(StampBarcodeFactory.Instance)
        {
        }

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Passed unchanged to the generator's Resolution; its setter neither raises a change
        /// notification nor resets the cached image.
        /// </summary>
        private uint _resolution = 300;
        public uint Resolution
        {
            get { return _resolution; }
            set
            {
                this._resolution = value;
            }
        }

        #region Width
        
        /// <summary>
        /// -1 marks a value not yet set, and the first bitmap build replaces a negative value with
        /// the generator default. For two-dimensional types this is the module size (XDimension) in
        /// points; for one-dimensional types it is the wide-to-narrow bar ratio.
        /// </summary>
        private float _width = -1;
        public float Width
        {
            get { return _width; }
            set
            {
                this._width = value;
                this.OnPropertyChanged("Width");
            }
        }
        #endregion

        #region Height
        /// <summary>
        /// Bar height in points, used only for one-dimensional types; a negative value likewise
        /// means not set.
        /// </summary>
        private float _height = -1;
        public float Height
        {
            get { return _height; }
            set
            {
                this._height = value;
                this.OnPropertyChanged("Height");
            }
        }
        #endregion

        #region TextPosition
        /// <summary>
        /// Caption placement: 0 draws the value above the barcode, 1 draws it below, and any other
        /// value draws no caption. These numbers follow the Top, Bottom, Hidden order of
        /// TextPositionSamples.
        /// </summary>
        public int TextPositionAsInteger { get; set; }
        #endregion

        #region Samples
        /// <summary>
        /// Liefert eine Auflistung der unterstützen Barcodetypen
        /// </summary>
        public static BarcodeTypeHelper Samples { get { return new BarcodeTypeHelper(); } }
        #endregion

        #region Type
        private Symbology _type = Symbology.Code39;
        public Symbology Type
        {
            get
            {
                return this._type;
            }
            set
            {
                _type = value;
                // Announces TextPositionSamples rather than Type, and drops the cached image so
                // the next preview read renders with the new symbology.
                this.OnPropertyChanged("TextPositionSamples");

                this.ResetImage();

            }
        }
        #endregion

        #region Value
        /// <summary>
        /// The expression source, evaluated anew on each bitmap build; its setter does not reset
        /// the cached image, which the control does on ExpressionChanged.
        /// </summary>
        private IPSxCore.Expression.StringExpression _value = new IPSxCore.Expression.StringExpression();
        public IPSxCore.Expression.StringExpression Value
        {
            get { return _value; }
            set
            {
                _value = value;

                OnPropertyChanged("Value");
            }
        }
        #endregion

        #region Bitmap/Image
        public System.Drawing.Bitmap Bitmap
        {
            get
            {
                // Renders a new bitmap on every read, unlike BitmapImage, and yields null when the
                // evaluated value is empty.
                BuildBarcodeBitmap();

                return this._bitmap;
            }
        }

        private System.Drawing.Bitmap _bitmap;
        private System.Windows.Media.Imaging.BitmapImage _bitmapImage;
        public System.Windows.Media.Imaging.BitmapImage BitmapImage
        {
            get
            {
                // Built lazily; if building fails or the value is empty the field stays null, and
                // the next read tries again.
                if (this._bitmapImage == null)
                {
                    this.BuildBarcodeImage();
                }


                return this._bitmapImage;
            }

            set
            {
                this._bitmapImage = value;
                this.OnPropertyChanged("BitmapImage");
            }
        }
        #endregion
        /// <summary>
        /// Variable source for evaluating Value; when it is null, GlobalContext.Instance.Variables
        /// is used instead. Clone does not copy it.
        /// </summary>
        public IPSxCore.GlobalContext Context { get; set; }
        #endregion



        /// <summary>
        /// Created and loaded from the named license file on this instance's first bitmap build,
        /// then reused.
        /// </summary>
        private Aspose.BarCode.License _license;

        #region Methoden

        public override object Clone()
        {
            var copy = new StampBarcodeSettings();

            // The base copy takes X and Y and, when an image is set, copies that file under a new
            // GUID name owned by the copy.
            copy.CopyBase(this);

            // Assigning fields directly keeps the copy from raising property-change notifications
            // and from running the Type setter's ResetImage.
            copy._width = this._width;
            copy._height = this._height;
            copy.TextPositionAsInteger = this.TextPositionAsInteger;
            copy._type = this._type;
            copy._resolution = this._resolution;
            // Cloned so that the original and the copy do not hold the same expression object.
            copy._value = (IPSxCore.Expression.StringExpression)this._value.Clone();

            return copy;
        }

        public override void Write(System.Xml.XmlWriter xml)
        {
            // The base writes x, y and image first; the attribute names here are the keys
            // SetOption accepts, so a written element reads back through it.
            base.Write(xml);

            xml.WriteAttributeString("width", this._width.ToString());
            xml.WriteAttributeString("height", this._height.ToString());
            // Stored as the enum's integer value, which SetOption casts back.
            xml.WriteAttributeString("barcodetype", ((int)Type).ToString());
            xml.WriteAttributeString("position", TextPositionAsInteger.ToString());
            xml.WriteAttributeString("resolution", this._resolution.ToString());

            // Stores the expression source, not its evaluated result.
            xml.WriteAttributeString("text", _value.Expression);
        }

        public override bool SetOption(string name, string value)
        {
            // The base handles x, y and image; only names it rejects reach the switch below.
            if (base.SetOption(name, value)) return true;

            // Stays false for unknown names and unparsable numbers, and the property keeps its old
            // value. Example: ("WIDTH", "3") is lowered to "width", parses, and sets Width to 3
            // with a notification; ("width", "abc") returns false.
            var rs = false;

            switch (name.ToLower())
            {
                case "width":
                    rs = float.TryParse(value, out float width);
                    if (!rs) break;
                    this.Width = width;
                    
                    break;

                case "height":
                    rs = float.TryParse(value, out float height);
                    if (!rs) break;
                    this.Height = height;

                    break;

                case "barcodetype":
                    rs = Int32.TryParse(value, out Int32 type);
                    if (!rs) break;
                    // Going through the property also drops the cached image.
                    this.Type = (Symbology)type;

                    break;

                case "position":
                    rs = Int32.TryParse(value, out Int32 pos);
                    if (!rs) break;
                    this.TextPositionAsInteger = pos;

                    break;

                case "resolution":
                    rs = UInt32.TryParse(value, out UInt32 resolution);
                    if (!rs) break;
                    this.Resolution = resolution;

                    break;

                case "text":
                    // Writes into the existing expression object instead of replacing it, so no
                    // Value change is raised; any string is accepted.
                    this._value.Expression = value;
                    rs = true;

                    break;
            }

            return rs;
        }

        public System.Collections.Generic.IEnumerable<string> TextPositionSamples
        {
            // Localized names in the order Top, Bottom, Hidden; an item's index is the matching
            // TextPositionAsInteger value.
            get { return BarcodeTextPositionHelper.Names; }
        }

        /// <summary>
        /// Hides the base ResetImage, which deletes the stamp's image file; calls through a
        /// StampBarcodeSettings reference only clear the cached barcode images.
        /// </summary>
        public void ResetImage() 
        {
            // Assigning through the property raises a BitmapImage change, so bindings read it
            // again and it is rebuilt on demand.
            BitmapImage = null;
            this._bitmap = null;
        }

        /// <summary>
        /// Erstellt die Bitmapgrafik (vom Typ System.Windows.Media.Imaging.BitmapImage) aus einem Barcode
        /// </summary>
        private void BuildBarcodeImage()
        {
            this.BuildBarcodeBitmap();

            // An empty evaluated value leaves _bitmap null, and _bitmapImage then stays null as
            // well.
            if (this._bitmap == null)
                return;

            var bitmapStream = new System.IO.MemoryStream();

            using (bitmapStream)
            {
                // Encoded as PNG in memory so that WPF can decode it into a BitmapImage.
                this._bitmap.Save(bitmapStream, System.Drawing.Imaging.ImageFormat.Png);

                this._bitmapImage = new System.Windows.Media.Imaging.BitmapImage();

                try
                {
                    this._bitmapImage.BeginInit();

                    //BitmapCacheOption.OnLoad is an option that loads the entire BitmapImage into memory during initialization.
                    //The BitmapImage can be modified as soon as it is initialized, and the source stream can be closed after initialization is complete if BitmapCacheOption is set to OnLoad(!!!).
                    //If the source stream is not closed by the caller, BitmapImage.StreamSource will, by default, be disposed by the garbage collector at some point which causes the stream to close.
                    //Further information: http://msdn.microsoft.com/de-de/library/ms626599.aspx Section: BitmapCacheOption

                    this._bitmapImage.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
                    
                    //If CreateOptions is not set to BitmapCreateOptions.IgnoreColorProfile, then the system color profile is used. If set to BitmapCreateOptions.PreservePixelFormat, the image will not be color corrected. If the image requires the color profile be ignored, this property must be set on initialization of the BitmapImage.
                    //Further information: http://msdn.microsoft.com/de-de/library/system.windows.media.imaging.bitmapcreateoptions.aspx

                    this._bitmapImage.CreateOptions = System.Windows.Media.Imaging.BitmapCreateOptions.IgnoreColorProfile;

                    this._bitmapImage.StreamSource = bitmapStream;
                    this._bitmapImage.EndInit();

                    // A frozen image is read-only and can be used from threads other than the one
                    // that created it.
                    if (this._bitmapImage.CanFreeze)
                        this._bitmapImage.Freeze();
                }
                catch
                {
                    // A decoding error leaves no preview instead of reaching the binding.
                    this._bitmapImage = null;
                }
            }
        }

        /// <summary>
        /// Erstellt die Bitmapgrafik (vom Typ System.Drawing.Bitmap, wobei dies nicht ausreichend ist, da dies nur für WinForms verwendet werden kann) aus einem Barcode
        /// </summary>
        private void BuildBarcodeBitmap()
        {
            if (_license == null)
            {
                _license = new Aspose.BarCode.License();
                _license.SetLicense("Aspose.Total.NET.lic");
            }
            
            // The false argument is passed to Evaluate as given; a null result is handled like an
            // empty string.
            string barcodeValue = (Value.Evaluate(Context == null ? IPSxCore.GlobalContext.Instance.Variables : Context.Variables, false))?.ToString();

            if (barcodeValue == null || string.IsNullOrEmpty(barcodeValue.ToString()))
            {
                _bitmap = null;
                return;
            }

            // Type must be a key of BarcodeTypeHelper.Symbology, since the dictionary indexer
            // throws for any other value.
            var barcodeGenerator = new Aspose.BarCode.Generation.BarcodeGenerator(BarcodeTypeHelper.Symbology[Type]);

            barcodeGenerator.CodeText = barcodeValue;
            // The generator's own code text is turned off, so the value appears only through the
            // caption that TextPositionAsInteger enables: 0 above, 1 below, other values none.
            barcodeGenerator.Parameters.Barcode.CodeTextParameters.Location = Aspose.BarCode.Generation.CodeLocation.None;
            barcodeGenerator.Parameters.AutoSizeMode = Aspose.BarCode.Generation.AutoSizeMode.None;
            barcodeGenerator.Parameters.Resolution = this.Resolution;
            barcodeGenerator.Parameters.CaptionAbove.Visible = this.TextPositionAsInteger == 0;
            barcodeGenerator.Parameters.CaptionAbove.Text = barcodeValue;
            barcodeGenerator.Parameters.CaptionBelow.Visible = this.TextPositionAsInteger == 1;
            barcodeGenerator.Parameters.CaptionBelow.Text = barcodeValue;

            // Two-dimensional types use Width as the module size and ignore Height.
            // One-dimensional types use Width as the wide-to-narrow ratio and Height as the bar
            // height.
            if (BarcodeTypeHelper.GetDimension(this.Type) == 2)
            {
                if (this.Width < 0)
                {
                    // Writing through the property announces the adopted default, and later builds
                    // push the stored value to the generator instead.
                    this.Width = barcodeGenerator.Parameters.Barcode.XDimension.Point; // die Defaultwerte nur übernehmen, wenn die Settings Default-Werte darstellen
                }
                else
                {
                    barcodeGenerator.Parameters.Barcode.XDimension.Point = (float)this.Width;
                }
            }
            else
            {
                // If either value is negative, both are replaced. Example: Width 3 and Height -1
                // for Code39 give Width the generator's default ratio and Height its default bar
                // height, discarding the 3.
                if (this.Width < 0 || this.Height < 0)
                {
                    this.Width = barcodeGenerator.Parameters.Barcode.WideNarrowRatio; // die Defaultwerte nur übernehmen, wenn die Settings Default-Werte darstellen
                    this.Height = barcodeGenerator.Parameters.Barcode.BarHeight.Point; // die Defaultwerte nur übernehmen, wenn die Settings Default-Werte darstellen
                }
                else {
                    barcodeGenerator.Parameters.Barcode.WideNarrowRatio = (float)this.Width;
                    barcodeGenerator.Parameters.Barcode.BarHeight.Point = (float)this.Height;
                }
            }

            //Liefert den Barcode als Bild -  wird in Bitmapgrafik (BuildBarcodeImage) genutzt
            this._bitmap = barcodeGenerator.GenerateBarCodeImage();
        }

        #endregion
    }
    /// <summary>
    /// The names are looked up through Babl.GetString each time the sequence is enumerated, since
    /// Select is lazy.
    /// </summary>
    public static class BarcodeTextPositionHelper
    {
        private readonly static string[] Keys = new string[] { "Top", "Bottom", "Hidden" };

        public static System.Collections.Generic.IEnumerable<string> Names
        {
            get
            {
                return Keys.Select(x => Babl.GetString(x));
            }
        }
    }
    /// <summary>
    /// Enumerates the keys of the symbology map, so an instance can serve as the list of selectable
    /// types; StampBarcodeSettings.Samples returns a new one on each read.
    /// </summary>
    public class BarcodeTypeHelper : System.Collections.IEnumerable
    {
        /// <summary>
        /// Only types in this map can be rendered; each value is the encode type handed to
        /// BarcodeGenerator.
        /// </summary>
        private static System.Collections.Generic.Dictionary<IPSxCore.Barcodes.Symbology, Aspose.BarCode.Generation.BaseEncodeType> _symbology = new System.Collections.Generic.Dictionary<IPSxCore.Barcodes.Symbology, Aspose.BarCode.Generation.BaseEncodeType>()
        {
            { IPSxCore.Barcodes.Symbology.QR, Aspose.BarCode.Generation.EncodeTypes.QR },
            { IPSxCore.Barcodes.Symbology.Code39, Aspose.BarCode.Generation.EncodeTypes.Code39Standard },
            { IPSxCore.Barcodes.Symbology.Code11, Aspose.BarCode.Generation.EncodeTypes.Code11 },
            { IPSxCore.Barcodes.Symbology.Code16K, Aspose.BarCode.Generation.EncodeTypes.Code16K },
            { IPSxCore.Barcodes.Symbology.Code39Extended, Aspose.BarCode.Generation.EncodeTypes.Code39Extended },
            { IPSxCore.Barcodes.Symbology.Code93, Aspose.BarCode.Generation.EncodeTypes.Code93Standard },
            { IPSxCore.Barcodes.Symbology.Code93Extended, Aspose.BarCode.Generation.EncodeTypes.Code93Extended },
            { IPSxCore.Barcodes.Symbology.Pdf417, Aspose.BarCode.Generation.EncodeTypes.Pdf417 },
            { IPSxCore.Barcodes.Symbology.DataMatrix, Aspose.BarCode.Generation.EncodeTypes.DataMatrix },
            { IPSxCore.Barcodes.Symbology.MicroPdf417, Aspose.BarCode.Generation.EncodeTypes.MicroPdf417 },
            { IPSxCore.Barcodes.Symbology.Interleaved2of5, Aspose.BarCode.Generation.EncodeTypes.Interleaved2of5 },
            { IPSxCore.Barcodes.Symbology.Postnet, Aspose.BarCode.Generation.EncodeTypes.Postnet },
            { IPSxCore.Barcodes.Symbology.EAN8, Aspose.BarCode.Generation.EncodeTypes.EAN8 },
            { IPSxCore.Barcodes.Symbology.EAN13, Aspose.BarCode.Generation.EncodeTypes.EAN13 },
            { IPSxCore.Barcodes.Symbology.EAN14, Aspose.BarCode.Generation.EncodeTypes.EAN14 },
            { IPSxCore.Barcodes.Symbology.MSI, Aspose.BarCode.Generation.EncodeTypes.MSI },
            { IPSxCore.Barcodes.Symbology.UPCA, Aspose.BarCode.Generation.EncodeTypes.UPCA },
            { IPSxCore.Barcodes.Symbology.UPCE, Aspose.BarCode.Generation.EncodeTypes.UPCE },
            { IPSxCore.Barcodes.Symbology.AustraliaPost, Aspose.BarCode.Generation.EncodeTypes.AustraliaPost },
            { IPSxCore.Barcodes.Symbology.DeutschePostIdentcode, Aspose.BarCode.Generation.EncodeTypes.DeutschePostIdentcode },
            { IPSxCore.Barcodes.Symbology.DeutschePostLeitcode, Aspose.BarCode.Generation.EncodeTypes.DeutschePostLeitcode },
            { IPSxCore.Barcodes.Symbology.Aztec, Aspose.BarCode.Generation.EncodeTypes.Aztec },
            { IPSxCore.Barcodes.Symbology.DataBarExpanded, Aspose.BarCode.Generation.EncodeTypes.DatabarExpanded },
            { IPSxCore.Barcodes.Symbology.ItalianPost25, Aspose.BarCode.Generation.EncodeTypes.ItalianPost25 },
            { IPSxCore.Barcodes.Symbology.IATA2of5, Aspose.BarCode.Generation.EncodeTypes.IATA2of5 },
            { IPSxCore.Barcodes.Symbology.ISBN, Aspose.BarCode.Generation.EncodeTypes.ISBN },
            { IPSxCore.Barcodes.Symbology.ISSN, Aspose.BarCode.Generation.EncodeTypes.ISSN },
            { IPSxCore.Barcodes.Symbology.ISMN, Aspose.BarCode.Generation.EncodeTypes.ISMN },
            { IPSxCore.Barcodes.Symbology.ITF6, Aspose.BarCode.Generation.EncodeTypes.ITF6 },
            { IPSxCore.Barcodes.Symbology.ITF14, Aspose.BarCode.Generation.EncodeTypes.ITF14 },
            { IPSxCore.Barcodes.Symbology.Matrix2of5, Aspose.BarCode.Generation.EncodeTypes.Matrix2of5 },
            { IPSxCore.Barcodes.Symbology.MacroPdf417, Aspose.BarCode.Generation.EncodeTypes.MacroPdf417 },
            { IPSxCore.Barcodes.Symbology.Pharmacode, Aspose.BarCode.Generation.EncodeTypes.Pharmacode },
            { IPSxCore.Barcodes.Symbology.Planet, Aspose.BarCode.Generation.EncodeTypes.Planet },
            { IPSxCore.Barcodes.Symbology.PZN, Aspose.BarCode.Generation.EncodeTypes.PZN },
            { IPSxCore.Barcodes.Symbology.RM4SCC, Aspose.BarCode.Generation.EncodeTypes.RM4SCC },
            { IPSxCore.Barcodes.Symbology.SCC14, Aspose.BarCode.Generation.EncodeTypes.SCC14 },
            { IPSxCore.Barcodes.Symbology.SSCC18, Aspose.BarCode.Generation.EncodeTypes.SSCC18 },
            { IPSxCore.Barcodes.Symbology.Standard2of5, Aspose.BarCode.Generation.EncodeTypes.Standard2of5 },
            { IPSxCore.Barcodes.Symbology.SwissPostParcel, Aspose.BarCode.Generation.EncodeTypes.SwissPostParcel },
            { IPSxCore.Barcodes.Symbology.VIN, Aspose.BarCode.Generation.EncodeTypes.VIN },
            { IPSxCore.Barcodes.Symbology.MaxiCode, Aspose.BarCode.Generation.EncodeTypes.MaxiCode },
        };

        public System.Collections.IEnumerator GetEnumerator()
        {
            foreach (var item in _symbology)
                yield return item.Key;

        }

        /// <summary>
        /// Exposes the shared dictionary itself, so a change made through it affects every settings
        /// instance.
        /// </summary>
        public static System.Collections.Generic.Dictionary<IPSxCore.Barcodes.Symbology, Aspose.BarCode.Generation.BaseEncodeType> Symbology { get { return _symbology; } }


        #region GetDimension
        /// <summary>
        /// Liefert die Dimension des übergebenen Barcode-Typs zurück. 
        /// </summary>
        public static int GetDimension(Symbology code)
        {
            // Yields 2 for the seven types listed below and 1 for every other value, including
            // types outside the map. Example: QR gives 2 and Code39 gives 1.
            int result = 1;

            switch (code)
            {
                case IPSxCore.Barcodes.Symbology.QR:
                case IPSxCore.Barcodes.Symbology.DataMatrix:
                case IPSxCore.Barcodes.Symbology.Pdf417:
                case IPSxCore.Barcodes.Symbology.MicroPdf417:
                case IPSxCore.Barcodes.Symbology.Aztec:
                case IPSxCore.Barcodes.Symbology.MacroPdf417:
                case IPSxCore.Barcodes.Symbology.MaxiCode:
                    result = 2;
                    break;

                default:
                    break;
            }

            return result;
        }
        #endregion
    }
}
