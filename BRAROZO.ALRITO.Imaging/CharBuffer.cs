using System;
using System.Runtime.InteropServices;

namespace BRAROZO.ALRITO.Imaging
{
  /// <summary>
  /// A block of unmanaged memory.
  /// </summary>
  public class CharBuffer : IDisposable
  {
    public CharBuffer() : this(0) { }

    public CharBuffer(int size)
    {
      Size = size;
      Buffer = Marshal.AllocHGlobal(Math.Max(size, 1));
    }

    public IntPtr Buffer { get; private set; }

    public int Size { get; private set; }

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
