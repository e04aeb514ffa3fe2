using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
  [Serializable]
  public class MWFForm : MForm
  {
    public MWFForm()
    {
      InitializeSpecificFields();
    }

    public MWFForm(MWFForm toCopy) : base(toCopy)
    {
      // The new list still shares the group objects, so setting a value on the copy changes the
      // source as well.
      Groups = new List<MWFFieldGroup>(toCopy.Groups);
    }

    [JsonProperty(PropertyName = "groups")]
    public IList<MWFFieldGroup> Groups { get; set; } = new List<MWFFieldGroup> ();

    public override void Initialize()
    {
      base.Initialize();
      InitializeSpecificFields();
    }

    /// <summary>
    /// Keeps only groups that IsEmpty reports as having some value, in their original order.
    /// </summary>
    public void RemoveEmptyGroups()
    {
      IList<MWFFieldGroup> notEmpty = new List<MWFFieldGroup>();
      foreach (MWFFieldGroup group in Groups)
      {
        if (!group.IsEmpty())
          notEmpty.Add(group);
      }

      Groups = notEmpty;
    }

    // Find groups with defined code.
    public IList<MWFFieldGroup> FindGroups(MCode groupCode)
    {
      IList<MWFFieldGroup> foundedGroups = new List<MWFFieldGroup>();
      foreach (MWFFieldGroup fg in Groups)
      {
        if (groupCode.Code == fg.Code.Code)
          foundedGroups.Add(fg);
      }

      return foundedGroups;
    }

    // Set value for _field_ with defined _name_ and number inside of group with defined _name_ and number.
    public void SetValueForField(string groupName, int groupNo, string fieldName, int fieldNo, string value)
    {
      FindGroup(groupName, groupNo, true).FindField(fieldName, fieldNo, true).Value = value;
    }

    // Get value for _field_ with defined _name_ and number inside of group with defined _name_ and
    // number.
    public string GetValueForField(string groupName, int groupNo, string fieldName, int fieldNo)
    {
      MWFFieldGroup group = FindGroup(groupName, groupNo, false);
      if (group == null)
        return null;

      MWFField field = group.FindField(fieldName, fieldNo, false);
      if (field == null)
        return null;

      return field.Value;
    }

    // Find group with defined name and number.
    public MWFFieldGroup FindGroup(string groupName, int groupNo, bool createIfNotExist)
    {
      int found = 0;

      foreach (MWFFieldGroup fg in Groups)
      {
        if (groupName == fg.Code.Code)
        {
          if (found == groupNo)
          {
            return fg;
          }
          found++;
        }
      }

      // Group with defined name and number was not found.
      if (!createIfNotExist)
        return null;

      MWFFieldGroup newGroup = null;
      for (; found <= groupNo; found++)
      {
        newGroup = new MWFFieldGroup();
        newGroup.Code = new MCode(groupName);
        Groups.Add(newGroup);
      }

      return newGroup;
    }

    // Set multiple values for field with defined name inside of group with defined _name_ and
    // number.
    public void SetValuesForField(string groupName, int groupNo, string fieldName, params string[] values)
    {
      // Clearing has to come first; otherwise index 0 would reuse an old field and stale values
      // would be left past the new ones.
      MWFFieldGroup group = FindGroup(groupName, groupNo, false);
      if (group != null)
        group.RemoveFields(fieldName);
      if (values == null)
        return;

      for (int i = 0; i < values.Length; i++)
      {
        SetValueForField(groupName, groupNo, fieldName, i, values[i]);
      }
    }

    // Get multiple values for field with defined name inside of group with defined _name_ and number.
    public IList<string> GetValuesForField(string groupName, int groupNo, string fieldName)
    {
      MWFFieldGroup group = FindGroup(groupName, groupNo, false);
      if (group == null)
        return new List<string>();

      IList<MWFField> founded = group.FindFields(new MCode(fieldName));
      IList<string> values = new List<string>(founded.Count);

      for (int i = 0; i < founded.Count; i++)
      {
        values.Add(GetValueForField(groupName, groupNo, fieldName, i));
      }

      return values;
    }

    // Remove groups with defined name
    public void RemoveGroups(string groupName)
    {
      IList<MWFFieldGroup> cleanList = new List<MWFFieldGroup>();
      foreach (MWFFieldGroup group in Groups)
      {
        if (!group.Code.Code.Equals(groupName))
          cleanList.Add(group);
      }
      Groups = cleanList;
    }

    // Remove all values of given field
    public void RemoveAllValuesForField(string fieldName)
    {
      // Walks backward so RemoveAt does not shift the entries still to be checked.
      foreach (MWFFieldGroup group in Groups)
      {
        for (int i = group.Fields.Count - 1; i >= 0; i--)
        {
          if (group.Fields[i].Code.Code.Equals(fieldName))
            group.Fields.RemoveAt(i);
        }
      }
    }

    private void InitializeSpecificFields()
    {
    }
  }
}
