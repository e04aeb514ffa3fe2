// Stand-in for the OCR SDK's .NET wrapper (IDRSNET): the PDF page objects 003_IDRSNET's glue
// hands around (form fields, metadata properties, barcodes, signatures). They only carry their
// pointer; the native objects behind them do not exist here.
using System;
using System.Collections;
using System.Collections.Generic;

namespace IDRSNET
{
    public enum FormFieldType
    {
    }

    public enum FormFieldEventType
    {
    }

    public enum GraphicShapeType
    {
    }

    public enum PageOrientation
    {
    }

    public enum PdfCustomMetadataResourceType
    {
    }

    public class CFormField : WrapperGlue
    {
        internal CFormField(IntPtr ptr, bool isFromCreate) : base(ptr, isFromCreate) { }
    }

    public class CFormFieldStyle : WrapperGlue
    {
        internal CFormFieldStyle(IntPtr ptr, bool isFromCreate) : base(ptr, isFromCreate) { }
    }

    public class CFormAction : WrapperGlue
    {
        internal CFormAction(IntPtr ptr, bool isFromCreate) : base(ptr, isFromCreate) { }
    }

    public class CPageInteractiveForm : WrapperGlue
    {
        internal CPageInteractiveForm(IntPtr ptr, bool isFromCreate) : base(ptr, isFromCreate) { }
    }

    public class CPdfCustomMetadataProperty : WrapperGlue
    {
        internal CPdfCustomMetadataProperty(IntPtr ptr, bool isFromCreate) : base(ptr, isFromCreate) { }
    }

    public class CPdfCustomMetadataPropertyList : WrapperGlue
    {
    }

    public class CPdfUpdateParams : WrapperGlue
    {
    }

    public class CPolygon : WrapperGlue
    {
    }

    public class CBarcode : WrapperGlue
    {
    }

    /// <summary>The certificate a signature names, by issuer and serial number.</summary>
    public class CDigitalCertificate
    {
        public byte[] IssuerData { get; set; }
        public byte[] SerialNumberData { get; set; }
    }

    /// <summary>A signature to put on a page of the written PDF.</summary>
    public class CDigitalSignature : WrapperGlue
    {
        public uint PageIndex { get; set; }
        public CDigitalCertificate DigitalCertificate { get; set; }
    }

    /// <summary>A list of SDK objects; one made from a native array holds only its pointer.</summary>
    public class CIDRSObjArray<T> : WrapperGlue, IEnumerable<T>
    {
        private readonly List<T> m_items = new List<T>();

        public CIDRSObjArray()
        {
        }

        internal CIDRSObjArray(IntPtr ptr, bool isFromCreate) : base(ptr, isFromCreate)
        {
        }

        public void Add(T item)
        {
            m_items.Add(item);
        }

        public void Clear()
        {
            m_items.Clear();
        }

        internal bool IsArrayPtrDifferent(IntPtr ptr)
        {
            return ptr != m_classPointer;
        }

        public IEnumerator<T> GetEnumerator()
        {
            return m_items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
