// Stand-in for Aspose.Pdf (a paid PDF library that can't be had): a document and its pages, read through
// PDFtoImage (page count) and PDFium, the engine PDFtoImage brings (page rotation and size).
using System;
using System.IO;
using PDFtoImage;

namespace Aspose.Pdf
{
    public enum Rotation { None, on90, on180, on270 }

    public class Rectangle
    {
        public Rectangle(double llx, double lly, double urx, double ury)
        {
            LLX = llx; LLY = lly; URX = urx; URY = ury;
        }

        public double LLX { get; }
        public double LLY { get; }
        public double URX { get; }
        public double URY { get; }
        public double Width => URX - LLX;
        public double Height => URY - LLY;
    }

    /// <summary>A page size in points (1/72 inch).</summary>
    public class PageSize
    {
        public PageSize(float width, float height)
        {
            Width = width; Height = height;
        }

        public float Width { get; }
        public float Height { get; }
    }

    public class Page
    {
        internal Page(Document document, int number, Rotation rotate, Rectangle mediaBox)
        {
            Document = document; Number = number; Rotate = rotate; MediaBox = mediaBox;
        }

        internal Document Document { get; }
        /// <summary>1-based page number.</summary>
        internal int Number { get; }
        public Rotation Rotate { get; }
        public Rectangle MediaBox { get; }
    }

    /// <summary>The pages of a document, numbered from 1.</summary>
    public class PageCollection
    {
        private readonly Document _document;

        internal PageCollection(Document document, int count)
        {
            _document = document; Count = count;
        }

        public int Count { get; }

        public Page this[int index]
        {
            get
            {
                if (index < 1 || index > Count)
                    throw new IndexOutOfRangeException("Page " + index + " is not in 1.." + Count + ".");
                return _document.ReadPage(index);
            }
        }
    }

    public class Document : IDisposable
    {
        private IntPtr _handle;

        public Document(string filename) : this(filename, null) { }

        /// <summary>Opens the file; a wrong or missing password throws PDFtoImage's PdfPasswordProtectedException.</summary>
        public Document(string filename, string password)
        {
            Data = File.ReadAllBytes(filename);
            Password = password;
            // PDFtoImage loads the PDFium library on this first call, before ReadPage calls it directly.
            Pages = new PageCollection(this, Conversion.GetPageCount(Data, password));
            FileName = filename;
        }

        internal byte[] Data { get; }
        internal string Password { get; }
        internal string FileName { get; }
        public PageCollection Pages { get; }

        internal Page ReadPage(int number)
        {
            lock (Pdfium.Lock)
            {
                if (_handle == IntPtr.Zero)
                    _handle = Pdfium.FPDF_LoadDocument(FileName, Password);
                IntPtr page = _handle == IntPtr.Zero ? IntPtr.Zero : Pdfium.FPDF_LoadPage(_handle, number - 1);
                if (page == IntPtr.Zero)
                    throw new InvalidOperationException("Page " + number + " can't be read (PDFium error " + Pdfium.FPDF_GetLastError() + ").");
                try
                {
                    Rotation rotate = (Rotation)Pdfium.FPDFPage_GetRotation(page);
                    // PDFium gives the size of the page as shown, rotation applied: turn it back for the box.
                    double width = Pdfium.FPDF_GetPageWidthF(page), height = Pdfium.FPDF_GetPageHeightF(page);
                    bool turned = rotate == Rotation.on90 || rotate == Rotation.on270;
                    return new Page(this, number, rotate, turned ? new Rectangle(0, 0, height, width) : new Rectangle(0, 0, width, height));
                }
                finally { Pdfium.FPDF_ClosePage(page); }
            }
        }

        public void Dispose()
        {
            lock (Pdfium.Lock)
            {
                if (_handle != IntPtr.Zero)
                    Pdfium.FPDF_CloseDocument(_handle);
                _handle = IntPtr.Zero;
            }
        }
    }
}
