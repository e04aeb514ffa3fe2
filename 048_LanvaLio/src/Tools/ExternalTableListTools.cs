using System;
using System.Collections.Generic;
using LanvaLio.Enums;
using LanvaLio.Messages;

namespace LanvaLio.Tools
{
    /// <summary>
    /// Class to handle EXTL related stuff.
    /// </summary>
    public class ExternalTableListTools
    {
        private ExternalTableListTools()
        {
        }

        /// <summary>
        /// Insert given value in defined condition.
        /// </summary>
        /// <param name="condition">EXTL condition.</param>
        /// <param name="value"> Value to insert in expression.</param>
        /// <returns>Conditon with value inserted.</returns>
        public static string GetConditionValue(string condition, string value)
        {
            // A null or empty condition yields an empty string rather than an exception, so
            // callers can pass an unset condition without checking it first.
            if (string.IsNullOrEmpty(condition))
            {
                return string.Empty;
            }
            // Every "$value$" placeholder is replaced, not just the first. Single quotes in the
            // value are doubled first, so O'Brien is inserted as O''Brien. A null value throws
            // inside EscapeSQL.
            return condition.Replace("$value$", EscapeSQL(value));
        }

        /// <summary>
        /// Get the MExternalTableListFilterValue corresponding to the parameters.
        /// </summary>
        /// <param name="filterCondition">Condition on which to replace value found in the value parameter.</param>
        /// <param name="filter">Filter value to insert in the condition parameter.</param>
        /// <returns>MExternalTableListFilterValue matching paramters.</returns>
        public static MExternalTableListFilterValue GetFilterValue(string filterCondition, string filter)
        {
            // This builds a filter value holding exactly one entry, which is the condition with
            // the filter text already inserted.
            return new MExternalTableListFilterValue {Values = { GetConditionValue(filterCondition, filter) } };
        }

        /// <summary>
        /// Gets the MExternalTableListLoadData matching the parameters.
        /// </summary>
        /// <param name="list">EXTL definition.</param>
        /// <param name="filters">EXTL filter set.</param>
        /// <param name="entry">EXTL entry to match.</param>
        /// <returns>MExternalTableListLoadData matching paramters.</returns>
        public static MExternalTableListLoadData GetLoadData(MCode list, MExternalTableListFilterList filters, MCode entry)
        {
            // This only packs the three arguments into the message. Nothing is validated, and null
            // arguments are stored as given.
            return new MExternalTableListLoadData { Instance = list, Filters = filters, Entry = entry };
        }

        /// <summary>
        /// Gets the MExternalTableListFilterList matching the parameters.
        /// </summary>
        /// <param name="filters">EXTL filters, null to set none.</param>
        /// <returns>MExternalTableListFilterList matching paramters.</returns>
        public static MExternalTableListFilterList GetFilterList(IList<string> filters)
        {
            // A null list yields a filter list with no filter values, while an empty list yields
            // one filter value with no entries.
            var toReturn = new MExternalTableListFilterList();
            if (filters != null)
            {
                // All strings go into one shared filter value rather than one filter value per
                // string.
                var filterValue = new MExternalTableListFilterValue();
                foreach (string filter in filters)
                {
                    filterValue.Values.Add(filter);
                }
                toReturn.Filters.Add(filterValue);
            }
            return toReturn;
        }

        /// <summary>
        /// Adds an extensive filter on value to the filter set with the defined expression and match mode.
        /// </summary>
        /// <param name="filterSet">Filter set on which to add extensive filter.</param>
        /// <param name="expression">EXTL expression to extensively filter.</param>
        /// <param name="matchMode">Match mode to apply for the search.</param>
        /// <param name="query">Value to search in expression using the match mode.</param>
        public static void AddExtensiveFilter(MExternalTableListFilters filterSet, string expression, EFormFieldMatchMode matchMode, string query)
        {
            // A ContentWords search is split into one Content filter per word, so that every word
            // must be found on its own. A null query throws here.
            if (matchMode == EFormFieldMatchMode.ContentWords)
            {
                // Splitting on a single space keeps empty words. For example, "a  b" gives "a",
                // "", "b", and the empty word adds a Contains filter with an empty value.
                var words = query.Split(' ');
                foreach (var word in words)
                {
                    // the idea is to make a contains insensitive request with each term
                    AddExtensiveFilter(filterSet, expression, EFormFieldMatchMode.Content, word);
                }
                // The words have already been added as filters, so the combined query must not be
                // added as well.
                return;
            }

            var filter = new MExternalTableListFilter
            {
                Expression = expression,
                Type = EExternalTableListFilterType.Varchar,
                ComparisonMode = EExternalTableListFilterComparisonMode.AccentInsensitive,
                Value = query
            };
            // Only Start maps to StartsWith. Every other match mode, including exact ones,
            // falls back to Contains.
            if (matchMode == EFormFieldMatchMode.Start)
            {
                filter.Operator = EExternalTableListFilterOperator.StartsWith;
            }
            else
            {
                filter.Operator = EExternalTableListFilterOperator.Contains;
            }
            filterSet.Filters.Add(filter);
        }

        /// <summary>
        /// Escapes SQL var char string with double ' character.
        /// </summary>
        /// <param name="toEscape">String to escape.</param>
        /// <returns>'-escaped string.</returns>
        private static string EscapeSQL(string toEscape)
        {
            // Doubling quotes is the only escaping applied here, so the value must sit inside a
            // quoted varchar literal in the condition.
            return toEscape.Replace("'", "''");
        }
    }
}
