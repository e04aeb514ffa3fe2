using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TorroVan.Messages
{
    [Serializable]
    public class MIndexGroup : MFormFieldGroup
    {

        [JsonProperty(PropertyName = "fields")]
        public IList<MIndexField> Fields = new List<MIndexField>();

        public MIndexGroup()
        {
            InitializeSpecificFields();
        }

        public MIndexGroup(MIndexGroup toCopy)
            : base(toCopy)
        {
            Fields = new List<MIndexField>(toCopy.Fields);
        }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields(); // client fields initializations
        }

        private void InitializeSpecificFields()
        {
        }

        /// <summary>
        /// Returns true when no field holds text other than whitespace. A group with no fields at
        /// all also counts as empty.
        /// </summary>
        public bool IsEmpty()
        {
            foreach (MIndexField field in Fields)
            {
                String val = field.Value;
                if (val != null && val.Trim().Length > 0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns every field whose code equals the given code, in list order. The result is a new
        /// list, empty when nothing matches.
        /// </summary>
        public IList<MIndexField> FindFields(MCode field)
        {
            IList<MIndexField> results = new List<MIndexField>();

            foreach (MIndexField fld in Fields)
            {
                if (field.Code == fld.Code.Code)
                    results.Add(fld);
            }

            return results;
        }

        /// <summary>
        /// fieldNo is the zero-based position among the fields named fieldName, not among all
        /// fields. When the field is missing and createIfNotExists is true, blank fields are
        /// appended until that position exists. Example: with 1 match and fieldNo 3, three fields
        /// are added and the last one is returned.
        /// </summary>
        public MIndexField FindField(string fieldName, int fieldNo, bool createIfNotExists)
        {
            int i = 0;
            MIndexField result;

            foreach (MIndexField field in Fields)
            {
                if (fieldName == field.Code.Code)
                {
                    if (i == fieldNo)
                        return field;
                    i++;
                }
            }

            // Without creation, a missing position returns null. Any negative fieldNo also returns
            // null.
            if (!createIfNotExists)
                return null;

            // result stays null only when fieldNo is negative.
            result = null;
            while (i <= fieldNo)
            {
                result = new MIndexField();
                result.Code = new MCode(fieldName);
                Fields.Add(result);
                i++;
            }
            return result;
        }

        /// <summary>
        /// Creates the field, and any blank fields before it, if they are missing.
        /// </summary>
        public void SetValueForField(string fieldName, int fieldNo, string value)
        {
            FindField(fieldName, fieldNo, true).Value = value;
        }

        /// <summary>
        /// Set one or several fields $fieldName in group to value $value. As the length of value, $value can be an array,
        /// each element of the array being one instance of field $fieldName in the group.
        /// </summary>
        /// <param name="fieldName">the code of the field to update</param>
        /// <param name="values">the values to set, an array contains all the values of all fields with the name $fieldName</param>
        public void SetValuesForField(string fieldName, params string[] values)
        {
            // Builds a new list rather than removing entries in place. Any reference taken earlier
            // to the old Fields list keeps the old fields.
            IList<MIndexField> newFields = Fields;
            IList<MIndexField> listWithoutFieldsMatchingFieldName = new List<MIndexField>();
            foreach (MIndexField field in newFields)
            {
                if (!field.Code.Code.Equals(fieldName))
                    listWithoutFieldsMatchingFieldName.Add(field);
            }
            this.Fields = listWithoutFieldsMatchingFieldName;
            // SetValueForField creates the fields as needed
            if (values == null)
                return;
            for (int i = 0; i < values.Length; i++)
            {
                SetValueForField(fieldName, i, values[i]);
            }
        }

        public string GetValueForField(string fieldName, int fieldNo)
        {
            MIndexField field = FindField(fieldName, fieldNo, false);
            if (field == null) return null;

            return field.Value;
        }

        /// <summary>
        /// The result has one entry per matching field, in order. Each value is looked up again by
        /// its position, so a null value stays null.
        /// </summary>
        public IList<string> GetValuesForField(string fieldName)
        {
            IList<MIndexField> fields = FindFields(new MCode(fieldName));
            IList<string> values = new List<string>(fields.Count);
            for (int i = 0; i < fields.Count; i++)
            {
                values.Add(GetValueForField(fieldName, i));
            }
            return values;
        }

        /// <summary>
        /// Remove all fields matching $fieldName from the group.
        /// </summary>
        /// <param name="fieldName">the name of the field(s) to remove</param>
        public void RemoveFields(string fieldName)
        {
            IList<MIndexField> listWithoutFieldsMatchingFieldName = new List<MIndexField>();

            foreach (MIndexField field in Fields)
            {
                if (!field.Code.Code.Equals(fieldName))
                    listWithoutFieldsMatchingFieldName.Add(field);
            }
            this.Fields = listWithoutFieldsMatchingFieldName;
        }
    } // class MIndexGroup
} // namespace TorroVan.Messages
