// Stand-in for Aspose.Pdf (a paid PDF library that can't be had): file information, read through PDFtoImage.
using System;
using System.IO;
using PDFtoImage;

namespace Aspose.Pdf.Facades
{
    public class PdfFileInfo : IDisposable
    {
        public PdfFileInfo(string inputFile) : this(inputFile, null) { }

        /// <summary>Reads the file; an unreadable file or a wrong or missing password throws.</summary>
        public PdfFileInfo(string inputFile, string password)
        {
            NumberOfPages = Conversion.GetPageCount(File.ReadAllBytes(inputFile), password);
        }

        public int NumberOfPages { get; }

        public void Dispose() { }
    }
}
