using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Xml;
using IPSxCore.Expression;
using IPSxCore.Zones;

namespace IPSxCore
{
    /// <summary>A rectangle on a page in centi-inches (hundredths of an inch).</summary>
    public class IpsRect
    {
        public IpsRect()
        {
        }

        public IpsRect(int top, int left, int bottom, int right)
        {
            Top = top;
            Left = left;
            Bottom = bottom;
            Right = right;
        }

        public int Left { get; set; }

        public int Top { get; set; }

        public int Right { get; set; }

        public int Bottom { get; set; }

        public int X => Left;

        public int Y => Top;

        public int Width => GetWidth();

        public int Height => GetHeight();

        public int GetWidth() => Right - Left;

        public int GetHeight() => Bottom - Top;

        public bool IsEmpty => GetWidth() <= 0 || GetHeight() <= 0;

        public bool Contains(int x, int y) => x >= Left && x < Right && y >= Top && y < Bottom;

        public bool IntersectsWith(IpsRect other) => other.Left < Right && Left < other.Right && other.Top < Bottom && Top < other.Bottom;

        /// <summary>The rectangle in unit, for an image described by info (pixels need its resolution).</summary>
        public RectangleF ToRect(Unit unit, ImageInfo info)
        {
            double Scale(int value) => info == null ? value : info.CentiInchTo(value, unit);
            return new RectangleF((float)Scale(Left), (float)Scale(Top), (float)Scale(GetWidth()), (float)Scale(GetHeight()));
        }

        public IpsRect Clone() => new IpsRect(Top, Left, Bottom, Right);

        public override bool Equals(object obj) => obj is IpsRect r && r.Left == Left && r.Top == Top && r.Right == Right && r.Bottom == Bottom;

        public override int GetHashCode() => (Left * 397) ^ (Top * 31) ^ (Right * 7) ^ Bottom;

        /// <summary>A copy scaled by multiplier / divisor (centi-inches at 100 to pixels at a resolution).</summary>
        public IpsRect GetScaled(int multiplier, int divisor)
        {
            var scaled = Clone();
            scaled.MulDiv(multiplier, divisor, 0, 0);
            return scaled;
        }

        /// <summary>The rectangle as WPF's (empty for none).</summary>
        public static implicit operator System.Windows.Int32Rect(IpsRect rect) =>
            rect == null ? System.Windows.Int32Rect.Empty : new System.Windows.Int32Rect(rect.Left, rect.Top, rect.GetWidth(), rect.GetHeight());

        /// <summary>Scales the rectangle by multiplier / divisor (rounded), then moves it by (dx, dy).</summary>
        public void MulDiv(int multiplier, int divisor, int dx, int dy)
        {
            int Scale(int value) => (int)Math.Round((double)value * multiplier / divisor);
            Left = Scale(Left) + dx;
            Top = Scale(Top) + dy;
            Right = Scale(Right) + dx;
            Bottom = Scale(Bottom) + dy;
        }

        public override string ToString() => Left + "," + Top + "," + Right + "," + Bottom;
    }

    /// <summary>A point on a page (centi-inches, or pixels where the caller says so).</summary>
    public class IpsPoint
    {
        public IpsPoint(int x, int y)
        {
            X = x;
            Y = y;
        }

        public int X { get; set; }

        public int Y { get; set; }
    }

    /// <summary>The size and resolution of a page image, to convert page units.</summary>
    public class ImageInfo
    {
        public ImageInfo(int width, int height, double resolution)
        {
            Width = width;
            Height = height;
            Resolution = resolution;
        }

        public ImageInfo(int width, int height, int bitsPerPixel, double resolution) : this(width, height, resolution)
        {
            BitsPerPixel = bitsPerPixel;
        }

        public int BitsPerPixel { get; }

        /// <summary>Turns rect from pixels of the image into centi-inches (in place).</summary>
        public void ConvertPixelToCentiInch(IpsRect rect)
        {
            if (rect != null && Resolution > 0)
                rect.MulDiv(100, (int)Math.Round(Resolution), 0, 0);
        }

        public int Width { get; }

        public int Height { get; }

        public double Resolution { get; }

        /// <summary>Converts centi-inches into unit.</summary>
        public double CentiInchTo(double value, Unit unit)
        {
            switch (unit)
            {
                case Unit.Pixel:
                    return value * Resolution / 100.0;
                case Unit.Inch:
                    return value / 100.0;
                case Unit.Centimeter:
                    return value * 2.54 / 100.0;
                case Unit.Meter:
                    return value * 0.0254 / 100.0;
                default:
                    return value;
            }
        }
    }

    /// <summary>
    /// The kinds of zones (Zone.Type) by how their value is read, as numbers of IdrsZone.ZoneType:
    /// text (printed, hand printed, or read as text from a graphic zone), barcode, patch code,
    /// check mark, anchor, text finder.
    /// </summary>
    public static class ZoneTypes
    {
        public const int Normal = (byte)IdrsZone.ZoneType.Text;
        public const int RelativeOcr = (byte)IdrsZone.ZoneType.HandPrint;
        public const int Barcode = (byte)IdrsZone.ZoneType.BarCode;
        public const int PatchCode = (byte)IdrsZone.ZoneType.PatchCode;
        public const int FalseOcr = (byte)IdrsZone.ZoneType.Graphic;
        public const int CheckMark = (byte)IdrsZone.ZoneType.Checkmark;
        public const int Anchor = (byte)IdrsZone.ZoneType.Anchor;
        public const int TextFinder = (byte)IdrsZone.ZoneType.TextFinder;
    }

    /// <summary>The zone kinds by the names the zone wizard gives them (Zone.Type values).</summary>
    public static class ZoneType
    {
        public const byte Text = (byte)IdrsZone.ZoneType.Text;
        public const byte HandPrint = (byte)IdrsZone.ZoneType.HandPrint;
        public const byte BarCode = (byte)IdrsZone.ZoneType.BarCode;
        public const byte PatchCode = (byte)IdrsZone.ZoneType.PatchCode;
        public const byte Checkmark = (byte)IdrsZone.ZoneType.Checkmark;
        public const byte Anchor = (byte)IdrsZone.ZoneType.Anchor;
        public const byte AnchorText = (byte)IdrsZone.ZoneType.AnchorText;
        public const byte TextFinder = (byte)IdrsZone.ZoneType.TextFinder;
    }

    /// <summary>The directions a barcode is looked for in (BcrSettings.Directions): every one, right to left only, right to left and back.</summary>
    public enum ScanDirection : byte
    {
        All = 0x0F,
        RightToLeft = 0x10,
        RightToLeft2Way = 0x20,
    }

    public static class ScanDirectionHelper
    {
        /// <summary>The names of the choices, in the order of ScanDirection's members.</summary>
        public static string[] Names { get; } = Enum.GetNames(typeof(ScanDirection));
    }

    /// <summary>A barcode type a zone can look for: the engine's type and its name.</summary>
    public class AdvancedBarcodeType
    {
        public AdvancedBarcodeType(IDRSNET.BarcodeType type)
        {
            Type = type;
        }

        public IDRSNET.BarcodeType Type { get; }

        public string Name => Type.ToString();

        public override string ToString() => Name;
    }

    /// <summary>The barcode types a zone can look for.</summary>
    public static class AdvancedBarcodeTypes
    {
        public static IList<AdvancedBarcodeType> Types { get; } = ((IDRSNET.BarcodeType[])Enum.GetValues(typeof(IDRSNET.BarcodeType))).Select(t => new AdvancedBarcodeType(t)).ToList();

        /// <summary>The entry of the engine's type.</summary>
        public static AdvancedBarcodeType Find(IDRSNET.BarcodeType type) => Types.First(t => t.Type == type);
    }

    /// <summary>How a barcode or patch-code zone is read: the types looked for (the primary first), directions, patch code.</summary>
    public class BcrSettings : System.ComponentModel.INotifyPropertyChanged
    {
        private byte directions = (byte)ScanDirection.All;
        private int threshold;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public ObservableCollection<AdvancedBarcodeType> Types { get; private set; } = new ObservableCollection<AdvancedBarcodeType>();

        /// <summary>The type looked for first: setting it puts it at the head of Types.</summary>
        public AdvancedBarcodeType Primary
        {
            get => Types.FirstOrDefault();
            set
            {
                Types.Remove(value);
                Types.Insert(0, value);
                OnPropertyChanged("Primary");
            }
        }

        /// <summary>The reading directions tried (a ScanDirection).</summary>
        public byte Directions
        {
            get => directions;
            set
            {
                directions = value;
                OnPropertyChanged("Directions");
            }
        }

        /// <summary>The bar density below which no barcode is read (0: none).</summary>
        public int Threshold
        {
            get => threshold;
            set
            {
                threshold = value;
                OnPropertyChanged("Threshold");
            }
        }

        public IdrsPatch.Patch Patch { get; set; }

        public BcrSettings Clone()
        {
            var clone = (BcrSettings)MemberwiseClone();
            clone.PropertyChanged = null;
            clone.Types = new ObservableCollection<AdvancedBarcodeType>(Types);
            return clone;
        }

        private void OnPropertyChanged(string name) => PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
    }

    /// <summary>A word or value found in a zone, with its place.</summary>
    public class Blob
    {
        public string Value { get; set; }

        public IpsRect Rect { get; set; }
    }

    /// <summary>What the last reading of a zone found (words, or barcodes).</summary>
    public class CaptureZone
    {
        public List<Blob> Blobs { get; } = new List<Blob>();

        public int Count => Blobs.Count;

        /// <summary>Adds what was found to options' blobs.</summary>
        public void GetChildren(CaptureOptions options) => options.Blobs.AddRange(Blobs);
    }

    /// <summary>Flags of PageReader.AnalyzeAsync.</summary>
    [Flags]
    public enum ZoneCreationFlags
    {
        None = 0,
        /// <summary>The zones the area overlaps are the answer (no new zone is made for them).</summary>
        OverlayHits = 1,
        /// <summary>A single zone overlapped grows to take in the whole area.</summary>
        UnionIfSameOverlay = 2,
    }

    /// <summary>
    /// A zone of a page type: a rectangle in centi-inches and how its value is read (text,
    /// barcode, patch code, check mark, anchor, text finder).
    /// </summary>
    public class Zone : HierarchicalData, IDisposable
    {
        private static CancellationTokenSource getValueCancellation;

        /// <summary>The zone being drawn and not yet kept.</summary>
        public static Zone Temporary { get; set; }

        private IpsRect boundingRect = new IpsRect();
        private string value;
        private ZoneStatus status;
        private bool isSelected;

        public Zone(string name, int type, IpsRect boundingRect)
        {
            DisplayName = name;
            Type = (byte)type;
            this.boundingRect = boundingRect ?? new IpsRect();
        }

        public Zone(string name, int type, IpsRect boundingRect, IHierarchicalData parent) : this(name, type, boundingRect)
        {
            Parent = parent;
        }

        /// <summary>A zone read from the &lt;Zone&gt; element the reader stands on (as Write writes it); the reader ends after the element.</summary>
        public Zone(XmlReader xml, IHierarchicalData parent) : this(xml.GetAttribute("name"), ReadInt(xml, "type", ZoneTypes.Normal), null, parent)
        {
            boundingRect = new IpsRect(ReadInt(xml, "top", 0), ReadInt(xml, "left", 0), ReadInt(xml, "bottom", 0), ReadInt(xml, "right", 0));
            if (xml.GetAttribute("primaryLanguage") != null)
                OcrSettings.PrimaryLanguage = ReadInt(xml, "primaryLanguage", OcrSettings.DefaultLanguage);
            OcrSettings.SecondaryLanguage = ReadInt(xml, "secondaryLanguage", OcrSettings.NoLanguage);
            OcrSettings.ThirdLanguage = ReadInt(xml, "thirdLanguage", OcrSettings.NoLanguage);
            OcrSettings.FourthLanguage = ReadInt(xml, "fourthLanguage", OcrSettings.NoLanguage);
            OcrSettings.TextType = (IdrsZone.TextTypeEx)ReadInt(xml, "textType", 0);
            foreach (var name in (xml.GetAttribute("barcodeTypes") ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                BcrSettings.Types.Add(AdvancedBarcodeTypes.Types.First(t => t.Name == name));
            BcrSettings.Directions = (byte)ReadInt(xml, "directions", (byte)ScanDirection.All);
            OcrSettings.Charset = xml.GetAttribute("charset");
            OcrSettings.IsCustomCharset = xml.GetAttribute("customCharset") == "true";
            Condition = new BooleanExpression(xml.GetAttribute("condition"));
            if (xml.GetAttribute("anchorShape") != null)
                AnchorShape = ReadInt(xml, "anchorShape", AnchorShape);
            CombinedCondition = xml.GetAttribute("combinedCondition");
            IsAnywhere = xml.GetAttribute("anywhere") == "true";
            CheckMarkMinThreshold = ReadInt(xml, "checkMarkMin", CheckMarkMinThreshold);
            CheckMarkMaxThreshold = ReadInt(xml, "checkMarkMax", CheckMarkMaxThreshold);
            xml.Skip();
        }

        private static int ReadInt(XmlReader xml, string name, int defaultValue) => int.TryParse(xml.GetAttribute(name), out var value) ? value : defaultValue;

        /// <summary>The zone, as its XML, onto the clipboard (as text).</summary>
        public void CopyToClipBoard()
        {
            var text = new System.IO.StringWriter();
            using (var xml = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
                Write(xml, 0, true);
            System.Windows.Clipboard.SetText(text.ToString());
        }

        /// <summary>
        /// Writes the zone as a &lt;Zone&gt; element: name, kind and rectangle, with index its
        /// position (none when negative), and with withSettings its recognition settings.
        /// </summary>
        public void Write(XmlWriter xml, int index, bool withSettings)
        {
            xml.WriteStartElement("Zone");
            xml.WriteAttributeString("name", DisplayName ?? string.Empty);
            if (index >= 0)
                xml.WriteAttributeString("index", index.ToString());
            xml.WriteAttributeString("type", Type.ToString());
            xml.WriteAttributeString("left", boundingRect.Left.ToString());
            xml.WriteAttributeString("top", boundingRect.Top.ToString());
            xml.WriteAttributeString("right", boundingRect.Right.ToString());
            xml.WriteAttributeString("bottom", boundingRect.Bottom.ToString());
            if (withSettings)
            {
                xml.WriteAttributeString("primaryLanguage", OcrSettings.PrimaryLanguage.ToString());
                xml.WriteAttributeString("secondaryLanguage", OcrSettings.SecondaryLanguage.ToString());
                xml.WriteAttributeString("thirdLanguage", OcrSettings.ThirdLanguage.ToString());
                xml.WriteAttributeString("fourthLanguage", OcrSettings.FourthLanguage.ToString());
                xml.WriteAttributeString("textType", ((int)OcrSettings.TextType).ToString());
                if (BcrSettings?.Types.Count > 0)
                    xml.WriteAttributeString("barcodeTypes", string.Join(",", BcrSettings.Types));
                if (BcrSettings != null)
                    xml.WriteAttributeString("directions", BcrSettings.Directions.ToString());
                if (OcrSettings.Charset != null)
                    xml.WriteAttributeString("charset", OcrSettings.Charset);
                if (OcrSettings.IsCustomCharset)
                    xml.WriteAttributeString("customCharset", "true");
                if (!string.IsNullOrEmpty(Condition?.Expression))
                    xml.WriteAttributeString("condition", Condition.Expression);
                if (IsAnchorShape)
                    xml.WriteAttributeString("anchorShape", AnchorShape.ToString());
                if (CombinedCondition != null)
                    xml.WriteAttributeString("combinedCondition", CombinedCondition);
                if (IsAnywhere)
                    xml.WriteAttributeString("anywhere", "true");
                xml.WriteAttributeString("checkMarkMin", CheckMarkMinThreshold.ToString());
                xml.WriteAttributeString("checkMarkMax", CheckMarkMaxThreshold.ToString());
            }
            xml.WriteEndElement();
        }

        /// <summary>A copy of other (settings and rectangle), with a new id and no parent.</summary>
        public Zone(Zone other) : this(other.DisplayName, other.Type, other.boundingRect.Clone())
        {
            CopySettings(other, true);
        }

        private byte type;

        /// <summary>The kind of zone (an IdrsZone.ZoneType).</summary>
        public byte Type
        {
            get => type;
            set
            {
                type = value;
                OnPropertyChanged("Type");
            }
        }

        public bool IsText => Type == ZoneTypes.Normal || Type == ZoneTypes.RelativeOcr || Type == ZoneTypes.FalseOcr;

        public bool IsBarcode => Type == ZoneTypes.Barcode;

        public bool IsPatch => Type == ZoneTypes.PatchCode;

        public bool IsCheckMark => Type == ZoneTypes.CheckMark;

        public bool IsAnchor => IsAnchorText || IsAnchorShape;

        public bool IsAnchorText => Type == ZoneType.AnchorText;

        /// <summary>An anchor found by its shape (AnchorShape).</summary>
        public bool IsAnchorShape => Type == ZoneTypes.Anchor;

        public bool IsTextFinder => Type == ZoneTypes.TextFinder;

        /// <summary>The zone's rectangle; what the getter gives is a copy (changing it leaves the zone as it is).</summary>
        public IpsRect BoundingRect
        {
            get => boundingRect.Clone();
            set
            {
                boundingRect = value ?? new IpsRect();
                OnPropertyChanged("BoundingRect");
            }
        }

        /// <summary>Where the zone was found on the last page (anchors move it).</summary>
        public IpsRect DetectedRect { get; set; }

        /// <summary>Where the anchor's mark was found on the last page (page pixels; 0, 0 when none).</summary>
        public IpsPoint DetectedAnchor { get; set; } = new IpsPoint(0, 0);

        /// <summary>The shape an anchor looks for (0 to 8), -1 for any.</summary>
        public int AnchorShape
        {
            get => anchorShape;
            set
            {
                anchorShape = value;
                OnPropertyChanged("AnchorShape");
            }
        }

        private int anchorShape = -1;

        /// <summary>The words the last reading found on the page, and the barcodes.</summary>
        public CaptureZone PageZone { get; internal set; }

        public CaptureZone BarcodeZone { get; internal set; }

        /// <summary>The image file of the check mark's sample (PageReader.CreateCheckMarkSample).</summary>
        public string CheckMarkSample { get; set; }

        public ImageInfo ImageInfo { get; set; }

        public string Value
        {
            get => value;
            set
            {
                this.value = value;
                Analysed = true;
                OnPropertyChanged("Value");
                OnPropertyChanged("HasValue");
            }
        }

        public bool HasValue => !string.IsNullOrEmpty(value);

        public bool Analysed { get; private set; }

        public ZoneStatus Status
        {
            get => status;
            set
            {
                status = value;
                OnPropertyChanged("Status");
            }
        }

        public OcrSettings OcrSettings { get; set; } = new OcrSettings();

        public BcrSettings BcrSettings { get; set; } = new BcrSettings();

        public TextFinderSettings TextFinderSettings { get; set; } = new TextFinderSettings();

        public int CheckMarkMinThreshold { get; set; } = 10;

        public int CheckMarkMaxThreshold { get; set; } = 60;

        /// <summary>The condition on the value.</summary>
        public BooleanExpression Condition { get; set; } = new BooleanExpression("");

        /// <summary>Conditions of several zones joined ("Zone1 AND Zone2").</summary>
        public string CombinedCondition { get; set; }

        /// <summary>The collection the zone is in (its Parent, when that is one).</summary>
        public ZoneCollection Collection => Parent as ZoneCollection;

        public int Index => Collection?.IndexOf(this) ?? -1;

        public int ReferenceCount { get; set; }

        /// <summary>The zone's condition does not parse.</summary>
        public override bool HasError => Condition?.HasError ?? false;

        public bool IsTemporary { get; set; }

        public bool IsAnywhere { get; set; }

        public bool IsDefined { get; set; }

        public bool IsHidden { get; set; }

        public bool IsLocked { get; set; }

        public bool IsDeleted { get; private set; }

        public bool IsMoving { get; private set; }

        public bool IsResizing { get; private set; }

        public bool IsReading { get; private set; }

        public bool IsRefreshing { get; set; }

        public override bool IsSelected
        {
            get => isSelected;
            set
            {
                isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        public void BeginMoving() => IsMoving = true;

        public void EndMoving()
        {
            IsMoving = false;
            Status = ZoneStatus.Changed;
        }

        public void BeginResizing() => IsResizing = true;

        public void EndResizing()
        {
            IsResizing = false;
            Status = ZoneStatus.Changed;
        }

        public void EndEditing() => IsMoving = IsResizing = false;

        public bool IsEditing => IsMoving || IsResizing;

        public void Inflate(int margin)
        {
            BoundingRect = new IpsRect(boundingRect.Top - margin, boundingRect.Left - margin, boundingRect.Bottom + margin, boundingRect.Right + margin);
        }

        /// <summary>Places the zone at (left, top) with that width and height (rounded to centi-inches).</summary>
        public void SetExtend(double left, double top, double width, double height)
        {
            int l = (int)Math.Round(left), t = (int)Math.Round(top);
            BoundingRect = new IpsRect(t, l, t + (int)Math.Round(height), l + (int)Math.Round(width));
        }

        public void Translate(double dx, double dy)
        {
            int x = (int)Math.Round(dx), y = (int)Math.Round(dy);
            BoundingRect = new IpsRect(boundingRect.Top + y, boundingRect.Left + x, boundingRect.Bottom + y, boundingRect.Right + x);
        }

        /// <summary>Takes over the rectangle and settings of other.</summary>
        public void Copy(Zone other)
        {
            BoundingRect = other.boundingRect.Clone();
            CopySettings(other, true);
        }

        /// <summary>Takes over the recognition settings of other, not its type (mask: the settings pasted; its callers pass them all).</summary>
        public void CopySettings(Zone other, uint mask) => CopySettings(other, false);

        /// <summary>Takes over the recognition settings of other (and its type when withType).</summary>
        public void CopySettings(Zone other, bool withType)
        {
            if (withType) Type = other.Type;
            OcrSettings = other.OcrSettings?.Clone();
            BcrSettings = other.BcrSettings?.Clone();
            TextFinderSettings = other.TextFinderSettings?.Clone();
            CheckMarkMinThreshold = other.CheckMarkMinThreshold;
            CheckMarkMaxThreshold = other.CheckMarkMaxThreshold;
            Condition = new BooleanExpression(other.Condition?.Expression);
            CombinedCondition = other.CombinedCondition;
            IsAnywhere = other.IsAnywhere;
            AnchorShape = other.AnchorShape;
        }

        /// <summary>Takes over the check-mark thresholds of other.</summary>
        public void CopyCheckmarkSettings(Zone other)
        {
            CheckMarkMinThreshold = other.CheckMarkMinThreshold;
            CheckMarkMaxThreshold = other.CheckMarkMaxThreshold;
            OnPropertyChanged("CheckMarkMinThreshold");
        }

        /// <summary>Takes over the shape and languages an anchor of other looks for.</summary>
        public void CopyAnchorSettings(Zone other)
        {
            AnchorShape = other.AnchorShape;
            OcrSettings = other.OcrSettings?.Clone();
        }

        /// <summary>Whether the zone's value was read (since the last change).</summary>
        public bool IsRead() => Analysed && Status != ZoneStatus.Changed;

        /// <summary>
        /// The value of the zone on image. Reading the page (OCR, barcodes) is the recognition
        /// engine's work; without it the value last set stays the zone's value.
        /// </summary>
        public string GetValue(Image image)
        {
            IsReading = true;
            try
            {
                if (image != null)
                    ImageInfo = new ImageInfo(image.Width, image.Height, image.Resolution);
                Status = ZoneStatus.None;
                Analysed = true;
                return value;
            }
            finally
            {
                IsReading = false;
            }
        }

        /// <summary>Whether the combined condition holds: every zone it names (joined by AND) has a value.</summary>
        public bool EvaluateCombinedCondition()
        {
            if (string.IsNullOrWhiteSpace(CombinedCondition)) return HasValue;
            var siblings = (IEnumerable<Zone>)Collection ?? Enumerable.Empty<Zone>();
            var blobs = new List<string>();
            CombinedCondition.GetBlobs(ref blobs);
            return blobs.All(n => siblings.FirstOrDefault(z => string.Equals(z.DisplayName, n, StringComparison.OrdinalIgnoreCase))?.HasValue ?? false);
        }

        public void UpdateCheckMarkThreshold()
        {
            if (CheckMarkMinThreshold > CheckMarkMaxThreshold)
            {
                var low = CheckMarkMaxThreshold;
                CheckMarkMaxThreshold = CheckMarkMinThreshold;
                CheckMarkMinThreshold = low;
            }
        }

        /// <summary>Cancels a reading in progress; false when none runs.</summary>
        public static bool TryCancelGetValue()
        {
            var source = getValueCancellation;
            if (source == null) return false;
            source.Cancel();
            return true;
        }

        public static void ClearGetValueCancellationTokenSource()
        {
            getValueCancellation?.Dispose();
            getValueCancellation = null;
        }

        public static void ClearUsedCheckmarkSamples()
        {
        }

        public static void DeleteUnusedCheckmarkSampleFiles()
        {
        }

        public void MarkAsDeleted()
        {
            IsDeleted = true;
            OnPropertyChanged("IsDeleted");
        }

        /// <summary>Takes the zone out of its collection.</summary>
        public void Detach()
        {
            Parent = null;
        }

        /// <summary>Keeps a temporary zone: it is no longer the one being drawn.</summary>
        public void AddToProject()
        {
            IsTemporary = false;
            if (Temporary == this) Temporary = null;
        }

        public void Dispose()
        {
            if (Temporary == this) Temporary = null;
        }

        /// <summary>A copy outside the tree (no parent), with the same values.</summary>
        public override object Clone()
        {
            return new Zone(this) { value = value, Analysed = Analysed, IsTemporary = IsTemporary, IsDefined = IsDefined, CheckMarkSample = CheckMarkSample };
        }

        public override string ToString() => DisplayName;
    }

    /// <summary>The zones of a page type, with unique names; the tree node of the zones (a zone's Parent).</summary>
    public class ZoneCollection : ObservableCollection<Zone>, IHierarchicalData
    {
        /// <summary>Set while a project is imported (zones keep their names).</summary>
        public static bool IsImporting { get; set; }

        /// <summary>The version of the zone format read.</summary>
        public static int Version { get; set; }

        private ImageInfo imageInfo;
        private string displayName;
        private bool isSelected;

        public ZoneCollection(IHierarchicalData parent = null, bool isSystem = false)
        {
            Parent = parent;
            IsSystem = isSystem;
        }

        public IHierarchicalData Parent { get; set; }

        public ObservableCollection<Zone> Children => this;

        System.Collections.IList IHierarchicalData.Children => this;

        public string DisplayName
        {
            get => displayName ?? "Zones";
            set
            {
                displayName = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("DisplayName"));
            }
        }

        public bool IsSelected
        {
            get => isSelected;
            set
            {
                isSelected = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("IsSelected"));
            }
        }

        /// <summary>One of the zones has an error (its condition).</summary>
        public bool HasError => this.Any(zone => zone.HasError);

        public bool IsMovable => false;

        public bool IsRemovable => false;

        public bool IsMultiSelectAllowed { get; set; }

        /// <summary>A copy with copies of the zones, under the same parent.</summary>
        public object Clone()
        {
            var copy = new ZoneCollection(Parent, IsSystem) { displayName = displayName };
            foreach (var zone in this)
                copy.Add((Zone)zone.Clone());
            return copy;
        }

        public T FindAncestorOfType<T>() where T : class => HierarchicalData.FindAncestorOfType<T>(this);

        public void GenerateName() => GenerateName(DisplayName, Parent);

        public void GenerateName(string name, IHierarchicalData parent) => DisplayName = HierarchicalData.UniqueName(name, parent?.Children, this);

        public Image GetCurrentImage() => null;

        public IHierarchicalData GetProject() => Parent?.GetProject() ?? this;

        public void Update()
        {
            OnCollectionChanged(new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Reset));
        }

        /// <summary>A collection the program keeps (not shown to the user).</summary>
        public bool IsSystem { get; }

        public ImageInfo ImageInfo
        {
            get => imageInfo;
            set
            {
                imageInfo = value;
                foreach (var zone in this) zone.ImageInfo = value;
            }
        }

        protected override void InsertItem(int index, Zone item)
        {
            if (!IsImporting && this.Any(z => string.Equals(z.DisplayName, item.DisplayName, StringComparison.OrdinalIgnoreCase)))
                item.DisplayName = GetDefaultName();
            if (imageInfo != null) item.ImageInfo = imageInfo;
            base.InsertItem(index, item);
            item.Parent = this;
        }

        protected override void ClearItems()
        {
            var zones = this.ToList();
            base.ClearItems();
            foreach (var zone in zones.Where(z => z.Parent == this)) zone.Parent = null;
        }

        protected override void RemoveItem(int index)
        {
            var zone = this[index];
            base.RemoveItem(index);
            if (zone.Parent == this) zone.Parent = null;
        }

        public string GetDefaultName() => ModelCollections.FreeName("Zone", Count + 1, n => this.Any(z => string.Equals(z.DisplayName, n, StringComparison.OrdinalIgnoreCase)));

        public void AddAfter(Zone zone, Zone after) => Insert(ModelCollections.IndexAfter(this, after), zone);

        public void AddRange(IEnumerable<Zone> zones)
        {
            foreach (var zone in zones.ToList()) Add(zone);
        }

        public void RemoveRange(IEnumerable<Zone> zones)
        {
            foreach (var zone in zones.ToList()) Remove(zone);
        }

        /// <summary>The zones lying wholly inside rect.</summary>
        public IEnumerable<Zone> EnumerateIn(IpsRect rect)
        {
            return this.Where(z => z.BoundingRect.Left >= rect.Left && z.BoundingRect.Right <= rect.Right
                && z.BoundingRect.Top >= rect.Top && z.BoundingRect.Bottom <= rect.Bottom);
        }

        /// <summary>The zones overlapping rect.</summary>
        public IEnumerable<Zone> Intersect(IpsRect rect) => this.Where(z => z.BoundingRect.IntersectsWith(rect));

        /// <summary>Gives every other check-mark zone of the collection the thresholds of source.</summary>
        public void CopyCheckmarkSettings(Zone source)
        {
            foreach (var zone in this.Where(z => z.IsCheckMark && z != source))
                zone.CopyCheckmarkSettings(source);
        }

        /// <summary>The zone at index, or the first after it that is shown when isShown; null past the end.</summary>
        public static Zone GetAt(ZoneCollection zones, int index, bool isShown)
        {
            return zones.Skip(Math.Max(index, 0)).FirstOrDefault(z => !isShown || !z.IsHidden && !z.IsDeleted);
        }

        /// <summary>The topmost (last drawn) zone of zones holding the point (x, y) in centi-inches.</summary>
        public static Zone GetAt(IEnumerable<Zone> zones, int x, int y)
        {
            return zones?.LastOrDefault(z => !z.IsDeleted && z.BoundingRect.Contains(x, y));
        }
    }

    public static class ZoneConditions
    {
        /// <summary>Adds the zone names ("blobs") a combined condition joins ("Zone1 AND Zone2") to blobs.</summary>
        public static void GetBlobs(this string combinedCondition, ref List<string> blobs)
        {
            blobs.AddRange(combinedCondition.Split(new[] { " AND ", "&&" }, StringSplitOptions.RemoveEmptyEntries).Select(n => n.Trim()));
        }
    }

    /// <summary>Names of zone kinds.</summary>
    public static class ZoneHelper
    {
        public static string GetName(int type)
        {
            switch (type)
            {
                case ZoneTypes.Barcode: return "Barcode";
                case ZoneTypes.PatchCode: return "PatchCode";
                case ZoneTypes.CheckMark: return "CheckMark";
                case ZoneTypes.Anchor: return "Anchor";
                case ZoneTypes.TextFinder: return "TextFinder";
                case ZoneType.AnchorText: return "AnchorText";
                case ZoneTypes.RelativeOcr: return "RelativeOcr";
                case ZoneTypes.FalseOcr: return "FalseOcr";
                default: return "Ocr";
            }
        }

        public static string GetName(ZoneStatus status) => status.ToString();
    }

    /// <summary>
    /// The recognition settings of a zone or a project: languages (numbers of the engine's list,
    /// IdrsLanguage.Language; 101 is none), character set.
    /// </summary>
    public class OcrSettings : System.ComponentModel.INotifyPropertyChanged
    {
        public const int NoLanguage = 101;

        /// <summary>The language used when neither the zone, the project nor the user names one (English).</summary>
        public static int DefaultLanguage { get; set; }

        /// <summary>The project's language, used before the default one.</summary>
        public static int? ProjectLanguage { get; set; }

        /// <summary>The user's language, used when neither the project nor the zone names one.</summary>
        public static int? UserLanguage { get; set; }

        private int? primaryLanguage;
        private int secondaryLanguage = NoLanguage, thirdLanguage = NoLanguage, fourthLanguage = NoLanguage;
        private IdrsZone.TextTypeEx textType;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public int PrimaryLanguage
        {
            get => primaryLanguage ?? ProjectLanguage ?? UserLanguage ?? DefaultLanguage;
            set { primaryLanguage = value; OnPropertyChanged("PrimaryLanguage"); }
        }

        public int SecondaryLanguage
        {
            get => secondaryLanguage;
            set { secondaryLanguage = value; OnPropertyChanged("SecondaryLanguage"); }
        }

        public int ThirdLanguage
        {
            get => thirdLanguage;
            set { thirdLanguage = value; OnPropertyChanged("ThirdLanguage"); }
        }

        public int FourthLanguage
        {
            get => fourthLanguage;
            set { fourthLanguage = value; OnPropertyChanged("FourthLanguage"); }
        }

        /// <summary>The kind of print read (machine print, a MICR or OCR-A/B font, dot matrix, hand print).</summary>
        public IdrsZone.TextTypeEx TextType
        {
            get => textType;
            set { textType = value; OnPropertyChanged("TextType"); }
        }

        /// <summary>The characters of TextType when no set of its own is given: digits for the numeric fonts, else all (null).</summary>
        public string DefaultCharset => IdrsZone.TextTypes.GetCharset(TextType);

        /// <summary>Spaces are taken out of the text read.</summary>
        public bool IsRemovingSpaces { get; set; }

        /// <summary>Line breaks and tabs are taken out of the text read.</summary>
        public bool IsRemovingFormat { get; set; }

        /// <summary>The characters recognised when IsCustomCharset.</summary>
        public string Charset { get; set; }

        public bool IsCustomCharset { get; set; }

        public string UnrecognizedCharacter { get; set; } = "~";

        /// <summary>Recognition options of the zone.</summary>
        public CaptureOptions CaptureOptions { get; set; } = new CaptureOptions();

        public OcrSettings Clone()
        {
            var clone = (OcrSettings)MemberwiseClone();
            clone.PropertyChanged = null;
            clone.CaptureOptions = new CaptureOptions(CaptureOptions);
            return clone;
        }

        private void OnPropertyChanged(string name) => PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
    }

    /// <summary>The capture options all zones share (ZoneProperties restores them on cancel).</summary>
    public static class Capture
    {
        public static CaptureOptions Options { get; } = new CaptureOptions();
    }

    /// <summary>Recognition options: the character put for one that can't be read.</summary>
    public class CaptureOptions : System.ComponentModel.INotifyPropertyChanged
    {
        private char unrecognizedCharacter = '~';

        public CaptureOptions()
        {
        }

        public CaptureOptions(CaptureOptions other)
        {
            if (other != null) unrecognizedCharacter = other.unrecognizedCharacter;
        }

        /// <summary>The words or barcodes gathered (CaptureZone.GetChildren).</summary>
        public List<Blob> Blobs { get; } = new List<Blob>();

        /// <summary>Takes over the options of other (as a change).</summary>
        public void Copy(CaptureOptions other) => UnrecognizedCharacter = other.UnrecognizedCharacter;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public char UnrecognizedCharacter
        {
            get => unrecognizedCharacter;
            set
            {
                if (unrecognizedCharacter == value) return;
                unrecognizedCharacter = value;
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("UnrecognizedCharacter"));
            }
        }
    }
}
