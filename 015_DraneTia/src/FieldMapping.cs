using System;

namespace DraneTia
{
  /// <summary>
  /// One mapped field: the project field or variable (Source) that fills an index field of the
  /// target (Target, its id), with the index field's name, type, value-list provider and link,
  /// and whether it is required or takes several values.
  /// </summary>
  public class FieldMapping : ICloneable
  {
    public string Name { get; set; }

    public string Type { get; set; }

    public string Link { get; set; }

    public string Source { get; set; }

    public string Target { get; set; }

    public string Provider { get; set; }

    public bool Required { get; set; }

    public bool Multiple { get; set; }

    /// <summary>Set when a refresh of the index fields found the mapping's target again.</summary>
    public bool IsChecked { get; set; }

    public FieldMapping(string source, string target)
    {
      Source = source;
      Target = target;
    }

    public object Clone()
    {
      return MemberwiseClone();
    }
  }
}
