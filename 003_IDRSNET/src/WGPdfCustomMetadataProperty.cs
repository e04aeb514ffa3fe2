/*
 * Wraps one native PDF custom metadata property, a name and value pair, behind internal methods
 * that call into the idrsc16 library. An instance keeps a native pointer in the inherited
 * m_classPointer and records in m_isClassPointerFromCreate whether this wrapper allocated it.
 * Create sets both, Destroy frees only what Create allocated, and SetPointer or the pointer
 * constructor take a pointer without taking ownership. Every native call fills an idrs_exception,
 * and an ErrorCode above zero is turned into a CIDRSException.
 */
using System;
using System.Runtime.CompilerServices;

namespace IDRSNET
{
  internal class WGPdfCustomMetadataProperty : WrapperGlue
  {
    [System.Runtime.InteropServices.DllImport("idrsc16.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern System.IntPtr CPdfCustomMetadataProperty_Create(System.IntPtr strPropertyName, System.IntPtr strPropertyValue, ref idrs_exception pargException);
    [System.Runtime.InteropServices.DllImport("idrsc16.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void CPdfCustomMetadataProperty_Destroy(System.IntPtr argCPdfCustomMetadataProperty, ref idrs_exception pargException);
    [System.Runtime.InteropServices.DllImport("idrsc16.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern int IsNullObject(System.IntPtr argCObjPtr);
    [System.Runtime.InteropServices.DllImport("idrsc16.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void CPdfCustomMetadataProperty_SetPropertyName(System.IntPtr argCPdfCustomMetadataProperty, System.IntPtr strPropertyName, ref idrs_exception pargException);
    [System.Runtime.InteropServices.DllImport("idrsc16.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void CPdfCustomMetadataProperty_SetPropertyValue(System.IntPtr argCPdfCustomMetadataProperty, System.IntPtr strPropertyValue, ref idrs_exception pargException);
    [System.Runtime.InteropServices.DllImport("idrsc16.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern System.IntPtr CPdfCustomMetadataProperty_GetPropertyName(System.IntPtr argCPdfCustomMetadataProperty, ref idrs_exception pargException);
    [System.Runtime.InteropServices.DllImport("idrsc16.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern System.IntPtr CPdfCustomMetadataProperty_GetPropertyValue(System.IntPtr argCPdfCustomMetadataProperty, ref idrs_exception pargException);


    /// <summary>
    /// Takes an existing native pointer; this wrapper owns it only when isFromCreate is true, which
    /// makes a later Destroy free it.
    /// </summary>
    internal WGPdfCustomMetadataProperty(System.IntPtr ptr, bool isFromCreate = false)
    {
      SetDllImportResolver();
      m_classPointer = ptr;
      m_isClassPointerFromCreate = isFromCreate;
    }
    internal System.IntPtr Create(string strPropertyName, string strPropertyValue)
    {
      idrs_exception exception = new idrs_exception();
      // The flag is cleared before the native call so that, if creation reports an error and
      // throws, a later Destroy does not free whatever pointer was stored.
      m_isClassPointerFromCreate = false;
      // The managed strings are passed as WGidrs_string pointers, the same marshalling every
      // setter here uses.
      WGidrs_string argstrPropertyName = new WGidrs_string(strPropertyName);
      WGidrs_string argstrPropertyValue = new WGidrs_string(strPropertyValue);
      m_classPointer = CPdfCustomMetadataProperty_Create(argstrPropertyName.GetPointer(), argstrPropertyValue.GetPointer(), ref exception);
      if (exception.ErrorCode > 0)
      {
        throw new CIDRSException(exception);
      }
      else
      {
        // Ownership is recorded only after a successful create, so Destroy frees exactly the
        // objects this wrapper made.
        m_isClassPointerFromCreate = true;
      }
      return m_classPointer;
    }
  /// <summary>
  /// Sets no pointer itself; Create or SetPointer has to supply one before the getters and setters
  /// are used.
  /// </summary>
  internal WGPdfCustomMetadataProperty()
  {
    SetDllImportResolver();
  }
  internal void Destroy()
  {
    // A pointer that is not owned, or is already zeroed, is left alone, so calling Destroy twice
    // or on a borrowed pointer does nothing.
    if (!m_isClassPointerFromCreate || m_classPointer == System.IntPtr.Zero)
    {
      return;
    }
    idrs_exception exception = new idrs_exception();
    CPdfCustomMetadataProperty_Destroy(m_classPointer, ref exception);
    if (exception.ErrorCode > 0)
    {
      throw new CIDRSException(exception);
    }
      // Zeroing happens only after a successful native destroy; if that call throws, the pointer
      // and flag stay as they were.
      m_classPointer = System.IntPtr.Zero;
  }
    internal System.IntPtr GetPointer()
    {
      return m_classPointer;
    }
    internal void SetPointer(System.IntPtr ptr)
    {
      m_classPointer = ptr;
      // Setting a pointer this way always drops ownership, so Destroy will not free the new
      // pointer.
      m_isClassPointerFromCreate = false;
    }
    internal void SetPropertyName(string strPropertyName)
    {
      idrs_exception exception = new idrs_exception();
      WGidrs_string argstrPropertyName = new WGidrs_string(strPropertyName);
      // No managed check guards m_classPointer; any failure the native setter reports in the
      // exception struct is rethrown below.
      CPdfCustomMetadataProperty_SetPropertyName(m_classPointer, argstrPropertyName.GetPointer(), ref exception);
      if (exception.ErrorCode > 0)
      {
        throw new CIDRSException(exception);
      }
    }
    internal void SetPropertyValue(string strPropertyValue)
    {
      idrs_exception exception = new idrs_exception();
      WGidrs_string argstrPropertyValue = new WGidrs_string(strPropertyValue);
      CPdfCustomMetadataProperty_SetPropertyValue(m_classPointer, argstrPropertyValue.GetPointer(), ref exception);
      if (exception.ErrorCode > 0)
      {
        throw new CIDRSException(exception);
      }
    }
    internal string GetPropertyName()
    {
      idrs_exception exception = new idrs_exception();
      System.IntPtr RetVal = CPdfCustomMetadataProperty_GetPropertyName(m_classPointer, ref exception);
      if (exception.ErrorCode > 0)
      {
        throw new CIDRSException(exception);
      }
      // The returned native string is wrapped with false as its second argument and read back into
      // a managed string by GetBuffer.
      WGidrs_string RetVal_Helper = new WGidrs_string(RetVal, false);
      return RetVal_Helper.GetBuffer();
    }
    internal string GetPropertyValue()
    {
      idrs_exception exception = new idrs_exception();
      System.IntPtr RetVal = CPdfCustomMetadataProperty_GetPropertyValue(m_classPointer, ref exception);
      if (exception.ErrorCode > 0)
      {
        throw new CIDRSException(exception);
      }
      WGidrs_string RetVal_Helper = new WGidrs_string(RetVal, false);
      return RetVal_Helper.GetBuffer();
    }

  }
}
