/*
 * Holds a group of form fields and treats fields sharing a code as an ordered, zero-based series
 * of values. Lookups walk Fields in list order, counting matches per code. Setters create missing
 * entries by appending them at the end. SetValuesForField and RemoveFields replace Fields with a
 * freshly built list, so outside references to the old list stop tracking changes.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
  [Serializable]
  public class MWFFieldGroup : MFormFieldGroup
  {
    public MWFFieldGroup()
    {
      InitializeSpecificFields();
    }

    public MWFFieldGroup(MWFFieldGroup toCopy) : base(toCopy)
    {
      Fields = new List<MWFField>(toCopy.Fields);
    }

    [JsonProperty(PropertyName = "fields")]
    public IList<MWFField> Fields { get; set; } = new List<MWFField> ();

    public override void Initialize()
    {
      base.Initialize();
      InitializeSpecificFields();
    }

    /// <summary>
    /// True when no field holds text other than whitespace, including when Fields is empty; null
    /// and blank values both count as empty.
    /// </summary>
    public bool IsEmpty()
    {
      foreach (MWFField field in Fields)
      {
        string v = field.Value;
        if (v != null && v.Trim().Length > 0)
          return false;
      }

      return true;
    }

    // Find field with defined code.
    public IList<MWFField> FindFields(MCode field)
    {
      IList<MWFField> f = new List<MWFField>();
      foreach (MWFField item in Fields)
      {
        if (field.Code == item.Code.Code)
          f.Add(item);
      }

      return f;
    }

    // Find field with defined name and number.
    public MWFField FindField(string fieldName, int fieldNo, bool createIfNotExist)
    {
      int found = 0;

      foreach (MWFField f in Fields)
      {
        if (fieldName == f.Code.Code)
        {
          // fieldNo counts only fields with this code, so fieldNo 1 picks the second match even if
          // fields with other codes sit between them.
          if (found == fieldNo)
          {
            return f;
          }
          found++;
        }
      }

      // Field with defined name and number was not found.
      if (!createIfNotExist)
        return null;

      MWFField newField = null;
      // Appends placeholders up to index fieldNo and returns the last one. With two matches and
      // fieldNo 4, found starts at 2, so entries 2, 3 and 4 are added with null values. A negative
      // fieldNo adds nothing and returns null.
      for (; found <= fieldNo; found++)
      {
        newField = new MWFField();
        newField.Code = new MCode(fieldName);
        Fields.Add(newField);
      }

      return newField;
    }

    // Set value for field with defined name and number.
    public void SetValueForField(string fieldName, int fieldNo, string value)
    {
      // fieldNo must be zero or more: FindField returns null for a negative number, and the
      // assignment would then throw.
      FindField(fieldName, fieldNo, true).Value = value;
    }

    // Set multiple values for field with defined name.
    public void SetValuesForField(string fieldName, params string[] values)
    {
      IList<MWFField> cleanList = Fields;
      IList<MWFField> cleanListResult = new List<MWFField>();
      foreach (MWFField field in cleanList)
      {
        if (!field.Code.Code.Equals(fieldName))
          cleanListResult.Add(field);
      }
      // Existing matches go first so the loop below rebuilds the series from index 0, appended
      // after all remaining fields.
      Fields = cleanListResult;

      if (values == null)
        return;

      for (int i = 0; i < values.Length; i++)
      {
        SetValueForField(fieldName, i, values[i]);
      }
    }

    // Get value for field with defined name and number.
    public string GetValueForField(string fieldName, int fieldNo)
    {
      MWFField field = FindField(fieldName, fieldNo, false);
      if (field == null)
        return null;

      return field.Value;
    }

    // Get multiple values for field with defined name.
    public IList<string> GetValuesForField(string fieldName)
    {
      IList<MWFField> founded = FindFields(new MCode(fieldName));
      IList<string> values = new List<string>(founded.Count);

      for (int i = 0; i < founded.Count; i++)
      {
        // Fetches by index in list order, so the result has one entry per matching field, with
        // null where a value is unset.
        values.Add(GetValueForField(fieldName, i));
      }

      return values;
    }

    // Remove fields with defined name
    public void RemoveFields(string fieldName)
    {
      IList<MWFField> cleanList = new List<MWFField>();
      foreach (MWFField field in Fields)
      {
        if (!field.Code.Code.Equals(fieldName))
          cleanList.Add(field);
      }
      Fields = cleanList;
    }

    private void InitializeSpecificFields()
    {
    }
  }
}
