// Stand-in for the OCR SDK's .NET wrapper (IDRSNET): document output. The options are kept as
// they are set. The writer writes image-only PDF documents (each page's image as a JPEG page) and
// the XML of a recognized page, which holds no text since nothing here recognizes any.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace IDRSNET
{
    public enum PdfVersion
    {
        PDF_VERSION_1_4 = 1,
        PDF_VERSION_1_4_A1a,
        PDF_VERSION_1_4_A1b,
        PDF_VERSION_1_5,
        PDF_VERSION_1_6,
        PDF_VERSION_1_7,
        PDF_VERSION_1_7_A2a,
        PDF_VERSION_1_7_A2b,
        PDF_VERSION_1_7_A2u,
        PDF_VERSION_1_7_A3a,
        PDF_VERSION_1_7_A3b,
        PDF_VERSION_1_7_A3u,
        PDF_VERSION_1_7_3,
        PDF_VERSION_1_7_5,
        PDF_VERSION_1_7_8,
        PDF_VERSION_1_7_3_PDFA_2a,
        PDF_VERSION_1_7_3_PDFA_2b,
        PDF_VERSION_1_7_5_PDFA_2a,
        PDF_VERSION_1_7_5_A2b,
        PDF_VERSION14 = PDF_VERSION_1_4,
        PDF_VERSION14_PDFA1A = PDF_VERSION_1_4_A1a,
        PDF_VERSION14_PDFA1B = PDF_VERSION_1_4_A1b,
        PDF_VERSION15 = PDF_VERSION_1_5,
        PDF_VERSION16 = PDF_VERSION_1_6,
        PDF_VERSION17 = PDF_VERSION_1_7,
        PDF_VERSION17_PDFA2A = PDF_VERSION_1_7_A2a,
        PDF_VERSION17_PDFA2B = PDF_VERSION_1_7_A2b,
        PDF_VERSION17_PDFA2U = PDF_VERSION_1_7_A2u,
        PDF_VERSION17_PDFA3A = PDF_VERSION_1_7_A3a,
        PDF_VERSION17_PDFA3B = PDF_VERSION_1_7_A3b,
        PDF_VERSION17_PDFA3U = PDF_VERSION_1_7_A3u,
        PDF_VERSION17_3 = PDF_VERSION_1_7_3,
        PDF_VERSION17_5 = PDF_VERSION_1_7_5,
        PDF_VERSION17_8 = PDF_VERSION_1_7_8,
        Version_14 = PDF_VERSION_1_4,
        Version_14_A1_B = PDF_VERSION_1_4_A1a,
        Version_14_A1_2 = PDF_VERSION_1_4_A1b,
        Version_15 = PDF_VERSION_1_5,
        Version_16 = PDF_VERSION_1_6,
        Version_17 = PDF_VERSION_1_7,
        Version_17_A2_A = PDF_VERSION_1_7_A2a,
        Version_17_A2_B = PDF_VERSION_1_7_A2b,
        Version_17_A2_U = PDF_VERSION_1_7_A2u,
        Version_17_A3_A = PDF_VERSION_1_7_A3a,
        Version_17_A3_B = PDF_VERSION_1_7_A3b,
        Version_17_A3_U = PDF_VERSION_1_7_A3u,
        Version_17_3 = PDF_VERSION_1_7_3,
        Version_17_5 = PDF_VERSION_1_7_5,
        Version_17_8 = PDF_VERSION_1_7_8,
    }

    /// <summary>What a PDF page shows: its image, its text, or both.</summary>
    public enum PageDisplay
    {
        Image,
        Text,
        ImageOnly,
        Ihqc,
    }

    public enum BookmarksMode
    {
        ExistingBookmarks,
        ExistingBookmarksAndTitle,
    }

    public enum EncryptionAlgorithm
    {
        nocrypt,
        Standard_RC4_40Bit,
    }

    public enum PrintPermission
    {
        NoPrint,
        LowResolution,
        HighResolution,
    }

    public enum EditPermission
    {
        NoEditing,
        Assembling,
        DocumentEditing,
        FormFillIn,
        Annotating,
    }

    public enum AttachmentType
    {
        DATA,
        TabbedTextCSV,
        Xml,
    }

    public enum XmlSchema
    {
        Ipsx2_1,
    }

    public enum CharacterEncoding
    {
        UTF8,
        UTF16,
    }

    public enum PageLayout
    {
        DocumentStructureNone,
        DocumentStructureFlowing,
        DocumentStructureEditable,
        DocumentStructureExact,
    }

    public enum SpreadsheetLayout
    {
        RecreateSourceDocument,
        TablesAndText,
        TablesOnly,
    }

    public enum SlideSize
    {
        Standard,
        WideScreen,
        FitContent,
    }

    public class CMetadataInfo
    {
        public string Title { get; set; }
        public string Author { get; set; }
        public string Subject { get; set; }
        public string Creator { get; set; }
        public string Keywords { get; set; }
        public string Producer { get; set; }
    }

    public class CPageBookmark
    {
        public string Title { get; }
        public uint DestinationPage { get; set; }

        public CPageBookmark(string title)
        {
            Title = title;
        }
    }

    public class CAttachment
    {
        public string Name { get; }
        public AttachmentType Type { get; }
        public string FilePath { get; }
        public bool Embedded { get; }

        public CAttachment(string name, AttachmentType type, string filePath, bool embedded)
        {
            Name = name;
            Type = type;
            FilePath = filePath;
            Embedded = embedded;
        }
    }

    public class CDocumentMetadata
    {
        public CMetadataInfo MetadataInfo { get; } = new CMetadataInfo();
        public CIDRSObjArray<CPageBookmark> Bookmarks { get; } = new CIDRSObjArray<CPageBookmark>();
        public CIDRSObjArray<CAttachment> Attachments { get; } = new CIDRSObjArray<CAttachment>();
        public CIDRSObjArray<CDigitalSignature> DigitalSignatures { get; set; }
    }

    public abstract class COutputParams
    {
    }

    public class CXmlOutputParams : COutputParams
    {
        public XmlSchema Schema { get; }

        public CXmlOutputParams(XmlSchema schema)
        {
            Schema = schema;
        }
    }

    public class CBookmarksOptions
    {
        public BookmarksMode BookmarksMode { get; set; }
    }

    public class CDocumentSeparationOptions
    {
        public ulong MaxDocumentSize { get; set; }
    }

    public class CPdfCompressionOptions
    {
        public ImageFormat ColorFormat { get; set; } = ImageFormat.JPEG;
        public ImageFormat BitonalFormat { get; set; } = ImageFormat.Uncompressed;
        public CompressionQuality CompressionQuality { get; set; } = CompressionQuality.COMPRESSION_QUALITY_MEDIUM;
    }

    public class CEncryptionOptions
    {
        public EncryptionAlgorithm Algorithm { get; }
        public string UserPassword { get; set; }
        public string OwnerPassword { get; set; }
        public PrintPermission PrintPermission { get; set; }
        public EditPermission EditPermission { get; set; }
        public bool EnableContentCopy { get; set; }
        public bool EnableTextAccess { get; set; }

        public CEncryptionOptions(EncryptionAlgorithm algorithm)
        {
            Algorithm = algorithm;
        }
    }

    public class CPdfOutputParams : COutputParams
    {
        public PdfVersion PdfVersion { get; }
        public PageDisplay PageDisplay { get; }
        public CBookmarksOptions BookmarksOptions { get; set; } = new CBookmarksOptions();
        public CDocumentSeparationOptions DocumentSeparationOptions { get; } = new CDocumentSeparationOptions();
        public bool EmbedFonts { get; set; }
        public CEncryptionOptions EncryptionOptions { get; set; }
        public CPdfCompressionOptions PdfCompressionOptions { get; set; } = new CPdfCompressionOptions();

        public CPdfOutputParams(PdfVersion pdfVersion, PageDisplay pageDisplay)
        {
            PdfVersion = pdfVersion;
            PageDisplay = pageDisplay;
        }
    }

    public class CXpsOutputParams : COutputParams
    {
        public PageDisplay PageDisplay { get; }
        public bool CreateBookmarks { get; set; }
        public CompressionQuality CompressionQuality { get; set; } = CompressionQuality.COMPRESSION_QUALITY_MEDIUM;

        public CXpsOutputParams(PageDisplay pageDisplay)
        {
            PageDisplay = pageDisplay;
        }
    }

    public class CDocxOutputParams : COutputParams
    {
        public PageLayout PageLayout { get; }
        public bool AddImageAsPageBackground { get; set; }

        public CDocxOutputParams(PageLayout pageLayout)
        {
            PageLayout = pageLayout;
        }
    }

    public class CRtfOutputParams : COutputParams
    {
        public bool AddImageAsPageBackground { get; set; }
    }

    public class CXlsxOutputParams : COutputParams
    {
        public SpreadsheetLayout SpreadsheetLayout { get; }

        public CXlsxOutputParams(SpreadsheetLayout spreadsheetLayout)
        {
            SpreadsheetLayout = spreadsheetLayout;
        }
    }

    public class CPptxOutputParams : COutputParams
    {
        public SlideSize SlideSize { get; }

        public CPptxOutputParams(SlideSize slideSize)
        {
            SlideSize = slideSize;
        }
    }

    public class CTextOutputParams : COutputParams
    {
        public CharacterEncoding CharacterEncoding { get; }

        public CTextOutputParams(CharacterEncoding characterEncoding)
        {
            CharacterEncoding = characterEncoding;
        }
    }

    /// <summary>Hands the writer the streams a document is written to.</summary>
    public interface IStreamFactory
    {
        Stream CreateStream();
        void CloseStream(Stream stream);
    }

    /// <summary>Told the number of pages written so far, after each page.</summary>
    public interface IProgressDocumentWriting
    {
        void UpdateCounter(int value);
    }

    public class CDocumentWriter : WrapperGlue
    {
        public COutputParams OutputParams { get; set; }
        public IProgressDocumentWriting OutputProgressCallback { get; set; }
        public ulong DocumentMaxMemoryConsumption { get; set; }

        public CDocumentWriter(CIDRS idrs)
        {
        }

        public void Save(string path, CDocument document)
        {
            using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write))
                Write(stream, document);
        }

        public void Save(IStreamFactory streamFactory, CDocument document)
        {
            var stream = streamFactory.CreateStream();
            try
            {
                Write(stream, document);
            }
            finally
            {
                streamFactory.CloseStream(stream);
            }
        }

        /// <summary>Writes one recognized page as XML: its size, and no text.</summary>
        public void Save(string path, CPage page)
        {
            if (!(OutputParams is CXmlOutputParams))
                throw new CIDRSException(IDRS_ERROR.IDRS_ERROR_INVALID_ARGS, "A page is written with XML output parameters.");
            var image = page.DisplayImage?.m_bitmap;
            using (var xml = XmlWriter.Create(path))
            {
                xml.WriteStartElement("page");
                xml.WriteAttributeString("width", (image?.Width ?? 0).ToString(CultureInfo.InvariantCulture));
                xml.WriteAttributeString("height", (image?.Height ?? 0).ToString(CultureInfo.InvariantCulture));
                xml.WriteEndElement();
            }
        }

        /// <summary>An image-only PDF with the document's title: the pages are taken in order as they are set, until the collection closes.</summary>
        private void Write(Stream stream, CDocument document)
        {
            var parameters = OutputParams as CPdfOutputParams;
            if (parameters == null)
                throw new CIDRSException(IDRS_ERROR.IDRS_ERROR_UNSUPPORTED_FORMAT, "The stand-in writes PDF documents only.");
            var pdf = new PdfFile(stream);
            var kids = new List<int>();
            var io = new CImageIO(null);
            io.JpegSaveOptions.CompressionQuality = parameters.PdfCompressionOptions.CompressionQuality;
            CBasePage page;
            for (uint index = 0; (page = document.Pages.Take(index)) != null; index++)
            {
                var image = page.DisplayImage;
                byte[] jpeg;
                string temp = Path.GetTempFileName();
                try
                {
                    io.SaveImage(image, temp, ImageFormat.Jpeg);
                    jpeg = File.ReadAllBytes(temp);
                }
                finally
                {
                    File.Delete(temp);
                }
                var bitmap = image.m_bitmap;
                // The page at the image's resolution; an image without one (a JPEG without density) one point a pixel.
                string width = (bitmap.Width * 72.0 / (bitmap.HorizontalResolution > 0 ? bitmap.HorizontalResolution : 72)).ToString("0.##", CultureInfo.InvariantCulture);
                string height = (bitmap.Height * 72.0 / (bitmap.VerticalResolution > 0 ? bitmap.VerticalResolution : 72)).ToString("0.##", CultureInfo.InvariantCulture);
                int imageId = pdf.Add("<< /Type /XObject /Subtype /Image /Width " + bitmap.Width + " /Height " + bitmap.Height
                    + " /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode /Length " + jpeg.Length + " >>", jpeg);
                byte[] content = Encoding.ASCII.GetBytes("q " + width + " 0 0 " + height + " 0 0 cm /Im0 Do Q");
                int contentId = pdf.Add("<< /Length " + content.Length + " >>", content);
                kids.Add(pdf.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + width + " " + height + "] /Resources << /XObject << /Im0 "
                    + imageId + " 0 R >> >> /Contents " + contentId + " 0 R >>", null));
                OutputProgressCallback?.UpdateCounter((int)index + 1);
            }
            // The document's title in its information dictionary.
            string title = document.Metadata?.MetadataInfo.Title;
            int info = title == null ? 0 : pdf.Add("<< /Title (" + title.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") >>", null);
            pdf.Close(string.Join(" ", kids.ConvertAll(id => id + " 0 R")), kids.Count, info);
        }

        /// <summary>Objects 1 (catalog) and 2 (page tree) are written last, when the pages are known.</summary>
        private class PdfFile
        {
            private readonly Stream m_stream;
            private readonly long m_start;
            private readonly SortedDictionary<int, long> m_offsets = new SortedDictionary<int, long>();
            private int m_next = 3;

            public PdfFile(Stream stream)
            {
                m_stream = stream;
                m_start = stream.Position;
                Write("%PDF-1.4\n");
            }

            public int Add(string dictionary, byte[] data)
            {
                int id = m_next++;
                Put(id, dictionary, data);
                return id;
            }

            public void Close(string kids, int count, int info)
            {
                Put(1, "<< /Type /Catalog /Pages 2 0 R >>", null);
                Put(2, "<< /Type /Pages /Kids [" + kids + "] /Count " + count + " >>", null);
                long xref = m_stream.Position - m_start;
                var table = new StringBuilder("xref\n0 " + m_next + "\n0000000000 65535 f \n");
                for (int id = 1; id < m_next; id++)
                    table.Append(m_offsets[id].ToString("D10")).Append(" 00000 n \n");
                table.Append("trailer\n<< /Size " + m_next + " /Root 1 0 R" + (info > 0 ? " /Info " + info + " 0 R" : "") + " >>\nstartxref\n" + xref + "\n%%EOF\n");
                Write(table.ToString());
            }

            private void Put(int id, string dictionary, byte[] data)
            {
                m_offsets[id] = m_stream.Position - m_start;
                Write(id + " 0 obj\n" + dictionary + "\n");
                if (data != null)
                {
                    Write("stream\n");
                    m_stream.Write(data, 0, data.Length);
                    Write("\nendstream\n");
                }
                Write("endobj\n");
            }

            private void Write(string text)
            {
                byte[] bytes = Encoding.ASCII.GetBytes(text);
                m_stream.Write(bytes, 0, bytes.Length);
            }
        }
    }
}
