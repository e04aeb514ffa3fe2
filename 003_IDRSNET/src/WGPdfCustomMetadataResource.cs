/*
 * Exposes the namespace prefix, namespace name, description and resource type of a native PDF
 * custom metadata resource as getters and setters over the idrsc16 library. Unlike the property
 * and list wrappers it has no Create or Destroy, so it never allocates or frees the native object
 * and only works on a pointer given to its constructor or to SetPointer. Setters pass managed
 * strings as WGidrs_string pointers, and getters wrap the returned native string and read it back
 * with GetBuffer. Each call checks the idrs_exception it passes by reference and throws a
 * CIDRSException when ErrorCode is above zero.
 */
using System;
using System.Runtime.CompilerServices;

namespace IDRSNET
{
  internal class WGPdfCustomMetadataResource : WrapperGlue
  {
    [System.Runtime.InteropServices.DllImport("idrsc16.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern int IsNullObject(System.IntPtr argCObjPtr);
    [System.Runtime.InteropServices.DllImport("idrsc16.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void CPdfCustomMetadataResource_SetNamespacePrefix(System.IntPtr argCPdfCustomMetadataResource, System.IntPtr strPrefix, ref idrs_exception pargException);
    [System.Runtime.InteropServices.DllImport("idrsc16.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern System.IntPtr CPdfCustomMetadataResource_GetNamespacePrefix(System.IntPtr argCPdfCustomMetadataResource, ref idrs_exception pargException);
    [System.Runtime.InteropServices.DllImport("idrsc16.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void CPdfCustomMetadataResource_SetNamespaceName(System.IntPtr argCPdfCustomMetadataResource, System.IntPtr strNamespaceName, ref idrs_exception pargException);
    [System.Runtime.InteropServices.DllImport("idrsc16.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern System.IntPtr CPdfCustomMetadataResource_GetNamespaceName(System.IntPtr argCPdfCustomMetadataResource, ref idrs_exception pargException);
    [System.Runtime.InteropServices.DllImport("idrsc16.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void CPdfCustomMetadataResource_SetNamespace(System.IntPtr argCPdfCustomMetadataResource, System.IntPtr strPrefix, System.IntPtr strNamespaceName, ref idrs_exception pargException);
    [System.Runtime.InteropServices.DllImport("idrsc16.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void CPdfCustomMetadataResource_SetDescription(System.IntPtr argCPdfCustomMetadataResource, System.IntPtr strDescription, ref idrs_exception pargException);
    [System.Runtime.InteropServices.DllImport("idrsc16.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern System.IntPtr CPdfCustomMetadataResource_GetDescription(System.IntPtr argCPdfCustomMetadataResource, ref idrs_exception pargException);
    [System.Runtime.InteropServices.DllImport("idrsc16.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern PdfCustomMetadataResourceType CPdfCustomMetadataResource_GetPdfCustomMetadataType(System.IntPtr argCPdfCustomMetadataResource, ref idrs_exception pargException);


    /// <summary>
    /// isFromCreate is recorded in the inherited flag, but nothing in this class frees the pointer,
    /// whatever its value.
    /// </summary>
    internal WGPdfCustomMetadataResource(System.IntPtr ptr, bool isFromCreate = false)
    {
      SetDllImportResolver();
      m_classPointer = ptr;
      m_isClassPointerFromCreate = isFromCreate;
    }
  /// <summary>
  /// Leaves the pointer to SetPointer; every getter and setter passes m_classPointer straight to
  /// native code without a check.
  /// </summary>
  internal WGPdfCustomMetadataResource()
  {
    SetDllImportResolver();
  }
    internal System.IntPtr GetPointer()
    {
      return m_classPointer;
    }
    internal void SetPointer(System.IntPtr ptr)
    {
      m_classPointer = ptr;
      // Pointers set this way are marked as not created here, matching the other wrappers that
      // derive from WrapperGlue.
      m_isClassPointerFromCreate = false;
    }
    internal void SetNamespacePrefix(string strPrefix)
    {
      idrs_exception exception = new idrs_exception();
      WGidrs_string argstrPrefix = new WGidrs_string(strPrefix);
      // The prefix is set on its own here; SetNamespace sets it together with the namespace name
      // in one native call.
      CPdfCustomMetadataResource_SetNamespacePrefix(m_classPointer, argstrPrefix.GetPointer(), ref exception);
      if (exception.ErrorCode > 0)
      {
        throw new CIDRSException(exception);
      }
    }
    internal string GetNamespacePrefix()
    {
      idrs_exception exception = new idrs_exception();
      System.IntPtr RetVal = CPdfCustomMetadataResource_GetNamespacePrefix(m_classPointer, ref exception);
      if (exception.ErrorCode > 0)
      {
        throw new CIDRSException(exception);
      }
      // The native result is wrapped with false as the second argument before GetBuffer turns it
      // into a managed string; the same sequence serves all three string getters.
      WGidrs_string RetVal_Helper = new WGidrs_string(RetVal, false);
      return RetVal_Helper.GetBuffer();
    }
    internal void SetNamespaceName(string strNamespaceName)
    {
      idrs_exception exception = new idrs_exception();
      WGidrs_string argstrNamespaceName = new WGidrs_string(strNamespaceName);
      CPdfCustomMetadataResource_SetNamespaceName(m_classPointer, argstrNamespaceName.GetPointer(), ref exception);
      if (exception.ErrorCode > 0)
      {
        throw new CIDRSException(exception);
      }
    }
    internal string GetNamespaceName()
    {
      idrs_exception exception = new idrs_exception();
      System.IntPtr RetVal = CPdfCustomMetadataResource_GetNamespaceName(m_classPointer, ref exception);
      if (exception.ErrorCode > 0)
      {
        throw new CIDRSException(exception);
      }
      WGidrs_string RetVal_Helper = new WGidrs_string(RetVal, false);
      return RetVal_Helper.GetBuffer();
    }
    /// <summary>
    /// Changes prefix and name together; using the two separate setters instead makes two native
    /// calls, and the second can throw after the first has already been applied.
    /// </summary>
    internal void SetNamespace(string strPrefix, string strNamespaceName)
    {
      idrs_exception exception = new idrs_exception();
      WGidrs_string argstrPrefix = new WGidrs_string(strPrefix);
      WGidrs_string argstrNamespaceName = new WGidrs_string(strNamespaceName);
      // Both strings are converted before the call, so the prefix and the name reach native code
      // as a single request.
      CPdfCustomMetadataResource_SetNamespace(m_classPointer, argstrPrefix.GetPointer(), argstrNamespaceName.GetPointer(), ref exception);
      if (exception.ErrorCode > 0)
      {
        throw new CIDRSException(exception);
      }
    }
    internal void SetDescription(string strDescription)
    {
      idrs_exception exception = new idrs_exception();
      WGidrs_string argstrDescription = new WGidrs_string(strDescription);
      CPdfCustomMetadataResource_SetDescription(m_classPointer, argstrDescription.GetPointer(), ref exception);
      if (exception.ErrorCode > 0)
      {
        throw new CIDRSException(exception);
      }
    }
    internal string GetDescription()
    {
      idrs_exception exception = new idrs_exception();
      System.IntPtr RetVal = CPdfCustomMetadataResource_GetDescription(m_classPointer, ref exception);
      // As in the other getters, a native error is thrown before any string wrapper is built, so
      // no partial result is returned.
      if (exception.ErrorCode > 0)
      {
        throw new CIDRSException(exception);
      }
      WGidrs_string RetVal_Helper = new WGidrs_string(RetVal, false);
      return RetVal_Helper.GetBuffer();
    }
    internal PdfCustomMetadataResourceType GetPdfCustomMetadataType()
    {
      idrs_exception exception = new idrs_exception();
      // The enum comes back by value from native code and is returned as is once no error is
      // reported; no managed check limits it to defined PdfCustomMetadataResourceType members.
      PdfCustomMetadataResourceType RetVal = CPdfCustomMetadataResource_GetPdfCustomMetadataType(m_classPointer, ref exception);
      if (exception.ErrorCode > 0)
      {
        throw new CIDRSException(exception);
      }
      return RetVal;
    }
  }
}
