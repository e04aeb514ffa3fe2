using System.Collections.Generic;
using System.Linq;
using TorroVan.Messages;

namespace TorroVan.Tools
{
    /// <summary>
    /// Class: ExternalTableListTools
    /// 
    /// This class enables the renderers an easy filtering and
    /// loading data of an external table list. It provides
    /// simple access to loadData and pageIndex functions of an
    /// external table list.
    /// </summary>
    public class ExternalTableListTools
    {
        /// <summary>
        /// Constructs a new instance of the <see cref="ExternalTableListTools" /> class.
        /// </summary>
        private ExternalTableListTools()
        {
        }

        /// <summary>
        /// Gets the condition value from a list entry for usage in a filter.
        /// </summary>
        /// <param name="condition">The condition.</param>
        /// <param name="value">The value.</param>
        public static string GetConditionValue(string condition, string value)
        {
            // Placeholder in the condition is replaced by the value with single quotes doubled,
            // e.g. condition "NAME = '$value$'" and value O'Neil give "NAME = 'O''Neil'". An empty
            // or null condition yields "" rather than null. A null value with a non-empty
            // condition throws, because EscapeSQL calls Replace on it.
            return string.IsNullOrEmpty(condition)
                       ? ""
                       : condition.Replace("$value$", EscapeSQL(value));
        }

        /// <summary>
        /// Gets a MExternalTableListFilterValue object for one filter value.
        /// </summary>
        /// <param name="filterCondition">The filter condition.</param>
        /// <param name="filter">The filter.</param>
        public static MExternalTableListFilterValue GetFilterValue(string filterCondition, string filter)
        {
            // The filter value holds exactly one entry: the condition with the escaped value
            // substituted in.
            return new MExternalTableListFilterValue
                       {
                           Values =
                               {
                                   GetConditionValue(filterCondition, filter)
                               }
                       };
        }

        /// <summary>
        /// Gets a MExternalTablelistLoadData object that can be used to call the servers loadData
        /// function.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="filters">The filters.</param>
        /// <param name="entry">The entry.</param>
        public static MExternalTableListLoadData GetLoadData(MCode list, MExternalTableListFilterList filters,
                                                             MCode entry)
        {
            // Objects are assigned by reference, so later changes to list, filters or entry show
            // up in the returned load data.
            return new MExternalTableListLoadData
                       {
                           Instance = list,
                           Filters = filters,
                           Entry = entry
                       };
        }

        /// <summary>
        /// Gets a filterlist as used by the loadData function of an externalTableList.
        /// </summary>
        /// <param name="filters">The filters' column values.</param>
        public static MExternalTableListFilterList GetFilterList(IList<string> filters)
        {
            // A null filters list gives an empty filter list. A non-null list, even an empty one,
            // gives exactly one filter value holding all column values in their given order.
            MExternalTableListFilterList list = new MExternalTableListFilterList();
            if (filters != null)
            {
                MExternalTableListFilterValue var = new MExternalTableListFilterValue();
                foreach (string current in filters)
                {
                    // Column values are added as they are, without the quote escaping that
                    // GetConditionValue applies.
                    var.Values.Add(current);
                }
                list.Filters.Add(var);
            }

            return list;
        }

        /// <summary>
        /// Adds a filter to the External Table List's ExtensiveFilter.
        /// </summary>
        /// <param name="filterSet"> The set of filters to work on.</param>
        /// <param name="expression">The expression in the columns collection to use for filtering.</param>
        /// <param name="matchMode">Should be start, content, extensive, or content-words.</param>
        /// <param name="query">One or more words to match.</param>
        public static void AddExtensiveFilter(MExternalTableListFilters filterSet, string expression, string matchMode,
                                              string query)
        {
            // The match mode comparison ignores case. Content-words turns into one Content filter
            // per word, so each word must match somewhere in the column.
            if (string.Compare(MFormFieldInfo.MATCHMODE_CONTENT_WORDS, matchMode, true) == 0)
            {
                // "content-words" splits at whitespaces
                foreach (var queryWord in query.Split(' '))
                {
                    // Splitting on single spaces keeps empty strings, so "a  b" adds three
                    // filters, one of them with an empty value. A null query throws here.
                    AddExtensiveFilter(filterSet, expression, MFormFieldInfo.MATCHMODE_CONTENT, queryWord);
                }
                return;
            }
            
            // only for matchMode==Start or Content, no further recursive calls required
            var filter = new MExternalTableListFilter();
            // Start and Content modes, and any other mode, arrive here and add exactly one filter.
            filter.Expression = expression;
            filter.Type = MExternalTableListFilter.TYPE_VARCHAR;
            filter.ComparisonMode = MExternalTableListFilter.COMPARISONMODE_ACCENT_INSENSITIVE;
            filter.Value = query;

            // Only Start uses starts-with. Every other mode, including unknown ones, falls back to
            // contains.
            if (string.Compare(MFormFieldInfo.MATCHMODE_START, matchMode, true) == 0)
            {
                filter.Operator = MExternalTableListFilter.OPERATOR_STARTS_WITH;
            }
            else // Content, Extensive
            {
                filter.Operator = MExternalTableListFilter.OPERATOR_CONTAINS;
            }

            filterSet.Filters.Add(filter);
        }

        /// <summary>
        /// Make a string valid for SQL.
        /// </summary>
        /// <param name="toEscape"> The string to escape. </param>
        /// <returns>An SQL-escaped string. </returns>
        private static string EscapeSQL(string toEscape)
        {
            return toEscape.Replace("'", "''");
        }
    }
}
