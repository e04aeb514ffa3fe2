/*
 * Encodes written bytes as chunks that ChunkedInputStream can read back. Data collects in a buffer
 * of the configured size, and each time it fills, a 4-byte big-endian length and the whole buffer
 * go to the underlying stream. Close sends what remains as a final chunk, with a zero length when
 * the buffer is empty, so the reader can tell where the data stops. Reading and seeking are
 * refused.
 */
using System;
using System.IO;

namespace TorroVan.LowLevel
{
  /**
   * This class handles a chunked encoded stream.
   * 
   */
  public class ChunkedOutputStream : Stream
  {
    public override bool CanRead
    {
      get { return false; }
    }

    public override bool CanSeek
    {
      get { return false; }
    }

    public override bool CanWrite
    {
      get { return true; }
    }

    public override long Length
    {
      get { return output.Length; }
    }

    public override long Position
    {
      get
      {
        return output.Position;
      }
      set
      {
        throw new NotSupportedException("The operation is not supported.");
      }
    }

    private Stream output;
    private int chunkSize;      //!< chunk size avalable 28 bits

    /// <summary>
    /// Number of buffered bytes not yet sent; between calls it stays below chunkSize.
    /// </summary>
    private int cur;
    private byte[] buffer;

    public ChunkedOutputStream(Stream output, int chunkSize)
    {
      this.output = output;
      this.chunkSize = chunkSize;
      this.buffer = new byte[this.chunkSize];
      this.cur = 0;
    }

    public override void Flush()
    {
      
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
      throw new NotSupportedException("The operation is not supported."); ;
    }

    public override long Seek(long offset, SeekOrigin origin)
    {
      throw new NotSupportedException("The operation is not supported.");
    }

    public override void SetLength(long value)
    {
      throw new NotSupportedException("The operation is not supported.");
    }

    public override void WriteByte(byte value)
    {
      buffer[cur++] = value;

      // A full buffer is sent at once and never stays full, so a later shorter chunk can only mean
      // the end.
      if (chunkSize == cur)
      {	// We have a new chunk
        WriteChunkSize(cur);

        // Write chunk
        output.Write(buffer, 0, buffer.Length);

        cur = 0;
      }
    }


    public override void Write(byte[] buffer, int offset, int count)
    {
      for (; ; )
      {	// We could have several chunks
        // Room left in the buffer. A count equal to it fills the buffer and takes the else branch,
        // so the chunk is sent at once; for example chunkSize 4, cur 1 and count 7: 3 bytes
        // complete one chunk, 4 more complete another, and cur ends at 0.
        int toCopy = chunkSize - cur;
        if (count < toCopy)
        {
          Array.Copy(buffer, offset, this.buffer, cur, count);
          cur += count;
          count = 0;
          break;
        }
        else
        {	// We have a new chunk
          Array.Copy(buffer, offset, this.buffer, cur, toCopy);
          WriteChunkSize(chunkSize);

          // Write chunk
          output.Write(this.buffer, 0, this.buffer.Length);

          cur = 0;
          count -= toCopy;
          offset += toCopy;
        }
      }
    }

    /// <summary>
    /// This final header carries the leftover count, which is shorter than chunkSize, and the
    /// reader treats that as the end; the underlying stream is not closed here.
    /// </summary>
    public override void Close()
    {
      // Flush everything at the end of this output stream
      WriteChunkSize(cur);
      output.Write(buffer, 0, cur);
      cur = 0; 
    }


    /// <summary>
    /// Write an integer on 4 bytes.
    /// </summary>
    /// <param name="size">Integer to write</param>
    private void WriteChunkSize(int size)
    {
      output.WriteByte((byte)((size >> 24) & 0xFF));
      output.WriteByte((byte)((size >> 16) & 0xFF));
      output.WriteByte((byte)((size >> 8) & 0xFF));
      output.WriteByte((byte)(size & 0xFF));
    }

  }
}
