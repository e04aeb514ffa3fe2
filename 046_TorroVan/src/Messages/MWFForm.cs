/*
 * A workflow form as an ordered list of field groups, where groups, like fields, are addressed by
 * code plus position among groups sharing that code. FindGroup resolves a group and can append
 * missing ones, and the value setters and getters chain it with MWFFieldGroup.FindField, so writes
 * create any missing group or field while reads return null or an empty list. RemoveEmptyGroups
 * and RemoveGroups swap in a filtered list; RemoveAllValuesForField edits each group's list in
 * place.
 */
using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    [Serializable()]
    public class MWFForm : MForm
    {
        [JsonProperty(PropertyName = "groups")]
        public IList<MWFFieldGroup> Groups = new List<MWFFieldGroup>();

        public MWFForm()
            : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Groups is a new list, but the MWFFieldGroup objects in it are shared with the source.
        /// </summary>
        public MWFForm(MWFForm toCopy)
            : base(toCopy)
        {
            Groups = new List<MWFFieldGroup>(toCopy.Groups);
        }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
        
        /// <summary>
        /// Keeps the order of the remaining groups; relies on MWFFieldGroup.IsEmpty, so a group
        /// whose fields all hold blank values is dropped along with those fields.
        /// </summary>
        public void RemoveEmptyGroups() {
            IList<MWFFieldGroup> newGroups = new List<MWFFieldGroup>();
            foreach (MWFFieldGroup group in Groups) {
                if (!group.IsEmpty()) {
                    newGroups.Add(group);
                }
            }
            Groups = newGroups;
        }
        
        public IList<MWFFieldGroup> FindGroups(MCode groupCode)
		{
			IList<MWFFieldGroup> result = new List<MWFFieldGroup>();
			foreach (MWFFieldGroup group in Groups)
			{
				if (groupCode.Code == group.Code.Code)
				{
					result.Add(group);
				}
			}
			return result;
		}

        /// <summary>
        /// Example: on a form with no G group, SetValueForField("G", 1, "F", 0, v) appends G#0 and
        /// G#1, then adds F to G#1 and sets its value.
        /// </summary>
        public void SetValueForField(String groupName, int groupNo, String fieldName, int fieldNo, String value) {
            FindGroup(groupName, groupNo, true).FindField(fieldName, fieldNo, true).Value = value;
        }

        /// <summary>
        /// Returns null both when the group or field is missing and when the field holds null; it
        /// never creates anything.
        /// </summary>
        public String GetValueForField(String groupName, int groupNo, String fieldName, int fieldNo) {
            MWFFieldGroup group = FindGroup(groupName, groupNo, false);
            if (group == null) {
                return null;
            }
            MWFField field = group.FindField(fieldName, fieldNo, false);
            if (field == null) {
                return null;
            }
            return field.Value;
        }

        /// <summary>
        /// Counts the same way as MWFFieldGroup.FindField: with one G group, FindGroup("G", 2,
        /// true) appends two groups and returns the second new one.
        /// </summary>
        public MWFFieldGroup FindGroup(String groupName, int groupNo, Boolean createIfNotExist) {
            int currGroup = 0;

            foreach (MWFFieldGroup group in this.Groups) {
                if (groupName == group.Code.Code) {
                    if (currGroup == groupNo) {
                        return group;
                    } else {
                        currGroup++;
                    }
                }
            }
            if (createIfNotExist) {
                MWFFieldGroup setGroup = null;
                for (; currGroup <= groupNo; currGroup++) {
                    setGroup = new MWFFieldGroup();
                    setGroup.Code = new MCode(groupName);
                    Groups.Add(setGroup);
                }
                return setGroup;
            } else {
                return null;
            }

        }

        /// <summary>
        /// Field removal runs only in the target group, before the values are written into
        /// groupNo.
        /// </summary>
        public void SetValuesForField(String groupName, int groupNo, String fieldName, params String[] values) {
            MWFFieldGroup group = FindGroup(groupName, groupNo, false);
            if (group != null) {
                group.RemoveFields(fieldName);
            }
            // When the group is absent and values holds items, the loop below creates it through
            // FindGroup; a null array returns before anything is created.
            if (values == null) {
                return;
            }
            
            for (var i = 0; i < values.Length; i++) {
                SetValueForField(groupName, groupNo, fieldName, i, values[i]);
            }
        }

        public IList<String> GetValuesForField(String groupName, int groupNo, String fieldName) {
            MWFFieldGroup group = FindGroup(groupName, groupNo, false);
            if (group == null) {
                // An empty list, not null, unlike GetValueForField.
                return new List<String>();
            }
            IList<MWFField> fields = group.FindFields(new MCode(fieldName));
            IList<String> result = new List<String>(fields.Count);
            for (var i = 0; i < fields.Count; i++) {
                result.Add(GetValueForField(groupName, groupNo, fieldName, i));
            }

            return result;
        }
        
        public void RemoveGroups(String groupName) {
			IList<MWFFieldGroup> groups = Groups;
			IList<MWFFieldGroup> temp = new List<MWFFieldGroup>();
			
			foreach (MWFFieldGroup group in groups) {
				if (!group.Code.Code.Equals(groupName)) {
					temp.Add(group);
				}
			}
			
			Groups = temp;
		}
		
		/// <summary>
		/// Removes every matching field in each group; it loops over a copy of the field list, so
		/// the list is not changed while it is enumerated.
		/// </summary>
		public void RemoveAllValuesForField(String fieldName) {
			// Iterate through the groups
			foreach (MWFFieldGroup group in Groups) {
				// Check the fields of the group
				foreach (MWFField field in new List<MWFField>(group.Fields)) {
					// Remove the field is the field is equal to field to remove 
					if (field.Code.Code.Equals(fieldName)) {
						// Removing from group.Fields directly keeps the same list object, unlike
						// MWFFieldGroup.RemoveFields, which replaces it.
						group.Fields.Remove(field);
					}
				}
			}
		}

    }
}
