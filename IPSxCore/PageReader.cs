using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using IDRSNET;
using ZXing;

namespace IPSxCore
{
    /// <summary>
    /// Reads the zones of page images through the OCR engine; one for the process. The page read
    /// is the image the designer shows (Selection.CurrentImage). A zone's text is what the
    /// engine's recognition of its area gives, its barcodes what ZXing.Net finds there; check
    /// marks need the engine's reader.
    /// </summary>
    public class PageReader : IDisposable
    {
        public static PageReader Instance { get; } = new PageReader();

        /// <summary>The zone copied last (SetToClipboard), pasted as a new zone or as settings.</summary>
        public static Zone Clipboard { get; private set; }

        /// <summary>Whether a page shown is analysed, and its zones read, when it is shown.</summary>
        public static bool AutoAnalyzeImage { get; set; } = true;

        public static bool AutoReadZonesImage { get; set; } = true;

        private readonly HashSet<Zone> autoUpdated = new HashSet<Zone>();
        private int pending;
        private CancellationTokenSource abort = new CancellationTokenSource();

        /// <summary>The page the zones are read on.</summary>
        public Image Image => Selection.Instance.CurrentImage;

        /// <summary>The resolution of that page (0 without one).</summary>
        public double Resolution => Image?.Resolution ?? 0;

        /// <summary>Readings are still running.</summary>
        public bool HasPending => pending > 0;

        /// <summary>The reader's format of each barcode type a zone can look for.</summary>
        private static readonly Dictionary<IDRSNET.BarcodeType, BarcodeFormat> Formats = new Dictionary<IDRSNET.BarcodeType, BarcodeFormat>
        {
            [IDRSNET.BarcodeType.CODE128] = BarcodeFormat.CODE_128,
            [IDRSNET.BarcodeType.TwoDimensional_Datamatrix] = BarcodeFormat.DATA_MATRIX,
        };

        /// <summary>Keeps a copy of zone as the clipboard's; with withValue its value also goes to the system clipboard.</summary>
        public static void SetToClipboard(Zone zone, System.Windows.TextDataFormat format, bool withValue)
        {
            Clipboard = (Zone)zone.Clone();
            if (withValue && zone.HasValue)
                System.Windows.Clipboard.SetText(zone.Value, format);
        }

        /// <summary>Reads the zones on the page, one after the other.</summary>
        public void Read(IEnumerable<Zone> zones)
        {
            foreach (var zone in zones.ToList())
            {
                if (abort.IsCancellationRequested)
                    return;
                Read(zone);
            }
        }

        /// <summary>Reads the zone in the background.</summary>
        public Task ReadAsync(Zone zone, Dispatcher dispatcher) => Run(() => Read(zone));

        /// <summary>Reads the zone again when it changed or was not read yet (always with force).</summary>
        public Task UpdateAsync(Zone zone, Dispatcher dispatcher, bool force = false)
        {
            if (force)
                zone.Status = ZoneStatus.Changed;
            return zone.IsRead() ? Task.CompletedTask : ReadAsync(zone, dispatcher);
        }

        /// <summary>Reads every zone of the collection that changed or was not read yet.</summary>
        public Task UpdateAsync(ZoneCollection zones, Dispatcher dispatcher) => Run(() => Read(zones.Where(z => !z.IsRead())));

        /// <summary>
        /// The zones of the area: with OverlayHits those it overlaps (with UnionIfSameOverlay a
        /// single one grows to take the area in); else, or when it overlaps none, a new zone of
        /// the area, added to zones. The engine's layout analysis (which would split the area
        /// into its text and image blocks of type) is not there.
        /// </summary>
        public Task<IEnumerable<Zone>> AnalyzeAsync(ZoneCollection zones, IdrsZone.ZoneType type, IpsRect rect, ZoneCreationFlags flags)
        {
            return Task.Run<IEnumerable<Zone>>(() =>
            {
                var hits = flags.HasFlag(ZoneCreationFlags.OverlayHits) ? zones.Intersect(rect).ToList() : new List<Zone>();
                if (hits.Count == 1 && flags.HasFlag(ZoneCreationFlags.UnionIfSameOverlay))
                {
                    var r = hits[0].BoundingRect;
                    hits[0].BoundingRect = new IpsRect(Math.Min(r.Top, rect.Top), Math.Min(r.Left, rect.Left), Math.Max(r.Bottom, rect.Bottom), Math.Max(r.Right, rect.Right));
                }
                if (hits.Count > 0)
                    return hits;
                var zone = new Zone(zones.GetDefaultName(), type == IdrsZone.ZoneType.Image ? (byte)IdrsZone.ZoneType.Graphic : (byte)type, rect);
                zones.Add(zone);
                return new[] { zone };
            });
        }

        /// <summary>Stops the readings running (those not started are dropped).</summary>
        public Task AbortAsync()
        {
            var old = abort;
            abort = new CancellationTokenSource();
            old.Cancel();
            return Task.CompletedTask;
        }

        /// <summary>The zone is read again each time its place or settings change, until EndAutoUpdate.</summary>
        public void BeginAutoUpdate(Zone zone, Dispatcher dispatcher)
        {
            if (autoUpdated.Add(zone))
                zone.PropertyChanged += OnZoneChanged;
            UpdateAsync(zone, dispatcher);
        }

        public void EndAutoUpdate(Zone zone)
        {
            if (autoUpdated.Remove(zone))
                zone.PropertyChanged -= OnZoneChanged;
        }

        private void OnZoneChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var zone = (Zone)sender;
            if (e.PropertyName == "BoundingRect" || e.PropertyName == "Type" || e.PropertyName == "AnchorShape" || e.PropertyName == "Settings")
                UpdateAsync(zone, null, true);
        }

        /// <summary>Keeps the zone's area of the page as the sample its check marks are compared with.</summary>
        public void CreateCheckMarkSample(Zone zone)
        {
            var image = Image;
            if (image?.PathOnDisk == null || !File.Exists(image.PathOnDisk))
                return;
            DeleteCheckMarkSample(zone);
            var file = Path.Combine(Path.GetTempPath(), "IPSxCheckMark-" + Guid.NewGuid().ToString("N") + ".png");
            using (var area = Crop(image, zone))
                area.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            zone.CheckMarkSample = file;
        }

        public void DeleteCheckMarkSample(Zone zone)
        {
            if (zone.CheckMarkSample != null)
                FileIO.TryDelete(zone.CheckMarkSample);
            zone.CheckMarkSample = null;
        }

        /// <summary>Drops the pending readings and the page kept by the engine.</summary>
        public void Dispose()
        {
            abort.Cancel();
            foreach (var zone in autoUpdated.ToList())
                EndAutoUpdate(zone);
        }

        private Task Run(Action read)
        {
            var token = abort.Token;
            Interlocked.Increment(ref pending);
            return Task.Run(() =>
            {
                try
                {
                    if (!token.IsCancellationRequested)
                        read();
                }
                finally
                {
                    Interlocked.Decrement(ref pending);
                }
            });
        }

        private void Read(Zone zone) => Read(zone, Image);

        /// <summary>
        /// Reads the zone on the page image: its area goes to the engine's text recognition (text
        /// zones) or to the barcode reader (barcode zones, each code found a blob of BarcodeZone),
        /// what it finds (the first code) becomes the zone's value. Without a page the zone keeps its value.
        /// </summary>
        public void Read(Zone zone, Image image)
        {
            if (image?.PathOnDisk == null || !File.Exists(image.PathOnDisk) || zone.BoundingRect.IsEmpty)
            {
                zone.GetValue(image);
                return;
            }
            string text = null;
            var barcodes = new CaptureZone();
            if (zone.IsText || zone.IsTextFinder || zone.IsAnchorText)
            {
                var file = Path.Combine(Path.GetTempPath(), "IPSxZone-" + Guid.NewGuid().ToString("N") + ".bmp");
                try
                {
                    using (var area = Crop(image, zone))
                        area.Save(file, System.Drawing.Imaging.ImageFormat.Bmp);
                    using (var source = new CImageIO(Idrs.Instance).LoadImage(file))
                    using (var page = new CPage(Idrs.Instance) { SourceImage = source, WorkImage = source })
                    {
                        new CTextRecognition(Idrs.Instance).RecognizeText(page);
                        text = page.Text;
                    }
                }
                finally
                {
                    FileIO.TryDelete(file);
                }
            }
            else if (zone.IsBarcode)
            {
                // The zone's area (the whole page for a zone found anywhere) in the page's pixels, read in full (ZXing
                // otherwise looks for a 1-D code near its middle only) for the zone's types (every type when it names
                // none); a code's place is the bounds of its points.
                var info = new ImageInfo(image.Width, image.Height, image.Resolution);
                var rect = zone.IsAnywhere ? new IpsRect(0, 0, image.Height, image.Width) : zone.BoundingRect.GetScaled((int)Math.Round(image.Resolution), 100);
                var reader = new BarcodeReader { Options = { TryHarder = true } };
                if (zone.BcrSettings?.Types.Count > 0)
                    reader.Options.PossibleFormats = zone.BcrSettings.Types.Select(t => Formats[t.Type]).ToList();
                using (var area = Crop(image, rect))
                    foreach (var code in reader.DecodeMultiple(area) ?? new Result[0])
                    {
                        var place = new IpsRect((int)code.ResultPoints.Min(p => p.Y), (int)code.ResultPoints.Min(p => p.X), (int)code.ResultPoints.Max(p => p.Y), (int)code.ResultPoints.Max(p => p.X));
                        place.MulDiv(1, 1, Math.Max(rect.Left, 0), Math.Max(rect.Top, 0));
                        info.ConvertPixelToCentiInch(place);
                        barcodes.Blobs.Add(new Blob { Value = code.Text, Rect = place });
                    }
            }
            zone.GetValue(image);
            zone.PageZone = new CaptureZone();
            if (!string.IsNullOrEmpty(text))
                zone.PageZone.Blobs.Add(new Blob { Value = text, Rect = zone.BoundingRect });
            zone.BarcodeZone = barcodes;
            zone.Value = text ?? barcodes.Blobs.FirstOrDefault()?.Value ?? string.Empty;
        }

        /// <summary>The zone's area of the page (the zone is in centi-inches, the page in pixels at its resolution).</summary>
        private static Bitmap Crop(Image image, Zone zone) => Crop(image, zone.BoundingRect.GetScaled((int)Math.Round(image.Resolution), 100));

        /// <summary>The area of the page, in its pixels (a pixel of it when the area is off the page).</summary>
        private static Bitmap Crop(Image image, IpsRect rect)
        {
            using (var page = new Bitmap(image.PathOnDisk))
            {
                var area = Rectangle.Intersect(new Rectangle(rect.Left, rect.Top, rect.GetWidth(), rect.GetHeight()), new Rectangle(0, 0, page.Width, page.Height));
                if (area.Width <= 0 || area.Height <= 0)
                    area = new Rectangle(0, 0, 1, 1);
                return page.Clone(area, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            }
        }
    }
}
