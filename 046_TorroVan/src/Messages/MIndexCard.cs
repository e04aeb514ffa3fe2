using System;
using System.Collections.Generic;
using System.Linq;
using TorroVan.LowLevel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TorroVan.Messages
{
	/// <summary>
	/// This message defines the content of an Index Card
	/// </summary>
	[Serializable]
	public class MIndexCard : MForm
	{

		/// <summary>
		/// Groups of index card values
		/// </summary>
		[JsonProperty(PropertyName="groups")]
		public IList<MIndexGroup>	Groups = new List<MIndexGroup>();

		/// <summary>
		/// Default constructor initiatilizes with empty document / default values for basic and
		/// extended field types.
		/// </summary>
		public MIndexCard() :
				base()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// MIndexCard Copy Constructor, make a copy of another MIndexCard object
		/// </summary>
		public MIndexCard(MIndexCard toCopy ):
				base(toCopy)
		{
			// Makes a new group list, but the MIndexGroup objects are shared with the original, so
			// setting a field value on the copy also changes the original.
			Groups = new List<MIndexGroup>(toCopy.Groups);
		}

		public override void Initialize() {
			base.Initialize();
			InitializeSpecificFields();
			return;
		}
		void InitializeSpecificFields() {
			return;
		}

		/// <summary>
		/// Remove all empty groups from index card.
		/// 	
		/// </summary>
		public void RemoveEmptyGroups() {
			// Builds a new list rather than removing items while looping over Groups, which would
			// throw.
			IList<MIndexGroup> retVal = new List<MIndexGroup>();
			foreach (MIndexGroup group in this.Groups) {
				if (!group.IsEmpty()) {
					retVal.Add(group);
				}
			}
			this.Groups = retVal;
			return;
		}

		/// <summary>
		/// Get list of groups
		/// </summary>
		/// <param name="group">
		/// group name
		/// 	
		/// </param>
		public IList<MIndexGroup> FindGroups(MCode group) {
			IList<MIndexGroup> retVal = new List<MIndexGroup>();
			foreach (MIndexGroup actualGroup in this.Groups) {
				// Compares by code, so groups are matched only by name; a null group argument
				// throws.
				if (group.Code == actualGroup.Code.Code) {
					retVal.Add(actualGroup);
				}
			}
			return retVal;
		}

		/// <summary>
		/// Get value for a field of a group of index card.
		/// </summary>
		/// <param name="groupName">
		/// groupName
		/// </param>
		/// <param name="groupNo">
		/// groupNo
		/// </param>
		/// <param name="fieldName">
		/// fieldName
		/// </param>
		/// <param name="fieldNo">
		/// fieldNo
		/// </param>
		/// <returns>
		///  String
		/// </returns>
		public string GetValueForField(string groupName, int groupNo, string fieldName, int fieldNo) {
			// Passing true means a read can add groups and fields to the card when they are
			// missing, so reading is not free of side effects.
			MIndexGroup group = FindGroup(groupName, groupNo, true);
			// Never null when creation is allowed; this check only matters if the lookup is
			// changed to not create.
			if (group == null) {
				return null;
			}
			MIndexField field = group.FindField(fieldName, fieldNo, true);
			if (field == null) {
				return null;
			}
			return field.Value;
		}

		/// <summary>
		/// Set a field in a group of index card.
		/// </summary>
		/// <param name="groupName">
		/// groupName
		/// </param>
		/// <param name="groupNo">
		/// groupNo
		/// </param>
		/// <param name="fieldName">
		/// fieldName
		/// </param>
		/// <param name="fieldNo">
		/// fieldNo
		/// </param>
		/// <param name="value">
		/// value
		/// 	
		/// </param>
		public void SetValueForField(string groupName, int groupNo, string fieldName, int fieldNo, string value) {
			// With creation on, a missing group or field is added before the value is set, so both
			// lookups always return an object here.
			MIndexGroup group = FindGroup(groupName, groupNo, true);
			MIndexField field = group.FindField(fieldName, fieldNo, true);
			field.Value = value;
			return;
		}

		/// <summary>
		/// Get group of index card.
		/// </summary>
		/// <param name="groupName">
		/// groupName
		/// </param>
		/// <param name="groupNo">
		/// groupNo : if not found, expend groups to match groupNo
		/// </param>
		/// <param name="createIfNotExist">
		/// createIfNotExist
		/// 	
		/// </param>
		public MIndexGroup FindGroup(string groupName, int groupNo, bool createIfNotExist) {
			// groupNo is zero based and counts only groups with this name, in list order; groups
			// with other names between them do not count.
			int count = 0;
			foreach (MIndexGroup actual in this.Groups) {
				if (groupName == actual.Code.Code) {
					if (count == groupNo) {
						return actual;
					}
					count += 1;
				}
			}
			if (!createIfNotExist) {
				return null;
			}
			// expend groups
			MIndexGroup added = null;
			// Adds as many groups as are missing to reach groupNo. For example, with one matching
			// group and groupNo 2, count is 1, so two groups are added and the last one is
			// returned.
			while (count <= groupNo) {
				added = new MIndexGroup();
				added.Code = new MCode(groupName);
				this.Groups.Add(added);
				count += 1;
			}
			// Returns null when groupNo is negative and no group matched, because the loop does
			// not run.
			return added;
		}

		/// <summary>
		/// Removes all values from this field.
		/// </summary>
		/// <param name="indexField">
		/// indexField
		/// 	
		/// </param>
		public void RemoveAllValuesForField(MCode indexField) {
			// Removes every field with this code from each group; it loops over a copy because
			// removing from the list while looping over it would throw.
			foreach (MIndexGroup group in this.Groups) {
				foreach (MIndexField field in group.Fields.ToList()) {
					// Matches the field code in every group, not only in one group.
					if (field.Code.Code.Equals(indexField.Code)) {
						group.Fields.Remove(field);
					}
				}
			}
			return;
		}

		/// <summary>
		/// Set values for a field in a group of index card
		/// If values is null, field is not set
		/// 
		/// </summary>
		/// <param name="groupName">
		/// groupName
		/// </param>
		/// <param name="groupNo">
		/// groupNo
		/// </param>
		/// <param name="fieldName">
		/// fieldName
		/// </param>
		/// <param name="values">
		/// values : if values is null or empty list => remove fieldName from the group
		/// 	
		/// </param>
		public void SetValuesForField(string groupName, int groupNo, string fieldName, params string[] values) {
			// reset existing values of the group
			MIndexGroup group = FindGroup(groupName, groupNo, false);
			if (group != null) {
				group.RemoveFields(fieldName);
			}
			// A null array leaves the field removed; an empty array does the same, since the loop
			// does not run.
			if (values == null) {
				return;
			}
			for (int i = 0; i < values.Length; i++) {
				// The position in the array becomes the field number, so value i is stored as
				// occurrence i of the field.
				SetValueForField(groupName, groupNo, fieldName, i, values[i]);
			}
			return;
		}

		/// <summary>
		/// Get values for a field of a group of index card.
		/// </summary>
		/// <param name="groupName">
		/// groupName
		/// </param>
		/// <param name="groupNo">
		/// groupNo
		/// </param>
		/// <param name="fieldName">
		/// fieldName
		/// </param>
		/// <returns>
		///  String[]
		/// </returns>
		public IList<string> GetValuesForField(string groupName, int groupNo, string fieldName) {
			// Passes false so that reading from a missing group does not add it; an empty list is
			// returned instead.
			MIndexGroup group = FindGroup(groupName, groupNo, false);
			if (group == null) {
				return new List<string>();
			}
			IList<MIndexField> fields = group.FindFields(new MCode(fieldName));
			IList<string> values = new List<string>(fields.Count);
			for (int i = 0; i < fields.Count; i++) {
				// Each read goes through GetValueForField, which searches again for the group and
				// field; it finds the fields counted above, so nothing new is created.
				values.Add(this.GetValueForField(groupName, groupNo, fieldName, i));
			}
			return values;
		}

		/// <summary>
		/// removes all groups with name groupName
		/// </summary>
		/// <param name="groupName">
		/// 	
		/// </param>
		public void RemoveGroups(string groupName) {
			IList<MIndexGroup> remainingGroups = new List<MIndexGroup>();
			foreach (MIndexGroup group in this.Groups) {
				// Builds a new list instead of removing while looping; groups with a null code
				// throw here.
				if (!group.Code.Code.Equals(groupName)) {
					remainingGroups.Add(group);
				}
			}
			this.Groups = remainingGroups;
			return;
		}

	}
}
