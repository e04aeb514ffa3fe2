using System;
using System.Collections.ObjectModel;
using IPSxCore;
using IPSxCore.Expression;
using CyvaTixApi;

// ReSharper disable CheckNamespace
namespace DraneTia
// ReSharper restore CheckNamespace
{
  public class MappingValue
  {
    public string Code { get; }

    public string Name { get; }

    public MappingValue(string code, string name)
    {
      Code = code;
      Name = name;
    }
  }

  public class Mapping
  {
    public IndexField IndexField { get; }

    public ObservableCollection<MappingValue> MappingValues
    {
      get
      {
        return _mappingValues;
      }
    }

    public string DisplayName
    {
      get
      {
        // Required fields get a trailing "*", for example "Invoice*".
        return IndexField == null ? null : (IndexField.Required ? IndexField.Name + @"*" : IndexField.Name);
      }
    }

    public bool IsValid
    {
      get
      {
        // True when a field is present and is either optional or mapped to a non-empty code.
        return IndexField != null && (!IndexField.Required || !string.IsNullOrEmpty(MappingValue?.Code));
      }
    }

    public MappingValue MappingValue { get; set; }

    /// <summary>
    /// The first entry with this code wins; with no match, MappingValue is left unchanged.
    /// </summary>
    private void SetMappingValue(string code)
    {
      foreach (var item in _mappingValues)
      {
        if (item.Code == code)
        {
          MappingValue = item;
          return;
        }
      }
    }

    private void AddMappingValue(string displayName, FieldDescriptorCollection fields)
    {
      foreach (var field in fields)
      {
        AddMappingValue(displayName, field);
      }
    }

    /// <summary>
    /// A table with columns contributes one entry per column, its path extended by the table name
    /// (for example "Batch.Lines.Amount"), and recursion handles nested tables. An empty table or
    /// any other field adds itself, with code and name both set to the dotted path.
    /// </summary>
    private void AddMappingValue(string displayName, FieldDescriptor field)
    {
      if (field.Type.BaseType == BaseType.Table)
      {
        if (field.Count > 0)
        {
          foreach (var column in field)
          {
            AddMappingValue(displayName + "." + field.DisplayName, column);
          }
          return;
        }
      }
      _mappingValues.Add(new MappingValue(displayName + "." + field.DisplayName, displayName + "." + field.DisplayName));
    }

    readonly ObservableCollection<MappingValue> _mappingValues = new ObservableCollection<MappingValue>();

    public Mapping(IndexField indexField, string source, string target)
    {
      IndexField = indexField;

      if (Project.Current != null)
      {
        _mappingValues.Add(new MappingValue("", "<none>"));

        foreach (var item in Project.Current.Batches)
        {
          AddMappingValue(item.DisplayName, item.IndexingType.Fields);
        }
        
        foreach (var item in Project.Current.Documents)
        {
          AddMappingValue(item.DisplayName, item.IndexingType.Fields);
        }

        var variables = Project.Current.GetVariablesCustom();
        foreach (Variable variable in variables)
        {
          _mappingValues.Add(new MappingValue(variable.ShortName, variable.ShortName));
        }
      }

      // Tries the source as stored, then prefixed by the first batch's name ("Batch" without one),
      // then by the first document's name ("Document" without one). For the Therefore target, '#'
      // becomes '.', so "Lines#Amount" is tried as "Batch.Lines.Amount". Without a project the
      // list is empty and MappingValue stays null.
      SetMappingValue(source);
      
      if (MappingValue == null)
      {
        var batchName = Project.Current != null && Project.Current.Batches != null && Project.Current.Batches.Count > 0 ? Project.Current.Batches[0].DisplayName : "Batch";
        var newSource = source;
        if (target.Equals("DrareNo.Therefore.dll", StringComparison.InvariantCultureIgnoreCase))
        {
          newSource = newSource.Replace('#', '.');
        }
        SetMappingValue(batchName + "." + newSource);
      }
      
      if (MappingValue == null)
      {
        var documentName = Project.Current != null && Project.Current.Documents != null && Project.Current.Documents.Count > 0 ? Project.Current.Documents[0].DisplayName : "Document";
        var newSource = source;
        if (target.Equals("DrareNo.Therefore.dll", StringComparison.InvariantCultureIgnoreCase))
        {
          newSource = newSource.Replace('#', '.');
        }
        SetMappingValue(documentName + "." + newSource);
      }

      if (MappingValue == null && _mappingValues.Count > 0)
      {
        MappingValue = _mappingValues[0];
      }
    }
  }
}
