/*
 * Wraps a native list of PDF custom metadata properties so managed code can build it up, count it,
 * read items by index and remove them through the idrsc16 library. Ownership follows the same
 * pattern as the single property wrapper: Create allocates the list and marks it as owned, and
 * Destroy frees only an owned list and then zeroes the pointer. A pointer set through SetPointer
 * or the constructor is never freed here. Items go in and come out as CPdfCustomMetadataProperty
 * objects, whose raw pointers cross the native boundary. Native errors reported through an
 * idrs_exception become a CIDRSException when ErrorCode is above zero.
 */
using System;
using System.Runtime.CompilerServices;

namespace IDRSNET
{
  internal class WGPdfCustomMetadataPropertyList : WrapperGlue
  {
    [System.Runtime.InteropServices.DllImport("idrsc16.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern System.IntPtr CPdfCustomMetadataPropertyList_Create(ref idrs_exception pargException);
    [System.Runtime.InteropServices.DllImport("idrsc16.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void CPdfCustomMetadataPropertyList_Destroy(System.IntPtr argCPdfCustomMetadataPropertyList, ref idrs_exception pargException);
    [System.Runtime.InteropServices.DllImport("idrsc16.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern int IsNullObject(System.IntPtr argCObjPtr);
    [System.Runtime.InteropServices.DllImport("idrsc16.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void CPdfCustomMetadataPropertyList_AddProperty(System.IntPtr argCPdfCustomMetadataPropertyList, System.IntPtr objPdfCustomMetadataProperty, ref idrs_exception pargException);
    [System.Runtime.InteropServices.DllImport("idrsc16.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void CPdfCustomMetadataPropertyList_AddPropertyList(System.IntPtr argCPdfCustomMetadataPropertyList, System.IntPtr objPdfCustomMetadataPropertyList, ref idrs_exception pargException);
    [System.Runtime.InteropServices.DllImport("idrsc16.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern uint CPdfCustomMetadataPropertyList_GetCount(System.IntPtr argCPdfCustomMetadataPropertyList, ref idrs_exception pargException);
    [System.Runtime.InteropServices.DllImport("idrsc16.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern System.IntPtr CPdfCustomMetadataPropertyList_GetAt(System.IntPtr argCPdfCustomMetadataPropertyList, uint uiIndex, ref idrs_exception pargException);
    [System.Runtime.InteropServices.DllImport("idrsc16.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void CPdfCustomMetadataPropertyList_RemoveAt(System.IntPtr argCPdfCustomMetadataPropertyList, uint uiIndex, ref idrs_exception pargException);
    [System.Runtime.InteropServices.DllImport("idrsc16.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern void CPdfCustomMetadataPropertyList_RemoveAll(System.IntPtr argCPdfCustomMetadataPropertyList, ref idrs_exception pargException);


    /// <summary>
    /// isFromCreate decides whether Destroy will free this pointer; the default false treats it as
    /// borrowed.
    /// </summary>
    internal WGPdfCustomMetadataPropertyList(System.IntPtr ptr, bool isFromCreate = false)
    {
      SetDllImportResolver();
      m_classPointer = ptr;
      m_isClassPointerFromCreate = isFromCreate;
    }
    internal System.IntPtr Create()
    {
      idrs_exception exception = new idrs_exception();
      // Ownership is cleared first so a failed create that throws cannot leave the wrapper
      // claiming a pointer it never received.
      m_isClassPointerFromCreate = false;
      m_classPointer = CPdfCustomMetadataPropertyList_Create(ref exception);
      if (exception.ErrorCode > 0)
      {
        throw new CIDRSException(exception);
      }
      else
      {
        m_isClassPointerFromCreate = true;
      }
      return m_classPointer;
    }
  internal WGPdfCustomMetadataPropertyList()
  {
    SetDllImportResolver();
  }
  internal void Destroy()
  {
    // Returns early for borrowed or already zeroed pointers, which makes a repeated Destroy
    // harmless.
    if (!m_isClassPointerFromCreate || m_classPointer == System.IntPtr.Zero)
    {
      return;
    }
    idrs_exception exception = new idrs_exception();
    CPdfCustomMetadataPropertyList_Destroy(m_classPointer, ref exception);
    if (exception.ErrorCode > 0)
    {
      throw new CIDRSException(exception);
    }
      // Only reached when the native destroy reported no error; a throw above keeps the pointer
      // and ownership unchanged.
      m_classPointer = System.IntPtr.Zero;
  }
    internal System.IntPtr GetPointer()
    {
      return m_classPointer;
    }
    internal void SetPointer(System.IntPtr ptr)
    {
      m_classPointer = ptr;
      m_isClassPointerFromCreate = false;
    }
    internal void AddProperty(CPdfCustomMetadataProperty objPdfCustomMetadataProperty)
    {
      idrs_exception exception = new idrs_exception();
      // A null property is sent as a zero pointer rather than rejected here; whether that is
      // accepted is decided by the native call, whose error is rethrown.
      CPdfCustomMetadataPropertyList_AddProperty(m_classPointer, objPdfCustomMetadataProperty == null ? System.IntPtr.Zero : objPdfCustomMetadataProperty.GetPointer(), ref exception);
      if (exception.ErrorCode > 0)
      {
        throw new CIDRSException(exception);
      }
    }
    internal void AddPropertyList(CPdfCustomMetadataPropertyList objPdfCustomMetadataPropertyList)
    {
      idrs_exception exception = new idrs_exception();
      // Takes another list as a whole; a null list is passed as a zero pointer in the same way as
      // in AddProperty.
      CPdfCustomMetadataPropertyList_AddPropertyList(m_classPointer, objPdfCustomMetadataPropertyList == null ? System.IntPtr.Zero : objPdfCustomMetadataPropertyList.GetPointer(), ref exception);
      if (exception.ErrorCode > 0)
      {
        throw new CIDRSException(exception);
      }
    }
    internal uint GetCount()
    {
      idrs_exception exception = new idrs_exception();
      // The count is unsigned, so it and the indexes taken by GetAt and RemoveAt start at 0 and
      // cannot be negative.
      uint RetVal = CPdfCustomMetadataPropertyList_GetCount(m_classPointer, ref exception);
      if (exception.ErrorCode > 0)
      {
        throw new CIDRSException(exception);
      }
      return RetVal;
    }
    internal CPdfCustomMetadataProperty GetAt(uint uiIndex)
    {
      idrs_exception exception = new idrs_exception();
      // The index is not range-checked in managed code, so validating it is left to the native
      // call and the error it reports.
      System.IntPtr RetVal = CPdfCustomMetadataPropertyList_GetAt(m_classPointer, uiIndex, ref exception);
      if (exception.ErrorCode > 0)
      {
        throw new CIDRSException(exception);
      }
      // The pointer is wrapped first, passing true, and only then tested, so the wrapper built
      // around a null native object is disposed rather than returned.
      var RetVal_Helper = new CPdfCustomMetadataProperty(RetVal, true);
      // IsNullObject returning 1 marks an empty native object; the caller then receives null
      // instead of a wrapper and has to check for it.
      if (IsNullObject(RetVal) == 1)
      {
          RetVal_Helper.Dispose();
          return null;
      }
      return RetVal_Helper;
    }
    internal void RemoveAt(uint uiIndex)
    {
      idrs_exception exception = new idrs_exception();
      CPdfCustomMetadataPropertyList_RemoveAt(m_classPointer, uiIndex, ref exception);
      if (exception.ErrorCode > 0)
      {
        throw new CIDRSException(exception);
      }
    }
    internal void RemoveAll()
    {
      idrs_exception exception = new idrs_exception();
      // Clears the native list in one call; no managed state changes, so the wrapper keeps the
      // same pointer and ownership.
      CPdfCustomMetadataPropertyList_RemoveAll(m_classPointer, ref exception);
      if (exception.ErrorCode > 0)
      {
        throw new CIDRSException(exception);
      }
    }

  }
}
