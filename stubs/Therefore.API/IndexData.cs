// Stand-in for the Therefore archive API (COM interop): the index card of a document or case, kept as
// value and cell elements of its entry in archive.xml.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Therefore.API
{
    public class TheTableDataType
    {
        internal readonly Dictionary<Tuple<int, int>, object> Cells = new Dictionary<Tuple<int, int>, object>();

        public void SetValue(int nFieldNo, int nRow, object value) => Cells[Tuple.Create(nRow, nFieldNo)] = value;
    }

    public class TheIndexData : ITheIndexData
    {
        internal TheFieldDefinition Definition;
        internal readonly Dictionary<int, object> Values = new Dictionary<int, object>();
        private readonly Dictionary<int, TheTableDataType> _tables = new Dictionary<int, TheTableDataType>();

        public TheAutoAppendMode AutoAppendMode { get; set; }

        public TheCaseDefinition CaseDefinition { get => Definition as TheCaseDefinition; set => Definition = value; }

        public void SetCategory(TheCategory pCategory) => Definition = pCategory;

        public void SetCategory(int nCtgryNo, TheServer pServer)
        {
            var category = new TheCategory();
            category.Load(nCtgryNo, pServer);
            Definition = category;
        }

        public void SetCaseDefinition(int nCaseDefNo, TheServer pServer)
        {
            var caseDefinition = new TheCaseDefinition();
            caseDefinition.Load(nCaseDefNo, pServer);
            Definition = caseDefinition;
        }

        public TheObjectList GetKeywords(int nFieldNo, bool bFilterMode, TheServer pServer) => Definition.Keywords(nFieldNo, pServer);

        public void SetValueByFieldNo(int nFieldNo, object value) => Values[Field(nFieldNo).FieldNo] = value;

        public object GetValueByFieldNo(int nFieldNo) => Values.TryGetValue(nFieldNo, out var value) ? value : null;

        public void SetValueByColName(string strColName, object value) =>
            SetValueByFieldNo((Definition.Fields.FirstOrDefault(f => f.ColName == strColName) ?? throw new COMException("No column " + strColName, TheServer.NotFound)).FieldNo, value);

        public TheTableDataType GetTableValue(int nTableFieldNo) => _tables.TryGetValue(nTableFieldNo, out var table) ? table : new TheTableDataType();

        public void SetTableValue(int nTableFieldNo, TheTableDataType table) => _tables[Field(nTableFieldNo).FieldNo] = table;

        public void ResetToCategoryDefaults(TheServer pServer)
        {
            Values.Clear();
            _tables.Clear();
            foreach (var field in Definition.Fields.Where(f => !string.IsNullOrEmpty(f.DefaultVal)))
                Values[field.FieldNo] = Value(field, field.DefaultVal);
        }

        /// <summary>
        /// Keyword fields take the keyword named by a field that belongs to them (or name theirs in those
        /// fields), multiple keywords must all be in their list, and the fields belonging to a case field
        /// take the case's values of their foreign columns.
        /// </summary>
        public void FillDependentFields(TheServer pServer)
        {
            foreach (var field in Definition.Fields)
            {
                var children = Definition.Fields.Where(c => c.BelongsTo == field.FieldNo && c != field).ToList();
                if (field.IsSingleKeyword || field.IsMultipleKeyword)
                {
                    var dictionary = new TheKeywordDictionary();
                    dictionary.LoadByTypeNo(field.TypeNo, pServer);
                    if (field.IsMultipleKeyword)
                    {
                        foreach (var name in Text(field, GetValueByFieldNo(field.FieldNo)).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
                            Keyword(dictionary, field, name);
                        continue;
                    }
                    var named = children.Select(c => Text(c, GetValueByFieldNo(c.FieldNo))).FirstOrDefault(t => t != "");
                    if (named != null)
                        Values[field.FieldNo] = Keyword(dictionary, field, named).ID;
                    var keyword = GetValueByFieldNo(field.FieldNo) == null ? null : dictionary.GetKeyword(Convert.ToInt32(GetValueByFieldNo(field.FieldNo)));
                    if (keyword != null)
                        children.ForEach(c => Values[c.FieldNo] = keyword.Name);
                }
                else if (field.TypeGroup == TheTypeGroup.CaseDefinitionTypeGroup && GetValueByFieldNo(field.FieldNo) != null)
                {
                    var theCase = new TheCase();
                    theCase.Load(Convert.ToInt32(GetValueByFieldNo(field.FieldNo)), pServer);
                    foreach (var child in children)
                    {
                        var source = theCase.CaseDefinition.Fields.FirstOrDefault(s => s.ColName == child.ForeignCol);
                        if (source != null)
                            Values[child.FieldNo] = theCase.IndexData.GetValueByFieldNo(source.FieldNo);
                    }
                }
            }
        }

        private static TheKeyword Keyword(TheKeywordDictionary dictionary, TheCategoryField field, string name) =>
            dictionary.GetKeyword(name) ?? throw new COMException($"'{name}' is not in the keyword list of {field.Caption}", TheServer.NotFound);

        /// <summary>Fills the fields this card leaves empty from the one document its auto-append fields match.</summary>
        public void FillAutoAppendFields(TheServer pServer)
        {
            var category = (TheCategory)Definition;
            var keys = category.Fields.Where(f => category.IsAutoAppendField(f.FieldNo)).ToList();
            var matches = pServer.Load().Elements("document").Where(d => (int)d.Attribute("category") == category.CtgryNo)
                .Select(d => Read(category, d))
                .Where(d => keys.All(k => Matches(k, d.GetValueByFieldNo(k.FieldNo), Text(k, GetValueByFieldNo(k.FieldNo))))).ToList();
            if (matches.Count == 1)
                foreach (var pair in matches[0].Values.Where(p => Text(Field(p.Key), GetValueByFieldNo(p.Key)) == ""))
                    Values[pair.Key] = pair.Value;
        }

        private TheCategoryField Field(int fieldNo) =>
            Definition?.GetFieldByFieldNo(fieldNo) ?? throw new COMException("No field " + fieldNo, TheServer.NotFound);

        internal static TheIndexData Read(TheFieldDefinition definition, XElement entry)
        {
            var data = new TheIndexData { Definition = definition };
            foreach (var value in entry.Elements("value"))
                data.Values[(int)value.Attribute("field")] = Value(data.Field((int)value.Attribute("field")), value.Value);
            foreach (var cell in entry.Elements("cell"))
            {
                var table = (int)cell.Attribute("table");
                if (!data._tables.ContainsKey(table))
                    data._tables[table] = new TheTableDataType();
                data._tables[table].SetValue((int)cell.Attribute("field"), (int)cell.Attribute("row"), Value(data.Field((int)cell.Attribute("field")), cell.Value));
            }
            return data;
        }

        internal void Write(XElement entry)
        {
            entry.Elements("value").Remove();
            entry.Elements("cell").Remove();
            foreach (var pair in Values.Where(p => Text(Field(p.Key), p.Value) != ""))
                entry.Add(new XElement("value", new XAttribute("field", pair.Key), Text(Field(pair.Key), pair.Value)));
            foreach (var table in _tables)
                foreach (var cell in table.Value.Cells)
                    entry.Add(new XElement("cell", new XAttribute("table", table.Key), new XAttribute("row", cell.Key.Item1),
                        new XAttribute("field", cell.Key.Item2), Text(Field(cell.Key.Item2), cell.Value)));
        }

        /// <summary>Checks what the server requires of a new entry: every mandatory field that is no counter has a value.</summary>
        internal void CheckMandatory()
        {
            var missing = Definition.Fields.FirstOrDefault(f => f.Mandatory && f.CounterMode == TheCounterMode.NoCounter && Text(f, GetValueByFieldNo(f.FieldNo)) == "");
            if (missing != null)
                throw new COMException($"Mandatory field {missing.Caption} has no value", TheServer.NotFound);
        }

        internal static string Text(TheCategoryField field, object value)
        {
            switch (value)
            {
                case null: return "";
                case object[] values: return string.Join("\n", values.Select(v => Text(field, v)));
                case DateTime date: return date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                case double number: return number.ToString("R", CultureInfo.InvariantCulture);
                default: return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        internal static object Value(TheCategoryField field, string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            if (field.IsMultipleKeyword)
                return text.Split('\n').Cast<object>().ToArray();
            switch (field.FieldType)
            {
                case TheCategoryFieldType.DateField: return DateTime.ParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                case TheCategoryFieldType.MoneyField: return double.Parse(text, CultureInfo.InvariantCulture);
                case TheCategoryFieldType.IntField:
                case TheCategoryFieldType.NumericCounter:
                case TheCategoryFieldType.LogicalField: return int.Parse(text, CultureInfo.InvariantCulture);
                default: return field.IsSingleKeyword ? int.Parse(text, CultureInfo.InvariantCulture) : text;
            }
        }

        /// <summary>
        /// A query condition: "EMPTY" for no value, "&lt;n" or "&gt;n" to compare numbers, else the value itself
        /// (dates and amounts as the current culture writes them), compared without case unless the field is case-sensitive.
        /// </summary>
        internal static bool Matches(TheCategoryField field, object stored, string condition)
        {
            var text = Text(field, stored);
            if (condition == "EMPTY")
                return text == "";
            if ((condition.StartsWith("<") || condition.StartsWith(">")) && double.TryParse(condition.Substring(1), NumberStyles.Any, CultureInfo.InvariantCulture, out var limit))
                return double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out var number) && (condition[0] == '<' ? number < limit : number > limit);
            if (field.FieldType == TheCategoryFieldType.DateField && DateTime.TryParse(condition, CultureInfo.CurrentCulture, DateTimeStyles.None, out var date))
                condition = Text(field, date);
            else if (field.FieldType == TheCategoryFieldType.MoneyField && double.TryParse(condition, NumberStyles.Any, CultureInfo.CurrentCulture, out var amount))
                condition = Text(field, amount);
            return string.Equals(text, condition, field.CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
        }
    }
}
