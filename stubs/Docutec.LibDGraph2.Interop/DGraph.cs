// Stand-in for the document-graph library (LibDGraph2 interop): a graph node that holds the
// binary buffer it was loaded with and gives it back.
using System;

namespace Docutec.LibDGraph2.Interop
{
  public class DGraph
  {
    private byte[] _Buffer = new byte[0];

    public DGraph()
    {
    }

    public DGraph(byte[] buffer)
    {
      if (buffer == null)
      {
        throw new ArgumentNullException("buffer");
      }
      _Buffer = (byte[])buffer.Clone();
    }

    public byte[] SaveToBinaryBuffer()
    {
      return (byte[])_Buffer.Clone();
    }
  }
}
