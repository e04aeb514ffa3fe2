using System;
using System.IO;

namespace BRAROZO.ALRITO.Serializer
{
  /// <summary>
  /// Turns an ISerialisable into a binary buffer and back, through a tree of Nodes.
  /// </summary>
  public class Serializer
  {
    private const string MAGIC = "ALRITO.Serializer/1";

    public void ReadFromBinaryBuffer(ISerialisable obj, byte[] buffer)
    {
      if (obj == null)
      {
        throw new ArgumentNullException("obj");
      }
      if (buffer == null)
      {
        throw new ArgumentNullException("buffer");
      }
      using (BinaryReader reader = new BinaryReader(new MemoryStream(buffer)))
      {
        if (reader.ReadString() != MAGIC)
        {
          throw new InvalidDataException("The buffer holds no serialized object");
        }
        obj.ReadValues(Node.Read(reader));
      }
    }

    public byte[] WriteToBinaryBuffer(ISerialisable obj)
    {
      if (obj == null)
      {
        throw new ArgumentNullException("obj");
      }
      Node root = new Node("Root");
      obj.WriteValues(root);
      using (MemoryStream stream = new MemoryStream())
      {
        using (BinaryWriter writer = new BinaryWriter(stream))
        {
          writer.Write(MAGIC);
          root.Write(writer);
        }
        return stream.ToArray();
      }
    }
  }
}
