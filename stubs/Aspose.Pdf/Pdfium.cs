// Stand-in for Aspose.Pdf (a paid PDF library that can't be had): the few PDFium calls PDFtoImage doesn't expose
// (page rotation and size). PDFtoImage loads the library (libpdfium.so, pdfium.dll) before these are called.
using System;
using System.Runtime.InteropServices;

namespace Aspose.Pdf
{
    internal static class Pdfium
    {
        internal static readonly object Lock = new object();

        [DllImport("pdfium")]
        internal static extern IntPtr FPDF_LoadDocument([MarshalAs(UnmanagedType.LPStr)] string path, [MarshalAs(UnmanagedType.LPStr)] string password);

        [DllImport("pdfium")]
        internal static extern void FPDF_CloseDocument(IntPtr document);

        [DllImport("pdfium")]
        internal static extern IntPtr FPDF_LoadPage(IntPtr document, int index);

        [DllImport("pdfium")]
        internal static extern void FPDF_ClosePage(IntPtr page);

        [DllImport("pdfium")]
        internal static extern int FPDFPage_GetRotation(IntPtr page);

        [DllImport("pdfium")]
        internal static extern float FPDF_GetPageWidthF(IntPtr page);

        [DllImport("pdfium")]
        internal static extern float FPDF_GetPageHeightF(IntPtr page);

        [DllImport("pdfium")]
        internal static extern uint FPDF_GetLastError();
    }
}
