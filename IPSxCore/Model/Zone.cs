using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Xml;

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

        public override string ToString() => Left + "," + Top + "," + Right + "," + Bottom;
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

    /// <summary>The kinds of zones (Zone.Type).</summary>
    public static class ZoneTypes
    {
        public const int Normal = 0;
        public const int RelativeOcr = 1;
        public const int Barcode = 2;
        public const int PatchCode = 3;
        public const int FalseOcr = 4;
        public const int CheckMark = 5;
        public const int Anchor = 6;
        public const int TextFinder = 7;
    }

    public class BcrSettings
    {
        /// <summary>The reading directions tried (flags: 1 left-right, 2 top-bottom, 4 right-left, 8 bottom-top).</summary>
        public int Directions { get; set; } = 15;

        public BcrSettings Clone() => (BcrSettings)MemberwiseClone();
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
            Type = type;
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
            OcrSettings.Charset = xml.GetAttribute("charset");
            OcrSettings.IsCustomCharset = xml.GetAttribute("customCharset") == "true";
            Condition = xml.GetAttribute("condition");
            CombinedCondition = xml.GetAttribute("combinedCondition");
            IsAnywhere = xml.GetAttribute("anywhere") == "true";
            CheckMarkMinThreshold = ReadInt(xml, "checkMarkMin", CheckMarkMinThreshold);
            CheckMarkMaxThreshold = ReadInt(xml, "checkMarkMax", CheckMarkMaxThreshold);
            xml.Skip();
        }

        private static int ReadInt(XmlReader xml, string name, int defaultValue) => int.TryParse(xml.GetAttribute(name), out var value) ? value : defaultValue;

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
                if (OcrSettings.Charset != null)
                    xml.WriteAttributeString("charset", OcrSettings.Charset);
                if (OcrSettings.IsCustomCharset)
                    xml.WriteAttributeString("customCharset", "true");
                if (Condition != null)
                    xml.WriteAttributeString("condition", Condition);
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

        public int Type { get; set; }

        public bool IsText => Type == ZoneTypes.Normal || Type == ZoneTypes.RelativeOcr || Type == ZoneTypes.FalseOcr;

        public bool IsBarcode => Type == ZoneTypes.Barcode;

        public bool IsPatch => Type == ZoneTypes.PatchCode;

        public bool IsCheckMark => Type == ZoneTypes.CheckMark;

        public bool IsAnchor => Type == ZoneTypes.Anchor || IsAnchorText || IsAnchorShape;

        public bool IsAnchorText { get; set; }

        public bool IsAnchorShape => AnchorShape != null;

        public bool IsTextFinder => Type == ZoneTypes.TextFinder;

        public IpsRect BoundingRect
        {
            get => boundingRect;
            set
            {
                boundingRect = value ?? new IpsRect();
                OnPropertyChanged("BoundingRect");
            }
        }

        /// <summary>Where the zone was found on the last page (anchors move it).</summary>
        public IpsRect DetectedRect { get; set; }

        public Zone DetectedAnchor { get; set; }

        public object AnchorShape { get; set; }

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

        public TextFinderPosition TextFinderSettings { get; set; }

        public int CheckMarkMinThreshold { get; set; } = 10;

        public int CheckMarkMaxThreshold { get; set; } = 60;

        /// <summary>The condition on the value (an expression text).</summary>
        public string Condition { get; set; }

        /// <summary>Conditions of several zones joined ("Zone1 AND Zone2").</summary>
        public string CombinedCondition { get; set; }

        /// <summary>The collection the zone is in.</summary>
        public ZoneCollection Collection { get; internal set; }

        public int Index => Collection?.IndexOf(this) ?? -1;

        public int ReferenceCount { get; set; }

        public bool IsTemporary { get; set; }

        public bool IsAnywhere { get; set; }

        public bool IsDefined { get; set; }

        public bool IsHidden { get; set; }

        public bool IsLocked { get; set; }

        public bool IsDeleted { get; private set; }

        public bool IsEditing { get; private set; }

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

        public void EndEditing() => IsEditing = false;

        public void Inflate(int margin)
        {
            BoundingRect = new IpsRect(boundingRect.Top - margin, boundingRect.Left - margin, boundingRect.Bottom + margin, boundingRect.Right + margin);
        }

        public void SetExtend(int left, int top, int right, int bottom)
        {
            BoundingRect = new IpsRect(top, left, bottom, right);
        }

        public void Translate(int dx, int dy)
        {
            BoundingRect = new IpsRect(boundingRect.Top + dy, boundingRect.Left + dx, boundingRect.Bottom + dy, boundingRect.Right + dx);
        }

        /// <summary>Takes over the rectangle and settings of other.</summary>
        public void Copy(Zone other)
        {
            BoundingRect = other.boundingRect.Clone();
            CopySettings(other, true);
        }

        /// <summary>Takes over the recognition settings of other (and its type when withType).</summary>
        public void CopySettings(Zone other, bool withType)
        {
            if (withType) Type = other.Type;
            OcrSettings = other.OcrSettings?.Clone();
            BcrSettings = other.BcrSettings?.Clone();
            TextFinderSettings = other.TextFinderSettings;
            CheckMarkMinThreshold = other.CheckMarkMinThreshold;
            CheckMarkMaxThreshold = other.CheckMarkMaxThreshold;
            Condition = other.Condition;
            CombinedCondition = other.CombinedCondition;
            IsAnywhere = other.IsAnywhere;
            IsAnchorText = other.IsAnchorText;
            AnchorShape = other.AnchorShape;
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
        public bool TryCancelGetValue()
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
            Collection?.Remove(this);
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

        public override object Clone()
        {
            var copy = new Zone(this) { Parent = Parent };
            return copy;
        }

        public override string ToString() => DisplayName;
    }

    /// <summary>The zones of a page type, with unique names.</summary>
    public class ZoneCollection : ObservableCollection<Zone>
    {
        /// <summary>Set while a project is imported (zones keep their names).</summary>
        public static bool IsImporting { get; set; }

        /// <summary>The version of the zone format read.</summary>
        public static int Version { get; set; }

        private ImageInfo imageInfo;

        public ZoneCollection(IHierarchicalData parent = null, bool isSystem = false)
        {
            Parent = parent;
            IsSystem = isSystem;
        }

        public IHierarchicalData Parent { get; }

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
            item.Collection = this;
            base.InsertItem(index, item);
        }

        protected override void ClearItems()
        {
            foreach (var zone in this) zone.Collection = null;
            base.ClearItems();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Collection = null;
            base.RemoveItem(index);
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

        /// <summary>Takes over the check-mark thresholds of the zones of the same name in other.</summary>
        public void CopyCheckmarkSettings(ZoneCollection other)
        {
            foreach (var zone in this.Where(z => z.IsCheckMark))
            {
                var source = other.FirstOrDefault(z => z.IsCheckMark && string.Equals(z.DisplayName, zone.DisplayName, StringComparison.OrdinalIgnoreCase));
                if (source == null) continue;
                zone.CheckMarkMinThreshold = source.CheckMarkMinThreshold;
                zone.CheckMarkMaxThreshold = source.CheckMarkMaxThreshold;
            }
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
    public class OcrSettings
    {
        public const int NoLanguage = 101;

        /// <summary>The language used when neither the zone, the project nor the user names one (English).</summary>
        public static int DefaultLanguage { get; set; }

        /// <summary>The project's language, used before the default one.</summary>
        public static int? ProjectLanguage { get; set; }

        /// <summary>The user's language, used when neither the project nor the zone names one.</summary>
        public static int? UserLanguage { get; set; }

        private int? primaryLanguage;

        public int PrimaryLanguage
        {
            get => primaryLanguage ?? ProjectLanguage ?? UserLanguage ?? DefaultLanguage;
            set => primaryLanguage = value;
        }

        public int SecondaryLanguage { get; set; } = NoLanguage;

        public int ThirdLanguage { get; set; } = NoLanguage;

        public int FourthLanguage { get; set; } = NoLanguage;

        /// <summary>The characters recognised when IsCustomCharset.</summary>
        public string Charset { get; set; }

        public bool IsCustomCharset { get; set; }

        public string UnrecognizedCharacter { get; set; } = "~";

        /// <summary>Recognition options of the zone.</summary>
        public CaptureOptions CaptureOptions { get; set; } = new CaptureOptions();

        public OcrSettings Clone()
        {
            var clone = (OcrSettings)MemberwiseClone();
            clone.CaptureOptions = new CaptureOptions(CaptureOptions);
            return clone;
        }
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
