/*
 * A named group of workflow form fields, where several fields may share one code and are told
 * apart by their position among same-code fields, counted from zero. Lookups by name and index go
 * through FindField, which can append missing fields. The multi-value setter and RemoveFields
 * replace the Fields list with a filtered copy rather than editing it in place, so a caller still
 * holding the old list sees the old contents.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	[Serializable()]
    public class MWFFieldGroup : MFormFieldGroup
    {
        [JsonProperty(PropertyName = "fields")]
        public IList<MWFField> Fields = new List<MWFField>();

		public MWFFieldGroup() : base()
		{
			InitializeSpecificFields();
		}

		public MWFFieldGroup(MWFFieldGroup toCopy) : base(toCopy) 
		{
			Fields = new List<MWFField>(toCopy.Fields);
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
		/// Whitespace-only values count as empty, and a group with no fields at all is empty.
		/// </summary>
		public Boolean IsEmpty() {
			foreach (MWFField field in Fields) {
				String value = field.Value;
				if (value != null && value.Trim().Length > 0) {
					return false;
				}
			}
			return true;
		}
		
		public IList<MWFField> FindFields(MCode field)
		{
			IList<MWFField> result = new List<MWFField>();
			foreach (MWFField fieldDef in Fields)
			{
				if (field.Code == fieldDef.Code.Code)
				{
					result.Add(fieldDef);
				}
			}
			return result;
		}

		/// <summary>
		/// Counts matches of fieldName until it reaches the fieldNo-th one. Example: with codes [A,
		/// B, A], FindField("A", 1, false) returns the third field; FindField("A", 3, true) counts
		/// two matches, appends two new A fields and returns the last. A negative fieldNo never
		/// matches and, even with createIfNotExist, returns null.
		/// </summary>
		public MWFField FindField(String fieldName, int fieldNo, Boolean createIfNotExist) {
			int currField = 0;
			
			foreach (MWFField field in Fields) {
				if (fieldName == field.Code.Code) {
					if (currField == fieldNo) {
						return field;
					} else {
						currField++;
					}
				}
			}
			if (createIfNotExist) {
				MWFField setField = null;
				for (; currField <= fieldNo; currField++) {
					setField = new MWFField();
					setField.Code = new MCode(fieldName);
					Fields.Add(setField);
				}
				return setField;
			} else {
				return null;
			}

		}


		public void SetValueForField(String fieldName, int fieldNo, String value) {
			FindField(fieldName, fieldNo, true).Value = value;
		}

		/// <summary>
		/// Example: codes [A, B, A] with values ("x", "y") become [B, A=x, A=y], because the old A
		/// fields are dropped and new ones appended at the end; a null array only removes.
		/// </summary>
		public void SetValuesForField(String fieldName, params String[] values) {
			IList<MWFField> newFields = Fields;
            IList<MWFField> temp = new List<MWFField>();

			foreach (MWFField field in newFields) {
				if (!field.Code.Code.Equals(fieldName)) {
					temp.Add(field);
				}
			}
			Fields = temp;

			if (values == null) {
				return;
			}
			
			for (var i = 0; i < values.Length; i++) {
				SetValueForField(fieldName, i, values[i]);
			}
		}

		public String GetValueForField(String fieldName, int fieldNo) {
			MWFField field = FindField(fieldName, fieldNo, false);
			if (field == null) {
				return null;
			}
			return field.Value;
		}

		public IList<String> GetValuesForField(String fieldName) {
			IList<MWFField> fields = FindFields(new MCode(fieldName));

			IList<String> result = new List<String>(fields.Count);
			for (var i = 0; i < fields.Count; i++) {
				result.Add(GetValueForField(fieldName, i));
			}

			return result;
		}
		
		public	void RemoveFields(String fieldName)
		{
			IList<MWFField> fields = Fields;
            IList<MWFField> temp = new List<MWFField>();

			foreach (MWFField field in fields) {
				if (!field.Code.Code.Equals(fieldName))
				{
					temp.Add(field);
				}
			}

			Fields = temp;
		}

    }
}
