using System.Collections.Generic;
using System.IO;

namespace BRAROZO.ALRITO.Serializer
{
  /// <summary>
  /// A named tree node holding keyed values (bool, int, double, string, byte[], four ints) and
  /// named subnodes, in the order they were added.
  /// </summary>
  public class Node
  {
    private const byte TYPE_BOOL = 1, TYPE_INT = 2, TYPE_DOUBLE = 3, TYPE_STRING = 4, TYPE_BYTES = 5, TYPE_INT4 = 6;

    private readonly List<KeyValuePair<string, object>> _Values = new List<KeyValuePair<string, object>>();
    private readonly List<Node> _Subnodes = new List<Node>();

    public Node() : this("") { }

    public Node(string name)
    {
      Name = name;
    }

    public string Name { get; private set; }

    public void AddValue(string key, bool value) { _Values.Add(new KeyValuePair<string, object>(key, value)); }
    public void AddValue(string key, int value) { _Values.Add(new KeyValuePair<string, object>(key, value)); }
    public void AddValue(string key, double value) { _Values.Add(new KeyValuePair<string, object>(key, value)); }
    public void AddValue(string key, string value) { _Values.Add(new KeyValuePair<string, object>(key, value)); }
    public void AddValue(string key, byte[] value) { _Values.Add(new KeyValuePair<string, object>(key, value)); }
    public void AddValue(string key, int value0, int value1, int value2, int value3)
    {
      _Values.Add(new KeyValuePair<string, object>(key, new int[] { value0, value1, value2, value3 }));
    }

    public bool TryGetValue(string key, out bool value) { return TryGet(key, out value); }
    public bool TryGetValue(string key, out int value) { return TryGet(key, out value); }
    public bool TryGetValue(string key, out double value) { return TryGet(key, out value); }
    public bool TryGetValue(string key, out string value) { return TryGet(key, out value); }
    public bool TryGetValue(string key, out byte[] value) { return TryGet(key, out value); }
    public bool TryGetValue(string key, out int value0, out int value1, out int value2, out int value3)
    {
      int[] values;
      bool found = TryGet(key, out values);
      value0 = found ? values[0] : 0;
      value1 = found ? values[1] : 0;
      value2 = found ? values[2] : 0;
      value3 = found ? values[3] : 0;
      return found;
    }

    public Node AddSubnode(string name)
    {
      Node subnode = new Node(name);
      _Subnodes.Add(subnode);
      return subnode;
    }

    public bool TryGetSubnode(string name, out Node subnode)
    {
      return TryGetSubnode(name, 0, out subnode);
    }

    /// <summary>
    /// Gets the index-th subnode of that name.
    /// </summary>
    public bool TryGetSubnode(string name, int index, out Node subnode)
    {
      subnode = null;
      foreach (Node node in _Subnodes)
      {
        if (node.Name == name && index-- == 0)
        {
          subnode = node;
          return true;
        }
      }
      return false;
    }

    public int GetSubnodeCount(string name)
    {
      int count = 0;
      foreach (Node node in _Subnodes)
      {
        if (node.Name == name)
        {
          count++;
        }
      }
      return count;
    }

    private bool TryGet<T>(string key, out T value)
    {
      // The last value added under a key wins.
      for (int i = _Values.Count - 1; i >= 0; i--)
      {
        if (_Values[i].Key == key && _Values[i].Value is T)
        {
          value = (T)_Values[i].Value;
          return true;
        }
      }
      value = default(T);
      return false;
    }

    internal void Write(BinaryWriter writer)
    {
      writer.Write(Name);
      writer.Write(_Values.Count);
      foreach (KeyValuePair<string, object> pair in _Values)
      {
        writer.Write(pair.Key);
        object value = pair.Value;
        if (value is bool) { writer.Write(TYPE_BOOL); writer.Write((bool)value); }
        else if (value is int) { writer.Write(TYPE_INT); writer.Write((int)value); }
        else if (value is double) { writer.Write(TYPE_DOUBLE); writer.Write((double)value); }
        else if (value is int[]) { writer.Write(TYPE_INT4); foreach (int v in (int[])value) writer.Write(v); }
        else if (value is byte[]) { writer.Write(TYPE_BYTES); writer.Write(((byte[])value).Length); writer.Write((byte[])value); }
        else { writer.Write(TYPE_STRING); writer.Write(value != null); writer.Write((string)value ?? ""); }
      }
      writer.Write(_Subnodes.Count);
      foreach (Node subnode in _Subnodes)
      {
        subnode.Write(writer);
      }
    }

    internal static Node Read(BinaryReader reader)
    {
      Node node = new Node(reader.ReadString());
      int valueCount = reader.ReadInt32();
      for (int i = 0; i < valueCount; i++)
      {
        string key = reader.ReadString();
        object value;
        switch (reader.ReadByte())
        {
          case TYPE_BOOL: value = reader.ReadBoolean(); break;
          case TYPE_INT: value = reader.ReadInt32(); break;
          case TYPE_DOUBLE: value = reader.ReadDouble(); break;
          case TYPE_INT4: value = new int[] { reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32() }; break;
          case TYPE_BYTES: value = reader.ReadBytes(reader.ReadInt32()); break;
          case TYPE_STRING: bool notNull = reader.ReadBoolean(); string text = reader.ReadString(); value = notNull ? text : null; break;
          default: throw new InvalidDataException("Unknown value type of key " + key);
        }
        node._Values.Add(new KeyValuePair<string, object>(key, value));
      }
      int subnodeCount = reader.ReadInt32();
      for (int i = 0; i < subnodeCount; i++)
      {
        node._Subnodes.Add(Read(reader));
      }
      return node;
    }
  }
}
