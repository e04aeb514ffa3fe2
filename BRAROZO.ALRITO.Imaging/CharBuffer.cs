using System;
using System.Runtime.InteropServices;

namespace BRAROZO.ALRITO.Imaging
{
  /// <summary>
  /// A block of unmanaged memory.
  /// </summary>
  public class CharBuffer : IDisposable
  {
    public CharBuffer()
    {
      Buffer = Marshal.AllocHGlobal(1);
    }

    public IntPtr Buffer { get; private set; }

    public void Dispose()
    {
      if (Buffer != IntPtr.Zero)
      {
        Marshal.FreeHGlobal(Buffer);
        Buffer = IntPtr.Zero;
      }
    }
  }
}
