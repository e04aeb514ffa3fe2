namespace DraneTia
{
  /// <summary>
  /// An index field of the chosen object type or class, as the mapping page lists it: the
  /// connector's id, its name, its type and whether the target requires a value.
  /// </summary>
  public class IndexField
  {
    public string Id { get; set; }

    public string Name { get; set; }

    public string Type { get; set; }

    public bool Required { get; set; }

    public IndexField(string id, string name, string type, bool required)
    {
      Id = id;
      Name = name;
      Type = type;
      Required = required;
    }
  }
}
