/*
 * Signs PDF documents through four static ApplySignature overloads, each forwarding to its own
 * idrsc16 entry point. They take separate input and output file paths, a single document path, an
 * input and output stream pair, or a single document stream. Each overload converts paths and
 * password to WGidrs_string pointers, sends a null CDigitalSignature or CPdfUpdateParams as a zero
 * pointer, and calls the native function. Failures surface in two ways: an ErrorCode above zero in
 * the idrs_exception throws a CIDRSException, and otherwise the native IDRS_ERROR is returned for
 * the caller to inspect.
 */
using System;
using System.Runtime.CompilerServices;

namespace IDRSNET
{
  internal class WGPdfOperation : WrapperGlue
  {
    [System.Runtime.InteropServices.DllImport("idrsc16.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern IDRS_ERROR CPdfOperation_ApplySignature(System.IntPtr strInputFilePath, System.IntPtr strOutputFilePath, System.IntPtr strPassword, System.IntPtr argDigitalSignature, System.IntPtr argPdfUpdateParams, ref idrs_exception pargException);
    [System.Runtime.InteropServices.DllImport("idrsc16.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern IDRS_ERROR CPdfOperation_ApplySignature2(System.IntPtr strDocumentFilePath, System.IntPtr strPassword, System.IntPtr argDigitalSignature, System.IntPtr argPdfUpdateParams, ref idrs_exception pargException);
    [System.Runtime.InteropServices.DllImport("idrsc16.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern IDRS_ERROR CPdfOperation_ApplySignature3(System.IntPtr argInputStream, System.IntPtr argOutputStream, System.IntPtr strPassword, System.IntPtr argDigitalSignature, System.IntPtr argPdfUpdateParams, ref idrs_exception pargException);
    [System.Runtime.InteropServices.DllImport("idrsc16.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private static extern IDRS_ERROR CPdfOperation_ApplySignature4(System.IntPtr argDocumentStream, System.IntPtr strPassword, System.IntPtr argDigitalSignature, System.IntPtr argPdfUpdateParams, ref idrs_exception pargException);


    internal static IDRS_ERROR ApplySignature(string strInputFilePath, string strOutputFilePath, string strPassword, CDigitalSignature argDigitalSignature, CPdfUpdateParams argPdfUpdateParams)
    {
      // The methods are static, so no constructor has run; each overload calls
      // SetDllImportResolver itself before touching native code.
      SetDllImportResolver();
      idrs_exception exception = new idrs_exception();
      WGidrs_string argstrInputFilePath = new WGidrs_string(strInputFilePath);
      WGidrs_string argstrOutputFilePath = new WGidrs_string(strOutputFilePath);
      WGidrs_string argstrPassword = new WGidrs_string(strPassword);
      // A null signature or update parameter object is passed as a zero pointer; whether that is
      // allowed is left to the native function.
      IDRS_ERROR RetVal = CPdfOperation_ApplySignature(argstrInputFilePath.GetPointer(), argstrOutputFilePath.GetPointer(), argstrPassword.GetPointer(), argDigitalSignature == null ? System.IntPtr.Zero : argDigitalSignature.GetPointer(), argPdfUpdateParams == null ? System.IntPtr.Zero : argPdfUpdateParams.GetPointer(), ref exception);
      if (exception.ErrorCode > 0)
      {
        throw new CIDRSException(exception);
      }
      // Reached only when no exception was reported, so the returned IDRS_ERROR is a second status
      // the caller still has to check.
      return RetVal;
    }
    internal static IDRS_ERROR ApplySignature(string strDocumentFilePath, string strPassword, CDigitalSignature argDigitalSignature, CPdfUpdateParams argPdfUpdateParams)
    {
      SetDllImportResolver();
      idrs_exception exception = new idrs_exception();
      WGidrs_string argstrDocumentFilePath = new WGidrs_string(strDocumentFilePath);
      WGidrs_string argstrPassword = new WGidrs_string(strPassword);
      // Works like the path pair form but with one document path and no output path, forwarding to
      // the second native entry point.
      IDRS_ERROR RetVal = CPdfOperation_ApplySignature2(argstrDocumentFilePath.GetPointer(), argstrPassword.GetPointer(), argDigitalSignature == null ? System.IntPtr.Zero : argDigitalSignature.GetPointer(), argPdfUpdateParams == null ? System.IntPtr.Zero : argPdfUpdateParams.GetPointer(), ref exception);
      if (exception.ErrorCode > 0)
      {
        throw new CIDRSException(exception);
      }
      return RetVal;
    }
    internal static IDRS_ERROR ApplySignature(System.IO.Stream argInputStream, System.IO.Stream argOutputStream, string strPassword, CDigitalSignature argDigitalSignature, CPdfUpdateParams argPdfUpdateParams)
    {
      SetDllImportResolver();
      // Each Stream is wrapped in a WGByteStreamHelper whose pointer native code receives in place
      // of the managed stream.
      WGByteStreamHelper argInputStream_helper = new WGByteStreamHelper(argInputStream);
      WGByteStreamHelper argOutputStream_helper = new WGByteStreamHelper(argOutputStream);
      idrs_exception exception = new idrs_exception();
      WGidrs_string argstrPassword = new WGidrs_string(strPassword);
      IDRS_ERROR RetVal = CPdfOperation_ApplySignature3(argInputStream_helper.GetPointer(), argOutputStream_helper.GetPointer(), argstrPassword.GetPointer(), argDigitalSignature == null ? System.IntPtr.Zero : argDigitalSignature.GetPointer(), argPdfUpdateParams == null ? System.IntPtr.Zero : argPdfUpdateParams.GetPointer(), ref exception);
      if (exception.ErrorCode > 0)
      {
        throw new CIDRSException(exception);
      }
      // KeepAlive keeps both helpers reachable until after the native call returns, so the garbage
      // collector cannot reclaim them while native code may still be using their pointers.
      GC.KeepAlive(argInputStream_helper);
      GC.KeepAlive(argOutputStream_helper);
      return RetVal;
    }
    internal static IDRS_ERROR ApplySignature(System.IO.Stream argDocumentStream, string strPassword, CDigitalSignature argDigitalSignature, CPdfUpdateParams argPdfUpdateParams)
    {
      SetDllImportResolver();
      // Only one stream is wrapped, matching the single document path overload rather than the
      // input and output pair.
      WGByteStreamHelper argDocumentStream_helper = new WGByteStreamHelper(argDocumentStream);
      idrs_exception exception = new idrs_exception();
      WGidrs_string argstrPassword = new WGidrs_string(strPassword);
      IDRS_ERROR RetVal = CPdfOperation_ApplySignature4(argDocumentStream_helper.GetPointer(), argstrPassword.GetPointer(), argDigitalSignature == null ? System.IntPtr.Zero : argDigitalSignature.GetPointer(), argPdfUpdateParams == null ? System.IntPtr.Zero : argPdfUpdateParams.GetPointer(), ref exception);
      if (exception.ErrorCode > 0)
      {
        throw new CIDRSException(exception);
      }
      // Holds the single helper alive across the native call for the same reason as in the stream
      // pair overload.
      GC.KeepAlive(argDocumentStream_helper);
      return RetVal;
    }

  }
}
