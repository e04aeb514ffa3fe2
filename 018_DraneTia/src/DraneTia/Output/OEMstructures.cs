/*
 * Declares the records and message codes passed to native output code through P/Invoke
 * marshalling. The OM records use sequential layout with Pack=1, so fields are laid out in
 * declaration order with no padding, and their order and types must match the native side exactly.
 * The OUTPUTMESSAGE codes name stages that line up with the start-batch, start-document,
 * page-transfer, end-document and end-batch records. The two internal PM structs differ: they
 * marshal real strings rather than raw pointers.
 */
namespace DraneTia.Output
{
    using System;
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
    public struct OMSTARTBTC
    {
        /// <summary>
        /// Every struct in this file begins with these two int fields, in this order.
        /// </summary>
        public int StructSignature;
        public int StructVersion;
        public int StructureMode;
        /// <summary>
        /// hInstRes and hWnd are int, so they stay 4 bytes wide in a 64-bit process, while the
        /// IntPtr fields grow to 8 bytes.
        /// </summary>
        public int hInstRes;
        public int Repaired;
        public int hWnd;
        /// <summary>
        /// IntPtr fields are copied as raw addresses; CharSet affects only string-typed fields, so
        /// the marshaller neither reads nor frees what these point to.
        /// </summary>
        public IntPtr SrcRoot;
        public IntPtr DstRoot;
        public IntPtr MultiUserPath;
        public IntPtr ProgIni;
        public IntPtr AppIni;
        public IntPtr AppName;
        public IntPtr AppCache;
        public IntPtr BtcShort;
        public IntPtr CreationDate;
        public IntPtr CreationTime;
        public IntPtr ProcessStartDate;
        public IntPtr ProcessStartTime;
        public IntPtr UserName;
        public IntPtr StationName;
        public int StationID;
        public int CtrDocs;
        public int CtrDocsFirst;
        public int CtrDocsLast;
        public int CtrFronts;
        public int CtrFrontsBlank;
        public int CtrFrontsRescanned;
        public int CtrFrontsDeleted;
        public int CtrRears;
        public int CtrRearsBlank;
        public int CtrRearsRescanned;
        public int CtrRearsDeleted;
        /// <summary>
        /// Each field count is paired with the labels pointer after it; the same three pairs recur
        /// in PMOUTPUTSETUP.
        /// </summary>
        public int BtcFieldCount;
        public IntPtr BtcFieldLabels;
        public int DocFieldCount;
        public IntPtr DocFieldLabels;
        public int PagFieldCount;
        public IntPtr PagFieldLabels;
        public IntPtr Index;
        public int Quiet;
        public IntPtr ErrorMessage;
    }

    /// <summary>Start-of-document record (same layout rules as OMSTARTBTC).</summary>
    [StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
    public struct OMSTARTDOC
    {
        public int StructSignature;
        public int StructVersion;
        public int DocNumber;
        public IntPtr DocName;
        public IntPtr Index;
    }

    /// <summary>End-of-document record: the document's page and image counts and its index.</summary>
    [StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
    public struct OMENDDOC
    {
        public int StructSignature;
        public int StructVersion;
        public int PagCount;
        public int ImgCount;
        public IntPtr Index;
    }

    /// <summary>End-of-batch record: the batch's document, page and image counts.</summary>
    [StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
    public struct OMENDBTC
    {
        public int StructSignature;
        public int StructVersion;
        public int DocCount;
        public int PagCount;
        public int ImgCount;
    }

    [StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
    public struct OMXFERPAGE
    {
        public int StructSignature;
        public int StructVersion;
        public int DocNumber;
        public int PageNumber;
        /// <summary>
        /// ByValArray with SizeConst=2 embeds two elements inline rather than a pointer, so each of
        /// the four arrays must be allocated with two elements before a new value is marshalled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=2)]
        public int[] ImgNumber;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=2)]
        public IntPtr[] ImgInfo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=2)]
        public IntPtr[] ImgName;
        public IntPtr Index;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=2)]
        public int[] ImgMode;
    }

    /// <summary>
    /// Values are explicit so they stay fixed regardless of member order; OM_ABORT is zero and so
    /// is the default.
    /// </summary>
    public enum OUTPUTMESSAGE
    {
        OM_ABORT = 0,
        OM_STARTBTC = 1,
        OM_STARTDOC = 2,
        OM_XFERPAGE = 3,
        OM_ENDDOC = 4,
        OM_XFERDOC = 5,
        OM_ENDBTC = 6,
        OM_GETBTCINFO = 7,
        OM_GETDOCINFO = 8,
        OM_GETPAGEINFO = 9
    }

    public enum OUTPUTMODE
    {
        OM_OUTPUT = 0,
        OM_STRUCTURE = 1
    }

    /// <summary>
    /// With no StructLayout attribute, this struct gets sequential layout with default packing, so
    /// alignment padding can appear between fields.
    /// </summary>
    internal struct PMAPPOPEN
    {
        public int StructSignature;
        public int StructVersion;
        /// <summary>
        /// I4 here restates the default 4-byte marshalling of int.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int hInstRes;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string Language;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string MultiUserPath;
        [MarshalAs(UnmanagedType.I4)]
        public int StationID;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string ProgIni;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string AppIni;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string AppName;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string AppCache;
        /// <summary>
        /// Unlike OMSTARTBTC, hWnd is IntPtr here and is pointer-sized.
        /// </summary>
        public IntPtr hWnd;
        public int hInstOEM;
    }

    internal struct PMOUTPUTSETUP
    {
        public int StructSignature;
        public int StructVersion;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string Language;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string ProgIni;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string AppIni;
        public IntPtr hWnd;
        public int BtcFieldCount;
        public IntPtr BtcFieldLabels;
        public int DocFieldCount;
        public IntPtr DocFieldLabels;
        public int PagFieldCount;
        public IntPtr PagFieldLabels;
        public int StructureMode;
        public IntPtr Display;
    }
}
