// Stand-in for the OCR SDK's .NET wrapper (IDRSNET): the glue base and native-side value types
// that the wrapper classes of 003_IDRSNET build on. There is no native library here; the
// stand-in's own objects hold no native pointer (IntPtr.Zero).
using System;
using System.IO;

namespace IDRSNET
{
    /// <summary>Base of every wrapper object: the native pointer and whether the wrapper made it.</summary>
    public abstract class WrapperGlue : IDisposable
    {
        internal IntPtr m_classPointer;
        internal bool m_isClassPointerFromCreate;

        /// <summary>The resolver is a .NET Core API; net48 finds the native library by its name alone.</summary>
        internal static void SetDllImportResolver()
        {
        }

        internal WrapperGlue()
        {
        }

        internal WrapperGlue(IntPtr ptr, bool isFromCreate)
        {
            m_classPointer = ptr;
            m_isClassPointerFromCreate = isFromCreate;
        }

        internal IntPtr GetPointer()
        {
            return m_classPointer;
        }

        public virtual void Dispose()
        {
            m_classPointer = IntPtr.Zero;
            m_isClassPointerFromCreate = false;
        }
    }

    /// <summary>Error codes of the SDK; 0 is success.</summary>
    public enum IDRS_ERROR : uint
    {
        IDRS_SUCCESS = 0,
        IDRS_ERROR_INVALID_ARGS = 1,
        IDRS_ERROR_FILE_OPEN = 2,
        IDRS_ERROR_UNSUPPORTED_FORMAT = 3,
        IDRS_ERROR_INVALID_LICENSE = 4,
        IDRS_ERROR_MODULE_NOT_READY = 5,
    }

    /// <summary>Error block each native call fills; an ErrorCode above zero is a failure.</summary>
    internal struct idrs_exception
    {
        public IDRS_ERROR ErrorCode;
        public int SourceLine;
        public IntPtr SourceFile;
    }

    /// <summary>A managed string handed to the native side.</summary>
    internal class WGidrs_string
    {
        private readonly string m_buffer;
        private readonly IntPtr m_pointer;

        internal WGidrs_string(string value)
        {
            m_buffer = value;
        }

        internal WGidrs_string(IntPtr ptr, bool isFromCreate)
        {
            m_pointer = ptr;
        }

        internal IntPtr GetPointer()
        {
            return m_pointer;
        }

        internal string GetBuffer()
        {
            return m_buffer;
        }
    }

    /// <summary>A managed stream handed to the native side.</summary>
    internal class WGByteStreamHelper
    {
        internal readonly Stream Stream;

        internal WGByteStreamHelper(Stream stream)
        {
            Stream = stream;
        }

        internal IntPtr GetPointer()
        {
            return IntPtr.Zero;
        }
    }

    internal struct IDRS_POINT
    {
        public int x;
        public int y;

        public IDRS_POINT(CIDRSPoint point)
        {
            x = point.X;
            y = point.Y;
        }
    }

    internal struct IDRS_RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;

        public IDRS_RECT(CIDRSRect rect)
        {
            left = rect.Left;
            top = rect.Top;
            right = rect.Right;
            bottom = rect.Bottom;
        }
    }

    internal struct IDRS_COLOR
    {
        public byte r;
        public byte g;
        public byte b;

        public IDRS_COLOR(CIDRSColor color)
        {
            r = color.Red;
            g = color.Green;
            b = color.Blue;
        }
    }

    /// <summary>The colour as the native getters return it, padded to four bytes.</summary>
    internal struct IDRS_COLOR2
    {
        public byte r;
        public byte g;
        public byte b;
        public byte reserved;
    }
}
