// Stand-in for the Therefore archive API (COM interop): queries over the documents of a category or the
// cases of a case definition.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Therefore.API
{
    public class TheQueryConditions
    {
        internal readonly List<KeyValuePair<int, string>> Items = new List<KeyValuePair<int, string>>();

        public void Add(int nFieldNo, string strCondition) => Items.Add(new KeyValuePair<int, string>(nFieldNo, strCondition));

        public int Count => Items.Count;
    }

    public class TheQueryResultRow : ITheQueryResultRow
    {
        public int DocNo { get; internal set; }
    }

    public class TheQueryResult : IEnumerable
    {
        private readonly List<TheQueryResultRow> _rows;

        internal TheQueryResult(IEnumerable<TheQueryResultRow> rows) => _rows = rows.ToList();

        public int Count => _rows.Count;

        public TheQueryResultRow this[int nIx] => _rows[nIx];

        public IEnumerator GetEnumerator() => _rows.GetEnumerator();
    }

    public class TheQuery
    {
        public TheQueryMode Mode { get; set; }

        public TheCategory Category { get; } = new TheCategory();

        public TheCaseDefinition CaseDefinition { get; } = new TheCaseDefinition();

        public TheQueryConditions Conditions { get; } = new TheQueryConditions();

        public List<TheCategoryField> SelectFields { get; } = new List<TheCategoryField>();

        /// <summary>The documents of the category (or, for a case query, the cases of the case definition) meeting every condition.</summary>
        public TheQueryResult Execute(TheServer pServer)
        {
            var caseQuery = Mode == TheQueryMode.CaseQuery;
            TheFieldDefinition definition = caseQuery ? CaseDefinition : Category;
            var fields = Conditions.Items.Select(c => definition.GetFieldByFieldNo(c.Key) ?? throw new COMException("No field " + c.Key, TheServer.NotFound)).ToList();
            return new TheQueryResult(pServer.Load().Elements(caseQuery ? "case" : "document")
                .Where(e => (int)e.Attribute(caseQuery ? "casedefinition" : "category") == definition.No)
                .Where(e =>
                {
                    var data = TheIndexData.Read(definition, e);
                    return Conditions.Items.Select((c, i) => TheIndexData.Matches(fields[i], data.GetValueByFieldNo(c.Key), c.Value)).All(m => m);
                })
                .Select(e => new TheQueryResultRow { DocNo = (int)e.Attribute("no") }));
        }
    }
}
