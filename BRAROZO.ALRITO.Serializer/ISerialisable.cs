namespace BRAROZO.ALRITO.Serializer
{
  /// <summary>
  /// A class that writes its values into a Node and reads them back from one.
  /// </summary>
  public interface ISerialisable
  {
    void ReadValues(Node node);
    void WriteValues(Node node);
  }
}
