/*
 * Index card form whose content is an ordered list of groups, each with a code and fields. Groups
 * and fields are addressed by code plus an occurrence number counted from 0 among items with the
 * same code, so "the second group with code A" is (A, 1). FindGroup is the core lookup: the field
 * getters and setters call it and then FindField on the group, and with creation enabled it
 * appends groups so the requested occurrence exists. Removal methods build a new Groups list
 * rather than editing the old one in place.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MIndexCard : MForm
	{
		[JsonProperty(PropertyName = "groups")]
		public IList<MIndexGroup> Groups { get; set; } = new List<MIndexGroup>();
#region Constructors

		public MIndexCard() : base()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// The new list holds the same group objects as the source, so editing a group through the
		/// copy also changes the source's group.
		/// </summary>
		public MIndexCard(MIndexCard toCopy) : base(toCopy)
		{
			Groups = new List<MIndexGroup>(toCopy.Groups);
		}

#endregion

#region Public Methods

		public override void Initialize()
		{
			base.Initialize ();
			InitializeSpecificFields();
		}

		/// <summary>
		/// Keeps the non-empty groups in their original order and replaces Groups with a new list,
		/// so any earlier reference to the old list no longer tracks the card.
		/// </summary>
		public void RemoveEmptyGroups()
		{
    		IList<MIndexGroup> res = new List<MIndexGroup>();
    		foreach(MIndexGroup group in Groups)
    		{
    			if (!group.IsEmpty())
    			{
    				res.Add(group);
    			}
    		}
    		Groups = res;
		}

		/// <summary>
		/// Returns every group whose code equals the given code, in list order; an empty list when
		/// none match.
		/// </summary>
		public IList<MIndexGroup> FindGroups(MCode group)
		{
    		IList<MIndexGroup> res = new List<MIndexGroup>();
    		foreach(MIndexGroup ig in Groups)
    		{
    			if (group.Code == ig.Code.Code)
    			{
    				res.Add(ig);
    			}
    		}
    		return res;
		}

		public String GetValueForField(String groupName, int groupNo, String fieldName, int fieldNo)
		{
			// Passing true means reading a missing group appends placeholder groups to Groups;
			// FindField is called the same way on the group. A null from either lookup gives a
			// null result.
			MIndexGroup ig = FindGroup(groupName, groupNo, true);
			if (ig == null)
			{
				return null;
			}
			MIndexField f = ig.FindField(fieldName, fieldNo, true);
			if (f == null)
			{
				return null;
			}
			return f.Value;
		}

		public void SetValueForField(String groupName, int groupNo, String fieldName, int fieldNo, String value)
		{
			// Both lookups are asked to create what is missing; the value is then written to the
			// field they return.
			MIndexGroup ig = FindGroup(groupName, groupNo, true);
			MIndexField f = ig.FindField(fieldName, fieldNo, true);
			f.Value = value;
		}

		/// <summary>
		/// Walks Groups counting only groups with this code; when the count equals groupNo that
		/// group is returned. With groups [A, B, A], ("A", 1) skips the first A (count 0), ignores
		/// B and returns the second A. A negative groupNo never matches and returns null even when
		/// creation is requested.
		/// </summary>
		public MIndexGroup FindGroup(String groupName, int groupNo, bool createIfNotExist)
		{
   			int count = 0;
   			foreach(MIndexGroup ig in Groups)
   			{
   				if (groupName == ig.Code.Code) 
   				{
   					if (count == groupNo) 
   					{
   						return ig;
   					}
   					count++;
   				}
   			}
  			if (!createIfNotExist) 
   			{
   				return null;
   			}
   			MIndexGroup created = null;
			// Appends groups until occurrence groupNo exists and returns the last one. With two A
			// groups and groupNo 3, count ends at 2, so groups are added for occurrences 2 and 3
			// and the one for 3 is returned.
			for (; count <= groupNo; count++)
			{
				created = new MIndexGroup();
				created.Code = new MCode(groupName);
				Groups.Add(created);
			}
			return created;
		}

		public void RemoveAllValuesForField(MCode indexField)
		{
			foreach (MIndexGroup ig in Groups)
			{
				foreach (MIndexField field in new List<MIndexField>(ig.Fields))
				{
					// Removes every match in each group. Enumerating a copy keeps Remove from
					// changing the collection being enumerated.
					if (field.Code.Code.Equals(indexField.Code))
					{
						ig.Fields.Remove(field);
					}
				}
			}
		}

		public void SetValuesForField(String groupName, int groupNo, String fieldName, params String[] values)
		{
			// Clears the field in the target group only, before writing the values.
			MIndexGroup group = FindGroup(groupName, groupNo, false);
			if (group != null)
			{
				// Only the given occurrence of the group loses its fields with this code; other
				// occurrences keep theirs. If the group does not exist nothing is created at this
				// point.
				foreach (MIndexField field in group.FindFields(new MCode(fieldName)))
				{
					group.Fields.Remove(field);
				}
			}
			// A null array just clears the field; an empty array also ends up clearing it, since
			// the loop below writes nothing.
			if (values == null)
			{
				return;
			}
			// Values go to field occurrences 0, 1, 2 in array order; for ("a", "b") occurrence 0
			// gets "a" and occurrence 1 gets "b", creating the group and fields as needed.
			int count = 0;
			foreach (String value in values)
			{
				SetValueForField(groupName, groupNo, fieldName, count, value);
				count++;
			}
		}

		public IList<String> GetValuesForField(String groupName, int groupNo, String fieldName)
		{
   			// Called without creation, so asking for a missing group returns an empty list and
   			// leaves Groups unchanged.
   			MIndexGroup ig = FindGroup(groupName, groupNo, false);
   			if (ig == null)
   			{
   				return new List<String>();
   			}
   			IList<MIndexField> fields = ig.FindFields(new MCode(fieldName));
   			IList<String> res = new List<String>(fields.Count);
   			// Each index is read through GetValueForField, which repeats both lookups; the group
   			// already exists here, so those lookups do not add groups.
   			for (int i = 0; i < fields.Count; i++)
   			{
   				res.Add(GetValueForField(groupName, groupNo, fieldName, i));
   			}
   			return res;
		}

		/// <summary>
		/// Drops every group whose code equals groupName and keeps the rest in order in a new list.
		/// </summary>
		public void RemoveGroups(String groupName)
		{
    		IList<MIndexGroup> res = new List<MIndexGroup>();
   			foreach(MIndexGroup ig in Groups)
   			{
   				if (!ig.Code.Code.Equals(groupName)) 
   				{
   					res.Add(ig);
   				}
   			}
   			Groups = res;
		}

#endregion

#region Private Methods
		private void InitializeSpecificFields()
		{
		}

#endregion

	}
}
