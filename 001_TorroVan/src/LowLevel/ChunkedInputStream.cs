/*
 * Decodes a read-only stream made of chunks, each preceded by a 4-byte big-endian length, as
 * ChunkedOutputStream writes them with the same chunk size. ReadByte and Read call
 * ReadNextChunkSize when the state says a header is due, then return no more than the bytes left
 * in the current chunk. A length equal to the configured size means more chunks follow, while a
 * shorter non-empty length or a zero length ends the data. Seeking, writing and setting the
 * position all throw NotSupportedException.
 */
using System;
using System.IO;

namespace TorroVan.LowLevel
{
  /**
   * This class handles a chunked encoded stream.
   * 
   */
  public class ChunkedInputStream : Stream
  {

    /// <summary>
    /// Where decoding stands: waiting for a length header, inside a full-size chunk, inside the
    /// final shorter chunk, or past the end.
    /// </summary>
    private enum ChunkInfo
    {
      BeforeChunkSize,
      InFullChunk,
      InLastChunk,
      AfterLastChunk
    }

    public override bool CanRead
    {
      get { return true; }
    }

    public override bool CanSeek
    {
      get { return false; }
    }

    public override bool CanWrite
    {
      get { return false; }
    }

    public override long Length
    {
      get { return input.Length; }
    }

    public override long Position
    {
      get
      {
        return input.Position;
      }
      set
      {
        throw new NotSupportedException("operation not supported");
      }
    }

    private ChunkInfo state;
    private Stream input;
    /// <summary>
    /// Largest length a header may declare; a header declaring exactly this length marks a chunk
    /// that is not the last.
    /// </summary>
    private int chunkSize;
    /// <summary>
    /// Bytes still unread in the current chunk; when it reaches zero the state moves on to the next
    /// header or to the end.
    /// </summary>
    private int left;		// This int can't be more than a chunk size 
    private byte[] temp;


    public ChunkedInputStream(Stream input, int chunkSize)
    {
      state = ChunkInfo.BeforeChunkSize;
      this.input = input;
      this.chunkSize = chunkSize;
      left = 0;
      temp = new byte[4];
    }


    public override int ReadByte()
    {
      if (state == ChunkInfo.BeforeChunkSize)
      {
        ReadNextChunkSize();
      }
      if (state == ChunkInfo.AfterLastChunk)
      {
        return -1;
      }
      // In a chunk 
      int readed = input.ReadByte();
      if (readed == -1)
      {
        throw new IOException("Unexpected end of stream");
      }
      left--;	// Don't care if <0, since it isn't the real value
      if (left == 0)
      {
        // A consumed full chunk means another header follows; a consumed last chunk means the
        // stream is finished.
        state = state == ChunkInfo.InFullChunk ? ChunkInfo.BeforeChunkSize : ChunkInfo.AfterLastChunk;
      }
      return readed;
    }


    public override int Read(byte[] buffer, int offset, int count)
    {
      if (state == ChunkInfo.BeforeChunkSize)
      {
        ReadNextChunkSize();
      }
      if (state == ChunkInfo.AfterLastChunk)
      {
        // This returns 0 at end, following the usual Stream contract.
        return 0;
      }
      // Clamped to the chunk so one call never reads into the next header; with 10 bytes left and
      // a count of 4096, only 10 are read. A count of zero reads nothing and leaves the state
      // unchanged.
      int readMax = (count < left ? count : left);
      int readed = input.Read(buffer, offset, readMax);
      // Getting no bytes for a non-empty request means the underlying stream ended in the middle
      // of a chunk.
      if (readed <= 0 && readMax > 0)
      {
        throw new IOException("Unexpected end of stream");
      }
      left -= readed;
      if (left == 0)
      {
        state = state == ChunkInfo.InFullChunk ? ChunkInfo.BeforeChunkSize : ChunkInfo.AfterLastChunk;
      }
      return readed;
    }


    /// <summary>
    /// Drains the remaining chunks up to the terminating one, leaving the underlying stream just
    /// past this encoded data; the underlying stream itself is not closed here.
    /// </summary>
    public override void Close()
    {
      while (ReadByte() >= 0) ;
    }


    private void ReadNextChunkSize()
    {
      // Read the size 
      int nextChunkSize = ReadInt();
      // The negative test also catches headers whose top bit is set, since ReadInt turns those
      // into negative ints.
      if (nextChunkSize < 0 || nextChunkSize > chunkSize)
      {
        throw new IOException("Invalid chunk size " + nextChunkSize.ToString() + " " + temp[0] + " " + temp[1] + " " + temp[2] + " " + temp[3]);
      }
      if (nextChunkSize == 0)
      {
        state = ChunkInfo.AfterLastChunk;
      }
      else
      {
        // Any non-empty chunk shorter than the configured size is taken as the final one.
        if (nextChunkSize != chunkSize)
        {
          state = ChunkInfo.InLastChunk;
        }
        else
        {
          state = ChunkInfo.InFullChunk;
        }
      }
      left = nextChunkSize;
    }


    /**
     * Return an int representing the chunk size 
     * 
     */
    private int ReadInt()
    {
      int readed = input.ReadByte();
      if (readed == -1)
        throw new IOException("Unexpected end of stream reached");

      // Bytes are assembled most significant first; for example 00 00 10 00 gives ((0 + 0) << 8 +
      // 0x10) << 8 + 0 = 4096.
      int i = (readed << 8);
      readed = input.ReadByte();
      if (readed == -1)
        throw new IOException("Unexpected end of stream reached");
      int j = (i + readed) << 8;

      readed = input.ReadByte();
      if (readed == -1)
        throw new IOException("Unexpected end of stream reached");
      int k = (j + readed) << 8;

      readed = input.ReadByte();
      if (readed == -1)
        throw new IOException("Unexpected end of stream reached");
      return (k + readed);
    }


    public override void Flush()
    {
    }


    public override long Seek(long offset, SeekOrigin origin)
    {
      throw new NotSupportedException("operation not supported");
    }


    public override void SetLength(long value)
    {
      throw new NotSupportedException("operation not supported");
    }


    public override void Write(byte[] buffer, int offset, int count)
    {
      throw new NotSupportedException("operation not supported");
    }

  }
}
